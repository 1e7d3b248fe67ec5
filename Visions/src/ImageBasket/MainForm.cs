/*
 * Runs the application's main window. It hosts the showroom, editor and sharing panels, creating
 * each one the first time it is needed, and keeps a basket of image thumbnails that drag and drop,
 * panel file events and public methods fill and empty. The constructor shows the splash, builds
 * the controls and runs PrepareApplication, which may show the first-time wizard, restores
 * configuration and starts a background update check; OnLoad then shows the default panel and
 * closes the splash. Basket paths are queued on a thread queue for loading. File details are
 * stored first and pushed to the side panel later by an idle command. A close started by the user
 * saves panel, thumbnail, basket and window state before the window goes away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.Thumbnails;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;
using Dranefen.GUI;
using Dranefen.GUI.ImageFoldersTreeView;
using Dranefen.Update;
using Dranefen.Flickr;
using Dranefen.Editor;
using Dranefen.Visions;
using Dranefen.Visions.Properties;

namespace ImageBasket
{
    internal partial class MainForm : SkinnedForm, IApplicationHost
    {
        #region Designer Members

        /// <summary>
        /// Container for the components the designer creates; Dispose releases it together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelsHost panelsHost;
        private HostedPanel showroomHostedPanel;
        private HostedPanel editorHostedPanel;
        private HostedPanel additionalHostedPanel;
        private HostedPanel sharingHostedPanel;
        /// <summary>
        /// Basket thumbnails. Each image's Tag holds its file path as a string, which the handlers
        /// below read back as the key into m_BasketItems and as the file to view, edit, share or
        /// print.
        /// </summary>
        private ImagesFlowPanel basketFlowPanel;
        /// <summary>
        /// A value of 0 shrinks basket thumbnails to a 0.46 scale and any other value shows them at
        /// full scale; the value is written to BasketImagesSize on close.
        /// </summary>
        private VerticalTrackBar basketSizeTrackBar;
        private IconButton optionsButton;
        private IconButton editorButton;
        private IconButton helpButton;
        private IconButton sharingButton;
        private IconButton showroomButton;
        private IconButton additionalButton;
        private Dranefen.GUI.ProgressBar progressBar;
        private SimplePanel mainSimplePanel;
        private BackgroundPanel mainBackgroundPanel;
        private System.Windows.Forms.Panel contentPanel;
        private Dranefen.GUI.Components.ToolTip toolTip;
        private System.Windows.Forms.Label captionLabel;
        private IconButton menuButton;
        private BackgroundPanel logoPanel;
        private System.Windows.Forms.TextBox detailsTextBox;
        private Header detailsHeader;
        private PanelsHost secondaryPanelsHost;
        private HostedPanel secondaryHostedPanel1;
        private HostedPanel secondaryHostedPanel2;
        private System.Windows.Forms.Panel basketPanel;
        private System.Windows.Forms.Panel detailsPanel;
        private SimplePanel sideSimplePanel;
        private ContextMenuStrip optionsContextMenu;
        private ToolStripMenuItem preferencesMenuItem;
        private ToolStripMenuItem checkForUpdatesMenuItem;
        private ContextMenuStrip helpContextMenu;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem tellAFriendMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ContextMenuStrip basketImageContextMenu;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem shareMenuItem;
        private ToolStripMenuItem printMenuItem;
        private ToolStripMenuItem slideshowMenuItem;
        private ToolStripSeparator panelImageActionsSeparator;
        private ToolStripSeparator removeFromBasketSeparator;
        private ToolStripMenuItem removeFromBasketMenuItem;
        private ContextMenuStrip basketGeneralContextMenu;
        private ToolStripMenuItem slideshowAllMenuItem;
        private ToolStripSeparator panelGeneralActionsSeparator;
        private ToolStripMenuItem removeSelectionMenuItem;
        /// <summary>
        /// UpdateActivePanel swaps in the active panel's basket image menu as this item's drop-down
        /// and hides the item when that panel offers none; the general-actions item below follows
        /// the same rule.
        /// </summary>
        private ToolStripMenuItem panelImageActionsMenuItem;
        private ToolStripMenuItem panelGeneralActionsMenuItem;
        private ToolStripSeparator removeSelectionSeparator;
        private ToolStripMenuItem clearBasketMenuItem;
        private ToolStripMenuItem removeAllImagesMenuItem;
        private ToolStripMenuItem cancelLoadingMenuItem;

        #endregion

        #region Startup Handling

        /// <summary>
        /// Opens on the showroom panel with no panel arguments.
        /// </summary>
        public MainForm(bool showSplash)
            : this(showSplash, ApplicationPanels.Showroom, null)
        {
        }

        /// <summary>
        /// The splash goes up first so it is visible while the controls are built and
        /// PrepareApplication runs; the default panel is only stored here and is shown later by
        /// OnLoad.
        /// </summary>
        public MainForm(
            bool showSplash, ApplicationPanels defaultPanel, string panelArguments)
        {
            if (showSplash)
                LaunchSplashScreen();

            m_DefaultPanel = defaultPanel;
            m_PanelArguments = panelArguments;

            // PrepareApplication comes after InitializeComponent so that its startup work can use
            // the form's controls.
            InitializeComponent();

            PrepareApplication();
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Only a disposing call releases the component container; the finalizer path leaves
        /// cleanup to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Const & Static Members

        /// <summary>
        /// Server address passed to every UpdateServerDetails that GetUpdateServerDetails builds,
        /// for both the periodic and the interactive update check.
        /// </summary>
        internal static string updateServerAddress = TextCodec.DecodeBase64Unicode("aAB0AHQAcAA6AC8ALwB3AHcAdwAuAHQAdwBpAG4AcwAtAHMAbwBsAHUAdABpAG8AbgBzAC4AYwBvAG0A");

        /// <summary>
        /// Used lowercased in the version label and as the release stage the update wizard is
        /// created with.
        /// </summary>
        internal static ReleaseStage CurrentReleaseStage = ReleaseStage.ReleaseCandidate;

        /// <summary>
        /// Fills a format string with the product version and the lowercased stage name; with
        /// CurrentReleaseStage left at ReleaseCandidate, the second argument is "releasecandidate".
        /// The splash and the logo panel both put the same label text in front of it.
        /// </summary>
        public static string GetVersionLabel()
        {
            return string.Format
            (
                TextCodec.DecodeBase64Unicode("ewAwAH0ALgB7ADEAfQA="),
                Application.ProductVersion.ToString(),
                CurrentReleaseStage.ToString().ToLower()
            );
        }

        #endregion

        #region Private Instance Members

        /// <summary>
        /// Makes the OnLoad work run only once: showing the default panel, closing the splash and
        /// activating the window.
        /// </summary>
        private bool m_FirstLoad = true;
        /// <summary>
        /// Cleared in OnShown so the startup tips appear at most once per run.
        /// </summary>
        private bool m_ShowTips = true;

        /// <summary>
        /// Path whose details were last read. UpdateExtraDetails skips reading a file again while
        /// the path stays the same, and stores the path even when reading fails.
        /// </summary>
        private string m_LastStatusBarFilePath = string.Empty;

        /// <summary>
        /// Both cancelling the basket load and closing the form abort this queue with
        /// AbortMethods.Immediate.
        /// </summary>
        private ThreadQueueManager m_ThreadPool = new ThreadQueueManager(1); //asynch loading and other operations

        /// <summary>
        /// Basket entries keyed by file path with the default case-sensitive string comparer, so
        /// "a.jpg" and "A.jpg" count as two entries. AddImageToBasket refuses a path already stored
        /// here, file events look entries up by path, and the removal and clear handlers take
        /// entries out.
        /// </summary>
        private Dictionary<string, GraphicImage> m_BasketItems = new Dictionary<string, GraphicImage>();
        /// <summary>
        /// Path of the last clicked basket image, exposed as CurrentBasketFile; it stays empty
        /// until the first click.
        /// </summary>
        private string m_BasketSelectedFile = string.Empty;
        /// <summary>
        /// Counts the paths AddImageToBasket accepts. Cancelling a load sets it back to the
        /// processed count, so the two agree once queued work is dropped.
        /// </summary>
        private int m_BasketLoadedImagesCount;
        private int m_BasketProcessedImagesCount;
        /// <summary>
        /// The last clicked basket image, which is the one RemoveCurrentImageFromBasket removes.
        /// </summary>
        private GraphicImage m_CurrentBasketImage;
        /// <summary>
        /// Both UpdateExtraDetails overloads touch this command. The Idle handler attached in
        /// PrepareApplication then shows the stored text, and OnFormClosing stops the command.
        /// </summary>
        private OnIdleCommand m_ShowDetailsCommand = new OnIdleCommand(20);

        //active panel handling
        private ShowroomPanel m_ShowroomPanel;
        private FlickrPanel m_FlickrPanel;
        private EditorPanel m_EditorPanel;
        /// <summary>
        /// The first control of the selected hosted panel, set in UpdateActivePanel. The basket
        /// context-menu handlers ask it whether to cancel a menu.
        /// </summary>
        private BaseApplicationPanel m_ActivePanel;
        private ApplicationPanels m_DefaultPanel;
        /// <summary>
        /// Set in OnPanelButtonDragEnter from the button being dragged over.
        /// </summary>
        private ApplicationPanels m_DragHoverPanel;
        /// <summary>
        /// Created on the first drag over a panel button with SwitchToDragHoverPanel as its
        /// handler. Each drag enter touches it, and a drag leave or drop stops it.
        /// </summary>
        private OnIdleCommand m_PanelSwitchCommand;
        private string m_PanelArguments;

        /// <summary>
        /// OnResize stores the window size only while this is true and the window is in Normal
        /// state, so a maximised size never becomes the saved size.
        /// </summary>
        private bool m_IsWindowSizable;
        /// <summary>
        /// The last window state other than Minimized. OnFormClosing saves this value, so the next
        /// start never opens minimised.
        /// </summary>
        private FormWindowState m_MainFormStateBackup;

        /// <summary>
        /// Header and body waiting for ShowExtraDetails, which does nothing while either one is
        /// still null.
        /// </summary>
        private string m_LastStatusText;
        private string m_LastStatusDetails;

        //splash screen
        Splash m_Splash;

        #endregion

        #region Public Properties

        /// <summary>
        /// The last clicked basket path, which can differ from the selection. The view, edit,
        /// share, print and slideshow actions use it as the starting image or the single image.
        /// </summary>
        public string CurrentBasketFile
        {
            get { return m_BasketSelectedFile; }
        }

        public int BasketSelectionCount
        {
            get { return basketFlowPanel.Selection.Count; }
        }

        public int BasketImagesCount
        {
            get { return basketFlowPanel.Images.Count; }
        }

        public BaseApplicationPanel ActivePanel
        {
            get { return m_ActivePanel; }
        }

        /// <summary>
        /// Creates the showroom on first request. This relies on LaunchShowroomPanel setting
        /// m_ShowroomPanel; the editor and sharing getters below work the same way.
        /// </summary>
        public ShowroomPanel GetOrCreateShowroom()
        {
            if (m_ShowroomPanel == null)
                LaunchShowroomPanel();

            return m_ShowroomPanel;
        }

        public EditorPanel GetOrCreateEditor()
        {
            if (m_EditorPanel == null)
                LaunchEditorPanel();

            return m_EditorPanel;
        }

        public FlickrPanel GetOrCreateFlickr()
        {
            if (m_FlickrPanel == null)
                LaunchFlickrPanel();

            return m_FlickrPanel;
        }

        #endregion

        #region Private Invoke Actions

        /// <summary>
        /// The invoke actions take params object[] so an invoke helper can pass them boxed
        /// arguments; here parameters[0] must hold an int, or the unboxing cast throws.
        /// </summary>
        private void ScrollBasketFlowPanel(params object[] parameters)
        {
            basketFlowPanel.ScrollToDistance((int)parameters[0]);
        }

        private void SelectPanel(params object[] parameters)
        {
            // The "as" cast turns anything other than a HostedPanel into null, and that null is
            // then assigned as the selection.
            secondaryPanelsHost.SelectedPanel = parameters[0] as HostedPanel;
        }

        private void SetProgressValue(params object[] parameters)
        {
            progressBar.Value = (int)parameters[0];
        }

        /// <summary>
        /// parameters[0] must be a boxed ApplicationPanels value. It goes through ShowPanel, so an
        /// unknown value does nothing.
        /// </summary>
        private void ShowPanelAction(params object[] parameters)
        {
            ApplicationPanels panel = (ApplicationPanels)parameters[0];

            ShowPanel(panel);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any change to the basket's image list refreshes the basket status.
        /// </summary>
        private void OnBasketImagesChanged(object sender, EventArgs e)
        {
            UpdateBasketStatus();
        }

        /// <summary>
        /// Forwards the basket change to BasketChanged subscribers with the original sender, and
        /// does nothing when none are attached.
        /// </summary>
        private void RaiseBasketChanged(object sender, EventArgs e)
        {
            if (BasketChanged != null)
                BasketChanged(sender, e);
        }

        /// <summary>
        /// The selected panel gets the first chance at a double-click. The basket opens its images
        /// in the showroom through ViewBasketImages only when that panel returns false or when
        /// another hosted panel is selected.
        /// </summary>
        private void OnBasketImageDoubleClick(object sender, ImageMouseEventArgs e)
        {
            //some panels might have the priority
            bool overridden = false;

            if (panelsHost.SelectedPanel == showroomHostedPanel)
            {
                overridden = GetOrCreateShowroom().OnBasketImageDoubleClicked(
                    e.Image.Tag as string, e.MouseEventArgs);
            }
            else if (panelsHost.SelectedPanel == editorHostedPanel)
            {
                overridden = GetOrCreateEditor().OnBasketImageDoubleClicked(
                    e.Image.Tag as string, e.MouseEventArgs);
            }
            else if (panelsHost.SelectedPanel == sharingHostedPanel)
                overridden = GetOrCreateFlickr().OnBasketImageDoubleClicked(e.Image.Tag as string, e.MouseEventArgs);

            if (overridden)
            {
                return;
            }

            ViewBasketImages();
        }

        /// <summary>
        /// Each basket image is expected to carry its path as a string Tag. That path is the
        /// m_BasketItems key, and a path that is not in the dictionary is left alone.
        /// </summary>
        private void OnBasketImageRemoved(object sender, ImageEventArgs e)
        {
            string itemKey = ( e.Image.Tag as string );

            if (m_BasketItems.ContainsKey(itemKey)) m_BasketItems.Remove(itemKey);
        }

        /// <summary>
        /// Only the Delete key acts, and it removes the whole selection; with nothing selected it
        /// does nothing.
        /// </summary>
        private void OnBasketKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;

            if (basketFlowPanel.Selection.Count > 0)
                basketFlowPanel.RemoveSelected();
        }

        /// <summary>
        /// Hovering shows the file's details. UpdateExtraDetails reads the file only when the path
        /// differs from the last one it read.
        /// </summary>
        private void OnBasketImageMouseHover(object sender, ImageMouseEventArgs e)
        {
            string imagePath = e.Image.Tag as string;

            UpdateExtraDetails(imagePath);
        }

        private void OnBasketImagesCleared(object sender, EventArgs e)
        {
            m_BasketItems.Clear();
        }

        /// <summary>
        /// A click only records the path and the image; the flow panel keeps the selection itself.
        /// </summary>
        private void OnBasketImageClick(object sender, ImageMouseEventArgs e)
        {
            m_BasketSelectedFile = e.Image.Tag as string;
            m_CurrentBasketImage = e.Image;
        }

        /// <summary>
        /// Draws a centred dark-gray hint over the basket's client area, but only while the basket
        /// has no images; the using blocks dispose the format and brush after each paint.
        /// </summary>
        private void OnBasketPaint(object sender, PaintEventArgs e)
        {
            if (basketFlowPanel.Images.Count == 0)
            {
                using (StringFormat sf = new StringFormat())
                using (SolidBrush brush = new SolidBrush(Color.DarkGray))
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    e.Graphics.DrawString
                    (
                        Dranefen.Visions.Properties.Resources.String_xEqE50sXxOJ0Io9t2LjUlQSeqC0QhYO2,
                        this.Font,
                        brush,
                        basketFlowPanel.ClientRectangle,
                        sf
                    );
                }
            }
        }

        /// <summary>
        /// The active panel's return value becomes Cancel, so a panel returns true to suppress the
        /// basket image menu at that mouse location.
        /// </summary>
        private void OnBasketImageContextShowing(object sender, ImageContextEventArgs e)
        {
            e.Cancel = ActivePanel.OnBasketImageContextShowing
            (
                sender,
                e.MouseLocation
            );
        }

        private void OnBasketGeneralContextShowing(object sender, ContextEventArgs e)
        {
            e.Cancel = ActivePanel.OnBasketGeneralContextShowing(sender, e.MouseLocation);
        }

        private void OnViewBasketImagesClick(object sender, EventArgs e)
        {
            ViewBasketImages();
        }

        /// <summary>
        /// With zero or one image selected, the whole basket is passed as the viewing list; with
        /// two or more, only the selection is passed. For example, 3 of 10 images selected gives a
        /// list of 3, opened at CurrentBasketFile.
        /// </summary>
        private void ViewBasketImages()
        {
            if (BasketSelectionCount <= 1)
            {
                GetOrCreateShowroom().ViewImage(CurrentBasketFile,
                    new List<string>(GetFilenamesFromBasket()));
                return;
            }

            GetOrCreateShowroom().ViewImage(CurrentBasketFile,
                new List<string>(GetSelectedFilenamesFromBasket()));
        }

        /// <summary>
        /// Sets the panel host directly, so unlike PresentImageEditor it leaves the details header
        /// and text as they were.
        /// </summary>
        private void OnEditBasketImageClick(object sender, EventArgs e)
        {
            GetOrCreateEditor().SetImage(CurrentBasketFile);

            panelsHost.SelectedPanel = editorHostedPanel;
        }

        /// <summary>
        /// Each photo gets its file name without extension as its title and an empty description,
        /// so "C:\pics\cat.jpg" becomes "cat". Exactly one selected image uses CurrentBasketFile.
        /// Otherwise the array is sized to the selection, and an empty selection gives an empty
        /// array.
        /// </summary>
        private void OnShareBasketImagesClick(object sender, EventArgs e)
        {
            PhotoUploadDetails[] photos;

            if (BasketSelectionCount == 1)
            {
                photos = new PhotoUploadDetails[]
                {
                    new PhotoUploadDetails(CurrentBasketFile,
                        Path.GetFileNameWithoutExtension(CurrentBasketFile), string.Empty)
                };
            }
            else
            {
                photos = new PhotoUploadDetails[BasketSelectionCount];

                string[] selectedFiles = GetSelectedFilenamesFromBasket();

                for (int i = 0; i < selectedFiles.Length; i++)
                {
                    photos[i] = new PhotoUploadDetails(selectedFiles[i],
                        Path.GetFileNameWithoutExtension(selectedFiles[i]), string.Empty);
                }
            }

            FlickrPanel.UploadPhotos(photos, this);
        }

        /// <summary>
        /// A single or empty selection prints CurrentBasketFile titled with its file name; a larger
        /// selection prints all the selected files together.
        /// </summary>
        private void OnPrintBasketImagesClick(object sender, EventArgs e)
        {
            if (BasketSelectionCount <= 1)
            {
                MainApplication.ShowPrintDialog(CurrentBasketFile,
                    Path.GetFileName(CurrentBasketFile), this);
                return;
            }

            List<string> selectedFiles = new List<string>(GetSelectedFilenamesFromBasket());

            MainApplication.ShowPrintDialog(selectedFiles, TextCodec.DecodeBase64Unicode(""), this);
        }

        /// <summary>
        /// Splits the same way as ViewBasketImages: at most one selected image runs the slideshow
        /// over the whole basket, and more runs it over the selection. Either way it starts from
        /// CurrentBasketFile.
        /// </summary>
        private void OnBasketSlideshowClick(object sender, EventArgs e)
        {
            if (BasketSelectionCount <= 1)
            {
                GetOrCreateShowroom().StartSlideshow(GetFilenamesFromBasket(), CurrentBasketFile);
                return;
            }

            GetOrCreateShowroom().StartSlideshow(GetSelectedFilenamesFromBasket(), CurrentBasketFile);
        }

        private void OnRemoveSelectionClick(object sender, EventArgs e)
        {
            RemoveSelectionFromBasket();
        }

        /// <summary>
        /// Always uses the whole basket, whatever is selected.
        /// </summary>
        private void OnBasketSlideshowAllClick(object sender, EventArgs e)
        {
            GetOrCreateShowroom().StartSlideshow(GetFilenamesFromBasket(), CurrentBasketFile);
        }

        private void OnClearBasketClick(object sender, EventArgs e)
        {
            ClearBasket();
        }

        /// <summary>
        /// Clears the image list directly, just as ClearBasket does.
        /// </summary>
        private void OnClearBasketImagesClick(object sender, EventArgs e)
        {
            basketFlowPanel.Images.Clear();
        }

        /// <summary>
        /// Queued loads are dropped at once. Those items will never be processed, so the loaded
        /// count is set to the processed count before the status is redrawn.
        /// </summary>
        private void OnCancelBasketLoadingClick(object sender, EventArgs e)
        {
            m_ThreadPool.Abort(AbortMethods.Immediate);

            m_BasketLoadedImagesCount = m_BasketProcessedImagesCount;
            UpdateBasketStatus();
        }

        private void OnBasketSizeChanged(object sender, EventArgs e)
        {
            if (basketSizeTrackBar.Value == 0)
                basketFlowPanel.ScaleFactor = 0.46f;
            else
                basketFlowPanel.ScaleFactor = 1f;
        }

        /// <summary>
        /// Opens the options menu at its button; the help button below does the same with the help
        /// menu.
        /// </summary>
        private void OnOptionsButtonClick(object sender, EventArgs e)
        {
            Dranefen.GUI.General.OpenControlContextMenu(optionsButton, optionsContextMenu);
        }

        private void OnPreferencesClick(object sender, EventArgs e)
        {
            LaunchPreferencesPanel();
        }

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            Dranefen.GUI.General.OpenControlContextMenu(helpButton, helpContextMenu);
        }

        /// <summary>
        /// Shows a fixed message with the asterisk icon, owned by this window.
        /// </summary>
        private void OnHelpClick(object sender, EventArgs e)
        {
            MsgBox.Show
            (
                TextCodec.DecodeBase64Unicode("SABlAGwAcAAgAGkAcwAgAGMAdQByAHIAZQBuAHQAbAB5ACAAdQBuAGEAdgBhAGkAbABhAGIAbABlAC4A"),
                TextCodec.DecodeBase64Unicode("SABlAGwAcAA="),
                MessageBoxIcon.Asterisk,
                this
            );
        }

        /// <summary>
        /// Process.Start passes the string to the shell. Any exception it throws is swallowed, so a
        /// failed start makes the click do nothing.
        /// </summary>
        private void OnContactSupportClick(object sender, EventArgs e)
        {
            try
            {
                Process.Start
                (
                    TextCodec.DecodeBase64Unicode("bQBhAGkAbAB0AG8AOgBzAHUAcABwAG8AcgB0AEAAdAB3AGkAbgBzAC0AcwBvAGwAdQB0AGkAbwBuAHMALgBjAG8AbQA=")
                );
            }
            catch { }
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (About about = new About())
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// Puts subject and body into a format string as its two arguments, escapes the combined
        /// text with Uri.EscapeUriString and hands it to the shell. As with the support request,
        /// failures are swallowed.
        /// </summary>
        private void OnTellAFriendClick(object sender, EventArgs e)
        {
            string subject = TextCodec.DecodeBase64Unicode
            (
                "SQAgAHcAYQBuAHQAIAB0AG8AIABzAGgAYQByAGUAIABhACAAbgBlAHcAIABlAHgAYwBpAHQAaQBuAGcAIABmAHIAZQBlACAAcwBvAGYAdAB3AGEAcgBlACAAdwBpAHQAaAAgAHkAbwB1ACEA"
            );

            string body = TextCodec.DecodeBase64Unicode
            (
                "SABpACwACgAKAEkAIAB3AG8AdQBsAGQAIABsAGkAawBlACAAdABvACAAcgBlAGMAbwBtAG0AZQBuAGQAIAB5AG8AdQAgAGEAIABuAGUAdwAgAGYAcgBlAGUAIAAzAEQAIABJAG0AYQBnAGUAIABNAGEAbgBhAGcAZQBtAGUAbgB0ACAAUwBvAGYAdAB3AGEAcgBlACAAbgBhAG0AZQBkACAAVgBpAHMAaQBvAG4AcwAuAAoARABvAHcAbgBsAG8AYQBkACAAaQB0ACAAbgBvAHcAIABhAG4AZAAgAHQAcgB5ACAAaQB0ACAAeQBvAHUAcgBzAGUAbABmACwAIABpAHQAJwBzACAARgBSAEUARQAhAAoACgBEAG8AdwBuAGwAbwBhAGQAIABsAGkAbgBrADoAIABoAHQAdABwADoALwAvAHcAdwB3AC4AdAB3AGkAbgBzAC0AcwBvAGwAdQB0AGkAbwBuAHMALgBjAG8AbQAKAAoAQgBlAHMAdAAgAHIAZQBnAGEAcgBkAHMALAAKAFkAbwB1AHIAIABmAHIAaQBlAG4AZAA="
            );

            try
            {
                string mailFormat = TextCodec.DecodeBase64Unicode
                (
                    "bQBhAGkAbAB0AG8AOgA/AHMAdQBiAGoAZQBjAHQAPQB7ADAAfQAmAGIAbwBkAHkAPQB7ADEAfQA="
                );

                string requestURI = Uri.EscapeUriString(
                    string.Format(mailFormat, subject, body));

                Process.Start(requestURI);
            }
            catch { }
        }

        /// <summary>
        /// The using statement disposes the tips dialog after it closes.
        /// </summary>
        private void OnTipsClick(object sender, EventArgs e)
        {
            using (TipsForm tip = new TipsForm())
                tip.ShowDialog(this);
        }

        /// <summary>
        /// Shows the first-time wizard again on request.
        /// </summary>
        private void OnFirstTimeWizardClick(object sender, EventArgs e)
        {
            FirstTimeWizard wizard = new FirstTimeWizard();
            wizard.ShowDialog(this);
        }

        private void OnCheckForUpdatesClick(object sender, EventArgs e)
        {
            CheckForUpdatesInteractively();
        }

        #endregion

        #region Check for Updates

        /// <summary>
        /// Static, so it needs no form instance. The wizard gets the running application's
        /// locations, a fresh set of server details, the product name and version,
        /// CurrentReleaseStage and the configureExpert flag as given.
        /// </summary>
        public static UpdateWizard CreateUpdateWizard(bool configureExpert)
        {
            return new UpdateWizard(
                    ApplicationLocations.FromRunningApplication(),
                    GetUpdateServerDetails(),
                    Application.ProductName,
                    new SerializableVersion(Application.ProductVersion),
                    CurrentReleaseStage,
                    configureExpert
            );
        }

        /// <summary>
        /// Variant for a version pair that is already known, which ShowVersionUpdate uses after the
        /// periodic check; allowCancel is passed through unchanged.
        /// </summary>
        public static UpdateWizard CreateUpdateWizardForVersions(
            ProductVersion myVersion,
            ProductVersion remoteVersion,
            bool allowCancel)
        {
            return new UpdateWizard(
                ApplicationLocations.FromRunningApplication(),
                GetUpdateServerDetails(),
                myVersion,
                remoteVersion,
                allowCancel
            );
        }

        /// <summary>
        /// Builds a new details object on each call from updateServerAddress, two values wrapped as
        /// SecureString by the Cryptography helper, and one plain string.
        /// </summary>
        private static UpdateServerDetails GetUpdateServerDetails()
        {
            return new UpdateServerDetails
            (
                updateServerAddress,
                Cryptography.StringToSecureString(
                    TextCodec.DecodeBase64Unicode("dQBwAGQAYQB0AGUAdQBzAGUAcgA=")),
                Cryptography.StringToSecureString(
                    TextCodec.DecodeBase64Unicode("VQBwAGQAYQB0AGUAcwAyAEIAZQBTAGUAYwB1AHIAZQBkAA==")),
                TextCodec.DecodeBase64Unicode("VQBwAGQAYQB0AGUAcwA=")
            );
        }

        /// <summary>
        /// Shows the update wizard modally with expert configuration turned on.
        /// </summary>
        private void CheckForUpdatesInteractively()
        {
            bool configureExpert = true;
            UpdateWizard updateWizard = CreateUpdateWizard(configureExpert);

            updateWizard.ShowDialog(this);
        }

        /// <summary>
        /// Runs on the background thread that PrepareApplication starts, so anything that touches
        /// the UI goes through ShowVersionUpdate or ShowUpdateError, and both marshal to the UI
        /// thread.
        /// </summary>
        private void CheckForUpdatesPeriodically()
        {
            GlobalConfiguration conf = MainApplication.Configuration;

            if (!conf.CheckForUpdates)
                return;

            UpdateServerDetails server = GetUpdateServerDetails();

            // DateTime.MinValue means no check has been made yet, so the wait is skipped.
            // Otherwise only whole days count: a last check 2.9 days ago with a 3-day wait gives
            // elapsed.Days of 2, and the method returns.
            if (MainApplication.Configuration.LastUpdateCheck != DateTime.MinValue)
            {
                TimeSpan elapsed = DateTime.Now.Subtract(MainApplication.Configuration.LastUpdateCheck);

                if (elapsed.Days < MainApplication.Configuration.DaysToWaitTillNextUpdateCheck)
                    return;
            }

            // The check time is stored before the server is contacted, so a check that fails or
            // returns nothing still counts and is not retried until the wait has passed again.
            MainApplication.Configuration.LastUpdateCheck = DateTime.Now;

            try
            {
                //get the latest version details
                ProductVersion latestVersion = UpdateInfoManager.GetLatestVersionDetails
                (
                    server,
                    Application.ProductName,
                    MainApplication.Configuration.CheckForNonFinalVersions
                        ? ReleaseStage.Beta : ReleaseStage.Final
                );

                //check for errors
                if ( latestVersion == null )
                    return;

                // A null result from either query ends the check silently. The update is offered
                // only when the latest version is strictly greater than this product's own
                // version; the latest-version query asks for Beta when non-final versions are
                // enabled and for Final otherwise.
                ProductVersion myVersion = UpdateInfoManager.GetProductVersionDetails
                (
                    server,
                    Application.ProductName,
                    new SerializableVersion(Application.ProductVersion)
                );

                if ( myVersion == null )
                    return;

                //address the user and offer the update wizard
                if ( latestVersion.Version.CompareTo(myVersion.Version) > 0 )
                    ShowVersionUpdate( latestVersion, myVersion );
            }
            catch ( Exception err )
            {
                // Any exception from the queries is reported on the UI thread instead of escaping
                // the background thread.
                ShowUpdateError( err );
            }
        }

        /// <summary>
        /// Called from the background check. Off the UI thread it queues itself with BeginInvoke
        /// and returns, so the message box opens on the form's thread.
        /// </summary>
        private void ShowUpdateError(Exception error)
        {
            if ( base.InvokeRequired )
            {
                base.BeginInvoke( new ShowUpdateErrorHandler( ShowUpdateError ), error );
                return;
            }

            MsgBox.Show(
                string.Format(TextCodec.DecodeBase64Unicode(
                    "UABlAHIAaQBvAGQAaQBjACAAdQBwAGQAYQB0AGUAIABjAGgAZQBjAGsAIABmAGEAaQBsAGUAZAAuAAoACgBFAHIAcgBvAHIAOgAgAHsAMAB9AA=="), error.Message),
                TextCodec.DecodeBase64Unicode( "VQBwAGQAYQB0AGUAIABDAGgAZQBjAGsAIABGAGEAaQBsAGUAZAA=" ),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand,
                this
            );
        }

        /// <summary>
        /// Marshals to the UI thread the same way as ShowUpdateError. The wizard is created with
        /// the current version first and the newer one second, and it may be cancelled.
        /// </summary>
        private void ShowVersionUpdate(ProductVersion newVersion, ProductVersion currentVersion)
        {
            if ( base.InvokeRequired )
            {
                base.BeginInvoke( new ShowVersionUpdateHandler( ShowVersionUpdate ), newVersion, currentVersion );
                return;
            }

            UpdateWizard wiz = CreateUpdateWizardForVersions( currentVersion, newVersion, true );
            wiz.ShowDialog( this );
        }

        #endregion

        #region Splash Screen

        /// <summary>
        /// Draws the version label and a further line of text in white onto the splash bitmap,
        /// inside a fixed 420 by 50 rectangle at (93, 180). It then shows the splash without
        /// blocking; PrepareApplication or OnLoad closes it.
        /// </summary>
        private void LaunchSplashScreen()
        {
            Bitmap watermarkedSplash = Dranefen.Visions.Properties.Resources.GetSplashImage();

            using (Graphics graphics = Graphics.FromImage(watermarkedSplash))
            {
                string text = TextCodec.DecodeBase64Unicode("VgBlAHIAcwBpAG8AbgAgAA==") + GetVersionLabel();
                text = text + TextCodec.DecodeBase64Unicode("DQAKAA0ACgBDAG8AcAB5AHIAaQBnAGgAdAAgAKkAIAAyADAAMAA4ACAAVAB3AGkAbgBzAC4AIABBAGwAbAAgAHIAaQBnAGgAdABzACAAcgBlAHMAZQByAHYAZQBkAC4ADQAKAA==");

                StringFormat textFormat = new StringFormat();
                textFormat.Alignment = StringAlignment.Near;

                Font font = null;

                // A named font is tried first; if creating it throws, the generic sans-serif
                // family at the same 7.25 point size is used instead.
                try
                {
                    font = new Font(TextCodec.DecodeBase64Unicode("VABhAGgAbwBtAGEA"), 7.25f);
                }
                catch
                {
                    font = new Font(FontFamily.GenericSansSerif, 7.25f);
                }

                graphics.DrawString
                (
                    text,
                    font,
                    Brushes.White,
                    new Rectangle(93, 180, 420, 50),
                    textFormat
                );
            }

            m_Splash = new Splash();
            m_Splash.SplashImage = watermarkedSplash;

            m_Splash.Show();
        }

        #endregion

        #region StartupWork

        /// <summary>
        /// The order matters. The first-time wizard runs before anything is restored, and the
        /// splash is closed first so it cannot cover the modal wizard. Thumbnail quality is set
        /// before thumbnail data is loaded, and the update check goes last, on its own thread.
        /// </summary>
        private void PrepareApplication()
        {
            GlobalConfiguration conf = MainApplication.Configuration;

            if (conf.FirstTime)
            {
                FirstTimeWizard wizard = new FirstTimeWizard();

                if (m_Splash != null)
                    m_Splash.Close();

                wizard.ShowDialog(this);

                // The flag is cleared whatever the wizard returns.
                MainApplication.Configuration.FirstTime = false;
            }

            MainApplication.Configuration.EnableWatchers();
            PrepareBasket();
            ThumbnailsManager.ThumbnailsQuality = MainApplication.Configuration.ThumbnailsQuality;
            ThumbnailsManager.LoadThumbnailsData();
            UpdateCachedSortOptions();
            RestoreWindow();
            // The handler checks IsHandleCreated because invoking onto the UI thread needs a
            // window handle; without one, the stored text waits for a later touch.
            m_ShowDetailsCommand.Idle += delegate { if (IsHandleCreated) InvokeManager.Generic.InvokeMethod(this, ShowExtraDetails); };
            // IsBackground lets the process exit while a slow update check is still running.
            new System.Threading.Thread(CheckForUpdatesPeriodically) { IsBackground = true }.Start();
        }

        #endregion

        /// <summary>
        /// Right-aligns the logo 10 pixels from the panel's right edge and centres it vertically; a
        /// 300-pixel panel with a 120-pixel logo puts it at x 170. The version text is then drawn
        /// right-aligned in 7-point type inside the logo's rectangle, moved 26 pixels down and 3
        /// pixels left.
        /// </summary>
        private void OnLogoPanelPaint( object sender, PaintEventArgs e )
        {
            int panelWidth = logoPanel.Width;
            Bitmap logo = Dranefen.Visions.Properties.Resources.GetLogoImage();
            int logoWidth = logo.Width;
            int logoX = panelWidth - logoWidth - 10;
            int panelHeight = logoPanel.Height;
            Point point = new Point( logoX, ( panelHeight - Dranefen.Visions.Properties.Resources.GetLogoImage().Height ) / 2 );

            e.Graphics.DrawImage( Dranefen.Visions.Properties.Resources.GetLogoImage(), point );

            Rectangle rect = new Rectangle( point, Dranefen.Visions.Properties.Resources.GetLogoImage().Size );

            StringFormat sf = new StringFormat();
            FontFamily ff = this.Font.FontFamily;
            Font versionFont = new Font( ff, 7 );

            sf.Alignment = StringAlignment.Far;
            rect.Y += 26;
            rect.X -= 3;

            string text =
                TextCodec.DecodeBase64Unicode("VgBlAHIAcwBpAG8AbgAgAA==") +
                GetVersionLabel();

            e.Graphics.DrawString
            (
                text,
                versionFont,
                new SolidBrush( Color.DimGray ),
                rect, sf
            );

            sf.Dispose();
            versionFont.Dispose();
        }

        #region AbstractForm Overrides

        /// <summary>
        /// Shows the tips dialog once, after the window is first shown, unless the configuration
        /// turns startup tips off. The flag is cleared first, so a later OnShown does not show the
        /// tips again.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (m_ShowTips)
            {
                m_ShowTips = false;

                if (!MainApplication.Configuration.DontShowTipsOnStartup)
                {
                    TipsForm tip = new TipsForm();
                    tip.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// The first load shows the panel passed to the constructor, closes the splash if one was
        /// shown, and brings the window to the front when it lacks focus.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (m_FirstLoad)
            {
                m_FirstLoad = false;

                ShowPanel(m_DefaultPanel);

                if (m_Splash != null)
                    m_Splash.Close();

                if (Focused == false)
                    Activate();
            }
        }

        /// <summary>
        /// Runs before base.OnResize. The saved size comes only from a sizable window in Normal
        /// state, and the state backup ignores Minimized, so it holds Normal or Maximized.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (m_IsWindowSizable && this.WindowState == FormWindowState.Normal)
            {
                MainApplication.Configuration.MainFormWindowWidth = this.Width;
                MainApplication.Configuration.MainFormWindowHeight = this.Height;
            }

            if(this.WindowState != FormWindowState.Minimized)
                m_MainFormStateBackup = this.WindowState;

            base.OnResize(e);
        }

        /// <summary>
        /// Only a close started by the user asks for confirmation and saves state; any other close
        /// reason goes straight to base.OnFormClosing without saving anything.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (MainApplication.Configuration.ApproveExitApplication)
                {
                    string exitQuestion = TextCodec.DecodeBase64Unicode(
                        "QQByAGUAIAB5AG8AdQAgAHMAdQByAGUAIAB5AG8AdQAgAHcAYQBuAHQAIAB0AG8AIABlAHgAaQB0AD8A"
                    );

                    string exitTitle = TextCodec.DecodeBase64Unicode("RQB4AGkAdAA=");

                    DialogResultType res = MsgBox.Show
                    (
                        exitQuestion,
                        exitTitle,
                        MessageBoxButtons.YesNo,
                        Resources.EmptyString,
                        false, true, null, MessageBoxIcon.Question,
                        this
                    );

                    // NoAndDontAskAgain cancels this close but stops future prompts. No just
                    // cancels. YesAndDontAskAgain stops future prompts and lets the close go on,
                    // as a plain Yes does.
                    switch (res)
                    {
                        case DialogResultType.NoAndDontAskAgain:
                            MainApplication.Configuration.ApproveExitApplication = false;
                            e.Cancel = true;
                            break;
                        case DialogResultType.No:
                            e.Cancel = true;
                            break;
                        case DialogResultType.YesAndDontAskAgain:
                            MainApplication.Configuration.ApproveExitApplication = false;
                            break;
                    }
                }

                if (e.Cancel == false)
                {
                    // The editor is asked first because it can refuse to unload. If it refuses,
                    // the close is cancelled before any other panel is stopped or saved.
                    if (m_EditorPanel != null)
                    {
                        m_EditorPanel.AbortAllOperations();

                        bool unloaded = m_EditorPanel.UnloadPanel(false);

                        if (!unloaded)
                        {
                            // The program stays open: it keeps watching, loading and updating
                            e.Cancel = true;
                            base.OnFormClosing(e);
                            return;
                        }
                    }

                    // Background work stops before anything is saved: watchers are turned off,
                    // queued basket loads are aborted and the details command is stopped. Then
                    // each panel that exists is aborted and saves its state.
                    MainApplication.Configuration.DisableWatchers();

                    m_ThreadPool.Abort(AbortMethods.Immediate);

                    m_ShowDetailsCommand.Stop();

                    if (m_ShowroomPanel != null)
                    {
                        m_ShowroomPanel.AbortAllOperations();
                        m_ShowroomPanel.SavePanelState();
                    }

                    // Each panel's static configuration is saved even when that panel was never
                    // created.
                    ShowroomPanel.Configuration.SaveConfiguration();

                    if (m_EditorPanel != null)
                    {
                        m_EditorPanel.AbortAllOperations();
                        m_EditorPanel.SavePanelState();
                    }

                    EditorPanel.Configuration.SaveConfiguration();

                    if (m_FlickrPanel != null)
                    {
                        m_FlickrPanel.AbortAllOperations();
                        m_FlickrPanel.SavePanelState();
                    }

                    FlickrPanel.Configuration.SaveConfiguration();

                    Dranefen.FlickrServices.FlickrConnector.SaveCacheState();

                    //save basket state

                    string[] names =
                        new string[basketFlowPanel.Images.Count];

                    // Basket paths are collected in display order and stored as BasketState below.
                    for (int i = 0; i < basketFlowPanel.Images.Count; i++)
                    {
                        names[i] = basketFlowPanel.Images[i].Tag as string;
                    }

                    // Thumbnail data is saved and its quality is copied into the configuration
                    // before the single SaveConfiguration call at the end. That call has to stay
                    // last so all these values are written.
                    ThumbnailsManager.SaveThumbnailsData();

                    MainApplication.Configuration.ThumbnailsQuality =
                        ThumbnailsManager.ThumbnailsQuality;

                    MainApplication.Configuration.BasketState = names;

                    MainApplication.Configuration.BasketImagesSize =
                        basketSizeTrackBar.Value;

                    MainApplication.Configuration.MainFormWindowState =
                        m_MainFormStateBackup;

                    if (this.WindowState == FormWindowState.Normal)
                    {
                        //not saving minimized state to avoid opening the app
                        //minized next time
                        MainApplication.Configuration.MainFormWindowLocationX =
                            this.Location.X;

                        MainApplication.Configuration.MainFormWindowLocationY =
                            this.Location.Y;
                    }

                    MainApplication.Configuration.SaveConfiguration();
                }
            }

            base.OnFormClosing(e);
        }

        #endregion

        #region Panels and Show Methods and Event Handlers

        public event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;

        public event EventHandler BasketChanged;

        /// <summary>
        /// Passes the sender and arguments through unchanged, and does nothing when there are no
        /// subscribers.
        /// </summary>
        private void RaiseActivePanelChanged( object sender, ApplicationPanelEventArgs e )
        {
            if ( ActivePanelChanged != null )
                ActivePanelChanged( sender, e );
        }

        /// <summary>
        /// Pushes the button that matches the selected hosted panel and takes that panel's first
        /// child control as the active application panel. It then shows the panel-specific basket
        /// menu items only when the active panel supplies a strip, and finally notifies
        /// ActivePanelChanged subscribers.
        /// </summary>
        private void UpdateActivePanel()
        {
            if (panelsHost.SelectedPanel == showroomHostedPanel)
                showroomButton.Pushed = true;
            else if (panelsHost.SelectedPanel == editorHostedPanel)
                editorButton.Pushed = true;
            else if (panelsHost.SelectedPanel == sharingHostedPanel)
                sharingButton.Pushed = true;

            // The active panel is whatever BaseApplicationPanel sits first in the selected hosted
            // panel's controls; the lines below expect it to be non-null.
            m_ActivePanel = panelsHost.SelectedPanel.Controls[0] as BaseApplicationPanel;

            panelImageActionsMenuItem.Visible = panelImageActionsSeparator.Visible =
                m_ActivePanel.BasketImageContextMenuStrip != null;
            if (m_ActivePanel.BasketImageContextMenuStrip != null) // Mono's DropDown takes no null
                panelImageActionsMenuItem.DropDown = m_ActivePanel.BasketImageContextMenuStrip;

            panelGeneralActionsMenuItem.Visible = panelGeneralActionsSeparator.Visible =
                m_ActivePanel.BasketGeneralContextMenuStrip != null;
            if (m_ActivePanel.BasketGeneralContextMenuStrip != null)
                panelGeneralActionsMenuItem.DropDown = m_ActivePanel.BasketGeneralContextMenuStrip;

            RaiseActivePanelChanged(this, new ApplicationPanelEventArgs(m_ActivePanel));
        }

        /// <summary>
        /// Any selection change in the panel host recomputes the active panel and its menus.
        /// </summary>
        private void OnSelectedPanelChanged(object sender, PanelsHost.HostedPanelEventArgs e)
        {
            UpdateActivePanel();
        }

        private void LaunchEditorPanel()
        {
            CreateEditorPanel(null);
        }

        /// <summary>
        /// Values other than the three panels handled here do nothing.
        /// </summary>
        private void ShowPanel(ApplicationPanels panel)
        {
            switch (panel)
            {
                case ApplicationPanels.Showroom:
                    PresentFoldersBrowser();
                    break;
                case ApplicationPanels.Editor:
                    PresentImageEditor();
                    break;
                case ApplicationPanels.Sharing:
                    PresentFlickrPanel();
                    break;
            }
        }

        /// <summary>
        /// Creates the showroom if needed, but switches to it and replaces the details text only
        /// when it is not already selected, so selecting it again keeps the current details.
        /// </summary>
        private void PresentFoldersBrowser()
        {
            if (m_ShowroomPanel == null)
                LaunchShowroomPanel();

            if (panelsHost.SelectedPanel != showroomHostedPanel)
            {
                panelsHost.SelectedPanel = showroomHostedPanel;

                UpdateExtraDetails(
                    TextCodec.DecodeBase64Unicode("UwBoAG8AdwByAG8AbwBtAA=="),
                    TextCodec.DecodeBase64Unicode("VgBpAGUAdwAgAGEAbgBkACAAbQBhAG4AYQBnAGUAIAB5AG8AdQByACAAcABoAG8AdABvAHMA"));
            }
        }

        private void PresentImageEditor()
        {
            if (m_EditorPanel == null)
                LaunchEditorPanel();

            if (panelsHost.SelectedPanel != editorHostedPanel)
            {
                panelsHost.SelectedPanel = editorHostedPanel;

                UpdateExtraDetails(
                    Resources.EmptyString,
                    TextCodec.DecodeBase64Unicode("RQBkAGkAdAAgAHkAbwB1AHIAIABwAGgAbwB0AG8AcwA="));
            }
        }

        /// <summary>
        /// Focuses the sharing panel before it becomes the selected panel; otherwise it follows the
        /// same pattern as the other two Present methods.
        /// </summary>
        private void PresentFlickrPanel()
        {
            if (m_FlickrPanel == null)
                LaunchFlickrPanel();

            if (panelsHost.SelectedPanel != sharingHostedPanel)
            {
                m_FlickrPanel.Focus();

                panelsHost.SelectedPanel = sharingHostedPanel;

                UpdateExtraDetails(
                    string.Empty,
                    TextCodec.DecodeBase64Unicode("UwBoAGEAcgBlACAAeQBvAHUAcgAgAHAAaABvAHQAbwBzAA=="));
            }
        }

        /// <summary>
        /// The three panel buttons switch panels through the Present methods, which create a panel
        /// the first time it is used.
        /// </summary>
        private void OnShowroomButtonClick(object sender, EventArgs e)
        {
            PresentFoldersBrowser();
        }

        private void OnEditorButtonClick(object sender, EventArgs e)
        {
            PresentImageEditor();
        }

        private void OnSharingButtonClick(object sender, EventArgs e)
        {
            PresentFlickrPanel();
        }

        private void OnPanelButtonEmptyHandler(object sender, EventArgs e) { }

        /// <summary>
        /// The first drag creates the switch command with SwitchToDragHoverPanel as its handler,
        /// and each enter records the target panel and then touches the command. Any sender other
        /// than the showroom or editor button counts as the sharing button. Only the editor button
        /// sets a Link effect, and the button text turns bold until the drag leaves or drops.
        /// </summary>
        private void OnPanelButtonDragEnter(object sender, DragEventArgs e)
        {
            if (m_PanelSwitchCommand == null)
                m_PanelSwitchCommand = new OnIdleCommand(400, new EventHandler(SwitchToDragHoverPanel));

            if (sender == showroomButton)
            {
                m_DragHoverPanel = ApplicationPanels.Showroom;
                m_PanelSwitchCommand.Touch();
            }
            else if (sender == editorButton)
            {
                m_DragHoverPanel = ApplicationPanels.Editor;
                m_PanelSwitchCommand.Touch();

                e.Effect = DragDropEffects.Link;
            }
            else
            {
                m_DragHoverPanel = ApplicationPanels.Sharing;
                m_PanelSwitchCommand.Touch();
            }

            IconButton button = sender as IconButton;
            button.Font = new Font(button.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Cancels the pending switch and changes the bold font back to regular, disposing the bold
        /// font set on drag enter.
        /// </summary>
        private void OnPanelButtonDragLeave(object sender, EventArgs e)
        {
            m_PanelSwitchCommand.Stop();

            IconButton button = sender as IconButton;
            Font bold = button.Font;
            button.Font = new Font(bold, FontStyle.Regular);
            bold.Dispose();
        }

        /// <summary>
        /// Data formats are tried in order: an image list, then dropped files, then a list of
        /// paths, and only the first item is opened. The editor is shown afterwards even when
        /// nothing usable was dropped.
        /// </summary>
        private void OnEditorButtonDragDrop(object sender, DragEventArgs e)
        {
            m_PanelSwitchCommand.Stop();

            IconButton button = sender as IconButton;
            Font bold = button.Font;
            button.Font = new Font(bold, FontStyle.Regular);
            bold.Dispose();

            if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
            {
                GraphicImagesList gimList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;

                if (gimList != null && gimList.Count > 0)
                    GetOrCreateEditor().SetImage(gimList[0].Tag as string);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);

                if (droppedFiles.Length > 0)
                    GetOrCreateEditor().SetImage(droppedFiles[0]);
            }
            else if (e.Data.GetDataPresent(typeof(List<string>)))
            {
                List<string> files = e.Data.GetData(typeof(List<string>)) as List<string>;

                if (files.Count > 0)
                    GetOrCreateEditor().SetImage(files[0]);
            }

            PresentImageEditor();
        }

        #endregion

        #region Basket Handling

        /// <summary>
        /// Accepts tree-node drags, path lists, image lists and directory nodes with a Link effect;
        /// any other data leaves Effect unchanged.
        /// </summary>
        private void OnBasketDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs)) ||
                e.Data.GetDataPresent(typeof(List<string>)))
            {
                e.Effect = DragDropEffects.Link;

                return;
            }

            if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
            {
                e.Effect = DragDropEffects.Link;

                return;
            }

            if (e.Data.GetDataPresent(typeof(DirectoryNode)))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Tries the same formats in priority order and uses only the first one present. Every path
        /// goes through AddImageToBasket, which skips missing files and paths already in the
        /// basket. The thumbnails are repositioned once, after all the adds.
        /// </summary>
        private void OnBasketDragDrop(object sender, DragEventArgs e)
        {
            //handle dropped data
            if (e.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs)))
            {
                GraphicTreeDragNodeEventArgs dataHolder = e.Data.GetData(typeof(GraphicTreeDragNodeEventArgs)) as
                    GraphicTreeDragNodeEventArgs;

                GraphicTreeNodeSelectionCollection nodes;
                nodes = dataHolder.Collection;

                // The foreach casts each selected node to FolderTreeNode, and each folder adds
                // only its top-level files that match its own patterns.
                foreach (FolderTreeNode node in nodes)
                {
                    DirectoryInfo info = new DirectoryInfo(node.LogicalNode.Path);
                    string path = info.FullName;

                    string[] filters = node.LogicalNode.Patterns;

                    List<string> fileNames = Dranefen.General.Files.ListFilesRaw(path, filters, SearchOption.TopDirectoryOnly);

                    foreach (string fn in fileNames)
                    {
                        AddImageToBasket(fn);
                    }
                }
            }
            else
                if (e.Data.GetDataPresent(typeof(List<string>)))
                {
                    List<string> files = e.Data.GetData(typeof(List<string>)) as List<string>;

                    foreach (string file in files)
                    {
                        AddImageToBasket(file);
                    }
                }
                else
                    if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
                    {
                        GraphicImagesList gimList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;

                        foreach (GraphicImage img in gimList)
                        {
                            // Only images whose Tag is an Album are expanded into that album's
                            // image paths; other dragged images are ignored.
                            if (img.Tag is Album)
                            {
                                Album album = img.Tag as Album;

                                foreach (string imgPath in album.Images)
                                {
                                    AddImageToBasket(imgPath);
                                }
                            }
                        }
                    }
                    else
                        if (e.Data.GetDataPresent(typeof(DirectoryNode)))
                        {
                            DirectoryNode directory = e.Data.GetData(typeof(DirectoryNode)) as DirectoryNode;

                            string path = directory.Info.FullName;

                            // A dropped directory is filtered by the configuration's supported
                            // image extensions, top level only.
                            List<FilenameBuilder> files =
                                Dranefen.General.Files.ListFiles(
                                    path,
                                    MainApplication.Configuration.
                                        GetSupportedImageFilesExtensions(
                                            TextCodec.DecodeBase64Unicode("KgAuAA=="), ""),
                                    SearchOption.TopDirectoryOnly
                                );

                            foreach (FilenameBuilder fn in files)
                            {
                                AddImageToBasket((string)fn);
                            }
                        }

            basketFlowPanel.RepositionImages();
        }

        #endregion

        /// <summary>
        /// Stores the text and touches the idle command; the header and text box change later, when
        /// ShowExtraDetails runs.
        /// </summary>
        public void UpdateExtraDetails(string title, string details)
        {
            m_LastStatusText = title;
            m_LastStatusDetails = details;
            m_ShowDetailsCommand.Touch();
        }

        /// <summary>
        /// Reads a file's size, pixel dimensions, resolution, physical size and pixel depth into
        /// the pending details, then touches the idle command. A missing file, or the same path as
        /// last time, skips the reading, and the touch shows the text already stored.
        /// </summary>
        public void UpdateExtraDetails( string filePath )
        {
            if ( filePath != m_LastStatusBarFilePath && File.Exists( filePath ) )
            {
                try
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo( filePath );

                        Bitmap image;
                        using ( FileStream stream = File.OpenRead( filePath ) )
                            image = Image.FromStream( stream, true, false ) as Bitmap;

                        StringBuilder details = new StringBuilder();

                        // Size is given in megabytes and kilobytes from the byte length, so
                        // 3,145,728 bytes gives 3 and 3072.
                        details
                            .AppendFormat
                            (
                                TextCodec.DecodeBase64Unicode("UwBpAHoAZQA6ACAAewAwADoAMAAuADAAMAB9AE0AQgAgACgAewAxAH0ASwBCACkA"),
                                fileInfo.Length / 1024f / 1024f,
                                fileInfo.Length / 1024f
                            )
                            .AppendLine();

                        details.AppendFormat
                        (
                            TextCodec.DecodeBase64Unicode("RABpAG0AZQBuAHMAaQBvAG4AcwA6ACAAewAwAH0AeAB7ADEAfQAgAHAAaQB4AGUAbABzACwAIAB7ADIAfQBEAFAASQA="),
                            image.Size.Width,
                            image.Size.Height,
                            image.VerticalResolution
                        ).AppendLine();

                        // Physical size is pixels divided by dots per inch, and inches times 2.54
                        // gives centimetres: 3000 pixels at 300 DPI is 10 inches, or 25.4 cm.
                        SizeF physicalSize = new SizeF
                        (
                            image.Size.Width / image.HorizontalResolution,
                            image.Size.Height / image.VerticalResolution
                        );

                        details.AppendFormat
                        (
                            TextCodec.DecodeBase64Unicode("UABoAHkAcwBpAGMAYQBsACAARABpAG0AZQBuAHMAaQBvAG4AcwA6ACAAewAwADoAMAAuADAAfQB4AHsAMQA6ADAALgAwAH0AIABpAG4AYwBoAGUAcwAsACAAewAyADoAMAAuADAAfQB4AHsAMwA6ADAALgAwAH0AIABjAG0A"),
                            physicalSize.Width,
                            physicalSize.Height,
                            physicalSize.Width * 2.54,
                            physicalSize.Height * 2.54
                        )
                        .AppendLine();

                        details.AppendFormat
                        (
                            "Pixel Depth: {0}bpp",
                            Dranefen.General.Imaging.GetPixelFormatString( image.PixelFormat )
                        );

                        // The bitmap is disposed as soon as its properties have been read.
                        image.Dispose();
                        image = null;

                        // The header joins the file name with its last write date and time.
                        m_LastStatusText =
                            string.Format( "{0} • {1} • {2}", fileInfo.Name,
                            fileInfo.LastWriteTime.ToShortDateString(),
                            fileInfo.LastWriteTime.ToShortTimeString() );

                        m_LastStatusDetails = details.ToString();
                    }
                    catch ( Exception err )
                    {
                        // The details of this file cannot be read: say so, rather than keep the last file's
                        m_LastStatusText = Path.GetFileName( filePath );
                        m_LastStatusDetails = err.Message;
                    }
                }
                finally
                {
                    // Stored in the finally block, so even a file that failed to read is not read
                    // again until a different path comes in.
                    m_LastStatusBarFilePath = filePath;
                }
            }

            m_ShowDetailsCommand.Touch();
        }

        /// <summary>
        /// Does nothing until both texts are set. The line count comes from splitting the details
        /// on the separator string: more than 4 pieces shows a vertical scroll bar, and 4 or fewer
        /// hides it.
        /// </summary>
        private void ShowExtraDetails()
        {
            if (m_LastStatusText == null || m_LastStatusDetails == null)
                return;

            detailsHeader.Text = m_LastStatusText;
            detailsTextBox.Text = m_LastStatusDetails;

            int numberLines = m_LastStatusDetails.Split(
                new string[] { TextCodec.DecodeBase64Unicode("DQAKAA==") },
                StringSplitOptions.None).Length;

            if (numberLines > 4)
            {
                detailsTextBox.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                detailsTextBox.ScrollBars = ScrollBars.None;
            }
        }

        /// <summary>
        /// Removes the last clicked image, if any image has been clicked.
        /// </summary>
        public void RemoveCurrentImageFromBasket()
        {
            if (m_CurrentBasketImage != null)
            {
                basketFlowPanel.Images.Remove(m_CurrentBasketImage);
            }
        }

        public void RemoveSelectionFromBasket()
        {
            if (basketFlowPanel.Selection.Count > 0)
            {
                basketFlowPanel.RemoveSelected();
            }
        }

        /// <summary>
        /// Returns false for a missing file or for a path already in m_BasketItems. Otherwise it
        /// counts the path as loaded, queues LoadBasketImage with the path and returns true before
        /// any loading is done.
        /// </summary>
        public bool AddImageToBasket(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            if (m_BasketItems.ContainsKey(path))
            {
                return false;
            }
            else
            {
                m_BasketLoadedImagesCount = m_BasketLoadedImagesCount + 1;

                m_ThreadPool.EnqueueThread(new QueuedThreadStart(LoadBasketImage),
                    new object[] { path });

                return true;
            }
        }

        /// <summary>
        /// Empties the flow panel; the cleared handler empties m_BasketItems, not this method.
        /// </summary>
        public void ClearBasket()
        {
            basketFlowPanel.Images.Clear();
        }

        /// <summary>
        /// Refreshes one basket thumbnail from ThumbnailsManager at the configured size; paths not
        /// in the basket are ignored.
        /// </summary>
        public void UpdateBasketFile(string basketItemPath)
        {
            if (m_BasketItems.ContainsKey(basketItemPath))
            {
                ThumbnailData td = ThumbnailsManager.GetThumbnail(basketItemPath,
                    MainApplication.Configuration.ThumbnailsSize);

                m_BasketItems[basketItemPath].UpdateImage
                    (td.ThumbnailPath);
            }
        }

        public void RepositionBasketImages()
        {
            basketFlowPanel.RepositionImages();
        }

        /// <summary>
        /// Returns the paths in the basket's display order; a Tag that is not a string gives a null
        /// entry.
        /// </summary>
        public string[] GetFilenamesFromBasket()
        {
            GraphicImagesList gimList;
            gimList = basketFlowPanel.Images;

            string[] fileNames = new string[gimList.Count];

            int index = 0;

            foreach (GraphicImage gim in gimList)
                fileNames[index++] = gim.Tag as string;

            return fileNames;
        }

        /// <summary>
        /// Does the same conversion for the selected images only; an empty selection gives an empty
        /// array.
        /// </summary>
        public string[] GetSelectedFilenamesFromBasket()
        {
            GraphicImagesList gimSelectedImages;
            gimSelectedImages = basketFlowPanel.Selection;

            string[] selectedFileNames = new string[gimSelectedImages.Count];

            int index = 0;

            foreach (GraphicImage gim in gimSelectedImages)
                selectedFileNames[index++] = gim.Tag as string;

            return selectedFileNames;
        }

        /// <summary>
        /// Shows the preferences modally and disposes the dialog once it closes.
        /// </summary>
        public void LaunchPreferencesPanel()
        {
            ApplicationPreferences dlg = new ApplicationPreferences();

            dlg.ShowDialog(this);
            dlg.Dispose();
            dlg = null;
        }

        #region Overrides for alt + up/down-key

        /// <summary>
        /// Claims every key as an input key, so keys such as the arrows and Tab reach OnKeyDown
        /// instead of being used for dialog navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        /// <summary>
        /// Each panel that exists and is visible previews the key before the form's own handling,
        /// always in the order showroom, sharing, editor; OnKeyUp does the same.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            PreviewKeyDownInPanel(m_ShowroomPanel, e);
            PreviewKeyDownInPanel(m_FlickrPanel, e);
            PreviewKeyDownInPanel(m_EditorPanel, e);

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            PreviewKeyUpInPanel(m_ShowroomPanel, e);
            PreviewKeyUpInPanel(m_FlickrPanel, e);
            PreviewKeyUpInPanel(m_EditorPanel, e);

            base.OnKeyUp(e);
        }

        private void PreviewKeyDownInPanel(BaseApplicationPanel panel, KeyEventArgs e)
        {
            if (panel == null)
                return;

            if (panel.Visible)
                panel.OnKeyDownPreview(e);
        }

        private void PreviewKeyUpInPanel(BaseApplicationPanel panel, KeyEventArgs e)
        {
            if (panel == null)
                return;

            if (panel.Visible)
                panel.OnKeyUpPreview(e);
        }

        #endregion

        #region Bag Event Handlers

        /// <summary>
        /// Only upload events are handled: the editor gets the upload's source path, title and
        /// photo ID and becomes the selected panel. Other event types are ignored.
        /// </summary>
        private void OnEditFlickrPhotoRequested( object sender, BitmapEventArgs e )
        {
            if ( e is UploadEventArgs )
            {
                UploadEventArgs upload = ( e as UploadEventArgs );

                GetOrCreateEditor().SetImage
                (
                    upload.SourcePath,
                    upload.Title,
                    upload.FlickrPhotoID
                );

                panelsHost.SelectedPanel = editorHostedPanel;
            }
        }

        /// <summary>
        /// Opens the requested file in the editor and switches to it directly, without the details
        /// update that PresentImageEditor makes.
        /// </summary>
        private void OnEditImageRequested( object sender, BitmapEventArgs e )
        {
            GetOrCreateEditor().SetImage( e.SourcePath );

            panelsHost.SelectedPanel = editorHostedPanel;
        }

        /// <summary>
        /// The basket is updated first: a deleted file's image is removed, a changed file gets a
        /// fresh thumbnail, and other event types leave the basket alone. The event is then
        /// forwarded to every created panel except the one that reported it, so no panel receives
        /// its own event back.
        /// </summary>
        private void OnHostReportsFileEvent( object sender, FileEventArgs e )
        {
            BaseApplicationPanel host = sender as BaseApplicationPanel;

            switch (e.FileEventType)
            {
                case FileEventType.Deleted:

                    if (m_BasketItems.ContainsKey(e.ImagePath))
                        basketFlowPanel.Images.Remove(m_BasketItems[e.ImagePath]);

                    break;
                case FileEventType.Changed:

                    if (m_BasketItems.ContainsKey(e.ImagePath))
                    {
                        ThumbnailData td = ThumbnailsManager.GetThumbnail(e.ImagePath,
                            MainApplication.Configuration.ThumbnailsSize);

                        m_BasketItems[e.ImagePath].UpdateImage(td.ThumbnailPath);
                    }

                    break;
            }

            if ( m_ShowroomPanel != null && m_ShowroomPanel != host )
                m_ShowroomPanel.OnHostReportsFileEvent( host, e );

            if ( m_EditorPanel != null && m_EditorPanel != host )
                m_EditorPanel.OnHostReportsFileEvent( host, e );

            if ( m_FlickrPanel != null && m_FlickrPanel != host )
                m_FlickrPanel.OnHostReportsFileEvent( host, e );
        }

        #endregion
    }
}
