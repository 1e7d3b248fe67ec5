/*
 * These tests drive the main window on the live message loop. Reset writes a known global
 * configuration, and Show, Open or Start build the window. The tests then act through the Ui
 * helpers: Call invokes protected handlers, Field reads private fields, Find locates controls and
 * Click presses buttons. Dialogs runs an action while a timer finds each modal form that opens,
 * records its type name and answers or closes it, so the modal loops the action starts can return.
 * The configuration objects are static and shared by every test, so each test resets them before
 * it builds its window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dranefen.Editor;
using Dranefen.Flickr;
using Dranefen.FlickrServices;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.GUI.ImageFoldersTreeView;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;
using Dranefen.Thumbnails;
using ImageBasket;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    /// <summary>The main program's jobs, driven through its main window (Visions.exe's MainForm) on the display.</summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>Closes what a failed test left open, and takes out a quit message it left (see Close).</summary>
        public void Dispose()
        {
            // Only forms owned by this thread are disposed. The query is copied with ToArray
            // because disposing a form removes it from OpenForms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
                form.Dispose();
            // Pending messages, including those from the disposals, are handled here, before the
            // next test starts its own loops.
            Application.DoEvents();
        }

        [Fact]
        public void StartShowsWizardOnceTipsUnlessOffShowroomAndASecondStartRestoresBasketAndWindow()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue);
                // With FirstTime on and tips allowed, both start-up dialogs appear. Reset saves
                // these values before the window's constructor reads them.
                Reset(conf => { conf.FirstTime = true; conf.DontShowTipsOnStartup = false; });
                MainForm form = null;
                // The tips are turned off in the tips window.
                List<string> shown = Dialogs(() => form = Show(true), box => Check(box, "showTips", false));
                // The wizard comes before the tips window.
                Assert.Equal(new[] { "FirstTimeWizard", "TipsForm" }, shown);
                // Passing true to Show makes the window keep a Splash in m_Splash.
                Assert.NotNull(Field<Splash>(form, "m_Splash"));
                // The showroom is the panel a fresh start opens on.
                Assert.IsType<ShowroomPanel>(form.ActivePanel);
                Close(form);

                // Exit stops before it saves the basket, the window and the global configuration (see the exit test): they are saved as exit would.
                General.GlobalConfiguration conf = MainApplication.Configuration;
                conf.BasketState = new[] { a };
                conf.MainFormWindowLocationX = 40;
                conf.MainFormWindowLocationY = 30;
                conf.MainFormWindowWidth = 900;
                conf.MainFormWindowHeight = 700;
                // The bounds stored here are 40, 30, 900 and 700, which the second start reads
                // back as the Rectangle checked below.
                conf.SaveConfiguration();
                // Open asserts that no dialog opens, so the second start shows neither the wizard
                // nor the tips window, although FirstTime was set before the first start.
                form = Open();
                // The basket loads its images in the background, so the test pumps messages until
                // the count is reached.
                Pump(() => form.BasketImagesCount == 1);
                Assert.Equal(new Rectangle(40, 30, 900, 700), form.Bounds);
                Assert.Equal(new[] { a }, form.GetFilenamesFromBasket());
                Close(form);
            }
        }

        [Fact]
        public void PanelButtonsAndDragHoverSwitchPanelsAndTheBasketMenus()
        {
            MainForm form = Start();
            // This menu item is available only when the active panel has a basket image context
            // menu, as the loop asserts for every panel.
            ToolStripMenuItem imageActions = Field<ToolStripMenuItem>(form, "panelImageActionsMenuItem");
            // The showroom comes last, so the loop ends on the panel a start opens with.
            foreach (string button in new[] { "editorButton", "sharingButton", "showroomButton" })
            {
                Click(form, button);
                Assert.True(((IconButton)Find(form, button)).Pushed);
                // ActivePanel is the first control of the page that the panels host has selected.
                Assert.Same(Field<PanelsHost>(form, "panelsHost").SelectedPanel.Controls[0], form.ActivePanel);
                Assert.Equal(form.ActivePanel.BasketImageContextMenuStrip != null, imageActions.Available);
            }
            Assert.IsType<ShowroomPanel>(form.ActivePanel);

            // A drag held over the Editor button switches to the editor.
            Call(Find(form, "editorButton"), "OnDragEnter", new DragEventArgs(new DataObject("text"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
            // The switch comes after the drag has been held for a while, so the test pumps until
            // the editor is active.
            Pump(() => form.ActivePanel is EditorPanel);
            Close(form);
        }

        [Fact]
        public void BasketTakesFilesTreeSelectionsFoldersAndAlbumsRemovesClearsCancelsScalesAndShowsDetails()
        {
            using (TempFolder folder = new TempFolder())
            {
                Directory.CreateDirectory(folder.File("tree"));
                Directory.CreateDirectory(folder.File("dir"));
                // Each image sits in its own place, so each drop below supplies it through a
                // different kind of data.
                string file = folder.Image("file.jpg", 64, 48, Color.Blue), tree = folder.Image("tree/t.jpg", 40, 40, Color.Red);
                string dir = folder.Image("dir/d.png", 40, 40, Color.Lime, System.Drawing.Imaging.ImageFormat.Png), album = folder.Image("album.jpg", 40, 40, Color.Gray);
                MainForm form = Start();
                ImagesFlowPanel basket = (ImagesFlowPanel)Find(form, "basketFlowPanel");

                FolderTreeView folders = new FolderTreeView();
                folders.AddRoot(folder.File("tree"), new[] { "*.jpg" }, 5, false);
                ((FolderTreeNode)folders.Nodes[0]).Select(false);
                // An album reaches the basket through its GraphicImage's Tag, which carries the
                // album's image list.
                GraphicImagesList albums = new GraphicImagesList { new GraphicImage { Tag = new Album { Images = { album } } } };
                // The drops are a file list, a tree-drag event over the selected folder, a
                // directory node and an album list, in that order; the basket keeps drop order, as
                // the next asserts show.
                foreach (object data in new object[] { new List<string> { file }, new GraphicTreeDragNodeEventArgs(folders.Nodes[0], folders.Selection, null),
                    new DirectoryNode(new DirectoryInfo(folder.File("dir"))), albums })
                    Call(basket, "OnDragDrop", new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));
                // Loading runs off the window's thread, so the test waits for all four images.
                Pump(() => form.BasketImagesCount == 4);
                Assert.Equal(new[] { file, tree, dir, album }, form.GetFilenamesFromBasket());
                Assert.Equal("Basket: 4 images", Find(form, "captionLabel").Text);

                // Hovering an image shows its details.
                Call(basket, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
                // The point (10, 10) falls on the first image, file.jpg, and its header fills in
                // after the hover has been handled.
                Pump(() => Find(form, "detailsHeader").Text.StartsWith("file.jpg"));
                // The blue JPEG is written with 24 bits per pixel.
                Assert.Contains("Pixel Depth: 24bpp", Find(form, "detailsTextBox").Text);

                // Index 1 is the tree image, so Delete removes it and keeps the order of the rest.
                basket.Selection.Add(basket.Images[1]);
                Call(basket, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { file, dir, album }, form.GetFilenamesFromBasket());
                // A right press on empty space keeps the selection for the general menu's Remove selection.
                basket.Selection.Add(basket.Images[0]);
                basket.Selection.Add(basket.Images[1]);
                // The press at (1, 1) falls outside every image.
                Call(basket, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
                Field<ToolStripMenuItem>(form, "removeSelectionMenuItem").PerformClick();
                // The two selected images, file and dir, are removed, which leaves only the album.
                Assert.Equal(new[] { album }, form.GetFilenamesFromBasket());

                ((TrackBarBase)Find(form, "basketSizeTrackBar")).Value = 0;
                // Track bar value 0 gives a scale factor of 0.46.
                Assert.Equal(0.46f, basket.ScaleFactor);

                Field<ToolStripMenuItem>(form, "clearBasketMenuItem").PerformClick(); // clear basket
                Assert.Equal(0, form.BasketImagesCount);

                // Cancelling stops the loading (the image on the worker may still come in).
                Call(basket, "OnDragDrop", new DragEventArgs(new DataObject(new List<string> { file, tree, dir, album }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Link));
                // The four files are still loading when the cancel is clicked.
                Field<ToolStripMenuItem>(form, "cancelLoadingMenuItem").PerformClick();
                Pump(() => !Find(form, "progressBar").Visible);
                // The wait lets an image already on the worker finish, and DoEvents delivers it,
                // so the count ends at 0 or 1.
                Thread.Sleep(500);
                Application.DoEvents();
                Assert.InRange(form.BasketImagesCount, 0, 1);
                Close(form);
            }
        }

        [Fact]
        public void BasketMenuViewsEditsSharesPrintsAndItsSlideshowStopsAtAHiddenKey()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Red);
                Reset(conf => conf.BasketState = new[] { a, b });
                MainForm form = Open();
                Pump(() => form.BasketImagesCount == 2);
                ImagesFlowPanel basket = (ImagesFlowPanel)Find(form, "basketFlowPanel");
                // The left click selects the first image, a.jpg, and the next line adds b.jpg, so
                // two images are selected.
                Call(basket, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                basket.Selection.Add(basket.Images[1]);

                int photos = 0;
                // The answer records the row count of the upload dialog's photo list. It then
                // returns photos < 0, which is false because a count is never negative, so the
                // helper closes every dialog.
                Func<string, List<string>> menu = item => Dialogs(() => Field<ToolStripMenuItem>(form, item).PerformClick(), box =>
                    (photos = box is UploadPhotosDialog ? ((ListView)Find(box, "lvPhotos")).Items.Count : photos) < 0);
                Assert.Equal(new[] { "ImageViewerForm" }, menu("viewMenuItem"));
                // Edit opens no dialog. It switches to the editor, which shows the first selected
                // image.
                Assert.Empty(menu("editMenuItem"));
                Assert.IsType<EditorPanel>(form.ActivePanel);
                Assert.Equal("a.jpg", Find(form.ActivePanel, "titleHeader").Text);
                Assert.Equal(new[] { "UploadPhotosDialog" }, menu("shareMenuItem"));
                // The upload dialog listed both selected images.
                Assert.Equal(2, photos);
                // A print preview opens only when a printer is installed; otherwise a message box
                // appears.
                Assert.Equal(PrinterSettings.InstalledPrinters.Count > 0 ? "PrintPreviewDialog" : "MessageBoxForm", menu("printMenuItem").Single());
                // The slideshow's engine type is a setting under a hidden key: reading it fails.
                ArgumentException error = Assert.Throws<ArgumentException>(() => menu("slideshowMenuItem"));
                Assert.Contains("ShowroomConfiguration.get_SlideshowEngineType", error.StackTrace);
                Close(form);
            }
        }

        [Fact]
        public void OptionsAndHelpMenusOpenTheirDialogsAndMailLinksShowNothing()
        {
            MainForm form = Start();
            // The menu item is matched by its exact text. The result is the one dialog it opened,
            // or null if it opened none.
            Func<ContextMenuStrip, string, string> open = (menu, text) =>
                Dialogs(() => menu.Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick()).SingleOrDefault();
            ContextMenuStrip options = Field<ContextMenuStrip>(form, "optionsContextMenu"), help = Field<ContextMenuStrip>(form, "helpContextMenu");
            Assert.Equal("ApplicationPreferences", open(options, "Preferences..."));
            Assert.Equal("FirstTimeWizard", open(options, "First-time wizard..."));
            Assert.Equal("UpdateWizard", open(options, "Check for updates..."));
            Assert.Equal("MessageBoxForm", open(help, "Help"));
            Assert.Equal("TipsForm", open(help, "Tips..."));
            // The two mail items open no window in this process.
            Assert.Null(open(help, "Contact support"));
            Assert.Null(open(help, "Tell a friend"));
            Assert.Equal("About", open(help, "About..."));
            Close(form);
        }

        [Fact]
        public void PeriodicUpdateCheckRunsOncePerWaitWhenOnAndShowsItsFailureOnTheWindowsThread()
        {
            General.GlobalConfiguration conf = MainApplication.Configuration;
            DateTime longAgo = DateTime.Now.AddDays(-30), started = DateTime.Now;
            bool onWindowThread = false;
            // Each run resets the check flag and the time of the last check, starts the window and
            // records the dialogs it opens. The answer notes whether the dialog's thread is the
            // window's thread, and the trailing && false makes it return false, so the helper
            // closes the dialog.
            Func<bool, DateTime, List<string>> run = (on, lastCheck) =>
            {
                Reset(c => { c.CheckForUpdates = on; c.LastUpdateCheck = lastCheck; });
                MainForm form = null;
                List<string> shown = Dialogs(() => form = Show(), box => (onWindowThread = !box.InvokeRequired) && false);
                Close(form);
                return shown;
            };

            // When checking is off, no dialog appears and the time of the last check is left
            // alone, even after thirty days.
            Assert.Empty(run(false, longAgo));
            Assert.Equal(longAgo, conf.LastUpdateCheck);
            // The update server's address is a hidden string: the check fails, and says so.
            Assert.Equal(new[] { "MessageBoxForm" }, run(true, longAgo));
            Assert.True(onWindowThread);
            // A check that runs stamps LastUpdateCheck with a time between the test's start and
            // now.
            Assert.InRange(conf.LastUpdateCheck, started, DateTime.Now);
            DateTime checkedAt = conf.LastUpdateCheck;
            // A check just done means the wait has not yet passed, so nothing runs and the stamp
            // stays the same.
            Assert.Empty(run(true, checkedAt));
            Assert.Equal(checkedAt, conf.LastUpdateCheck);
        }

        [Fact]
        public void ExitAsksWithDontAskAgainThenStopsAtTheShowroomConfigurationsHiddenKeys()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue);
                // ApproveExitApplication on makes closing ask first.
                Reset(conf => { conf.ApproveExitApplication = true; conf.BasketState = new[] { a }; });
                MainForm form = Open();
                Pump(() => form.BasketImagesCount == 1);
                Click(form, "sharingButton");
                Click(form, "editorButton");
                // Every configuration file in this folder and the thumbnails database are deleted,
                // so any file found after exit was written by that exit.
                string configurations = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dranefen", "Configuration");
                string thumbnails = ThumbnailsManager.ThumbnailsFolder + ThumbnailsManager.DBFileName;
                foreach (string file in Directory.GetFiles(configurations).Concat(new[] { thumbnails }))
                    File.Delete(file);

                // No keeps the program open.
                Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(form.Close, box => { Click(box, "buttonNo"); return true; }));
                Assert.True(form.Visible);
                // Yes with the for-all box checked closes the window and turns the question off,
                // as the next asserts show.
                Dialogs(form.Close, box => { Check(box, "checkBoxForAll", true); Click(box, "buttonYes"); return true; });
                Assert.True(form.IsDisposed);
                Assert.False(MainApplication.Configuration.ApproveExitApplication);
                // The showroom configuration is written, then its ConfigurationSaved handler reads settings under the shared hidden key and throws:
                // the editor, Flickr, thumbnails, basket and global saves after it never run.
                string showroom = (string)typeof(General.Configuration).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ShowroomPanel.Configuration);
                // The showroom file is the only configuration file that exists after exit.
                Assert.Equal(new[] { showroom }, Directory.GetFiles(configurations, "*.config"));
                Assert.False(File.Exists(thumbnails));
                ArgumentException error = Assert.Throws<ArgumentException>(() => ShowroomPanel.Configuration.SaveConfiguration());
                Assert.Contains("ShowroomEnviroment.showroom_AppSettingChanged", error.StackTrace);
            }
        }

        [Fact]
        public void ExitCancelledAtTheEditorsUnsavedChangesKeepsTheProgramWatchingItsSettings()
        {
            using (TempFolder folder = new TempFolder())
            {
                Reset(conf => conf.BasketState = new[] { folder.Image("a.jpg", 64, 48, Color.Blue) });
                MainForm form = Open();
                Pump(() => form.BasketImagesCount == 1);
                // The click selects the single basket image for the Edit menu item.
                Call(Find(form, "basketFlowPanel"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Field<ToolStripMenuItem>(form, "editMenuItem").PerformClick();
                // Setting the editor's private changed flag makes exit ask about unsaved changes.
                typeof(EditorPanel).GetField("changed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form.ActivePanel, true);

                // Cancel stops the whole exit, so the window stays visible.
                Assert.Equal(new[] { "MessageBoxForm" }, Dialogs(form.Close, box => { Click(box, "buttonCancel"); return true; }));
                Assert.True(form.Visible);
                // Another program (the viewer) changes the settings: the main window takes them in.
                General.GlobalConfiguration other = new General.GlobalConfiguration();
                // Adding 1 guarantees the value differs from the loaded one, so a match can only
                // come from a reload.
                other.BasketImagesSize = MainApplication.Configuration.BasketImagesSize + 1;
                System.Diagnostics.Stopwatch wait = System.Diagnostics.Stopwatch.StartNew();
                Pump(() =>
                {
                    // Saved again each second: a reload may have read the file while it was being written.
                    if (wait.ElapsedMilliseconds > 1000)
                    {
                        other.SaveConfiguration();
                        wait.Restart();
                    }
                    return MainApplication.Configuration.BasketImagesSize == other.BasketImagesSize;
                });
                // Answering No discards the unsaved changes, and the exit goes on to dispose the
                // window.
                Dialogs(form.Close, box => { Click(box, "buttonYesNoCancelNo"); return true; });
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void APhotoOfTheSharingPanelOpensInTheEditorWhateverItsTitleAndItsSaveReplacesItForAProAccountOnly()
        {
            using (TempFolder folder = new TempFolder())
            using (QuickShareTests.StandIn flickr = new QuickShareTests.StandIn(folder.File("service")))
            {
                // The panel lists the photos with a location: an EXIF block with GPS latitude and longitude (tags 2 and 4).
                byte[] jpeg = File.ReadAllBytes(folder.Image("a.jpg", 64, 48, Color.Blue)), exif = { 0xFF, 0xE1, 0, 88, 69, 120, 105, 102, 0, 0, 73, 73, 42, 0, 8, 0, 0, 0,
                    1, 0, 0x25, 0x88, 4, 0, 1, 0, 0, 0, 26, 0, 0, 0, 0, 0, 0, 0, 2, 0, 2, 0, 5, 0, 3, 0, 0, 0, 56, 0, 0, 0, 4, 0, 5, 0, 3, 0, 0, 0, 56, 0, 0, 0, 0, 0, 0, 0 };
                string photo = folder.File("geo.jpg");
                // The EXIF block is inserted after the JPEG's first two bytes, followed by 24
                // filler bytes and then the rest of the original file.
                File.WriteAllBytes(photo, jpeg.Take(2).Concat(exif).Concat(Enumerable.Repeat((byte)1, 24)).Concat(jpeg.Skip(2)).ToArray());
                MainForm form = Start();
                Click(form, "sharingButton");
                Control sharing = form.ActivePanel;
                // One user's photo gets an empty title and the other's a title with a slash; the
                // editor header must show each title unchanged.
                foreach (string user in new[] { "ann", "pro" })
                {
                    string title = user == "ann" ? "" : "a/b";
                    // The token comes from the service directly, and the upload through it creates
                    // the photo that the panel lists once the user signs in.
                    Auth auth = new FlickrConnector(FlickrPanel.Configuration.ServiceAddress, "", "", null, null).Auth_GetToken(user);
                    string id = new FlickrConnector(FlickrPanel.Configuration.ServiceAddress, "", "", auth.Token, null).Photos_Upload(photo, title, null);
                    Find(sharing, "txtUserName").Text = user;
                    Click(sharing, "btnSignIn");
                    ListView photos = (ListView)Find(sharing, "lvPhotos");
                    photos.Items[0].Selected = true;
                    // Activating the listed photo downloads it and opens it in the editor without
                    // any dialog.
                    Assert.Empty(Dialogs(() => Call(photos, "OnItemActivate", EventArgs.Empty)));
                    Assert.Equal(title, Find(form.ActivePanel, "titleHeader").Text);
                    Assert.Equal(new Size(64, 48), ((Dranefen.GUI.PictureBox)Find(form.ActivePanel, "imageBox")).Image.Size);
                    EditorPanel editor = (EditorPanel)form.ActivePanel;
                    // Waves (the only plug-in) as it is set, then save: the upload dialog sends the file as the photo's replacement.
                    Dialogs(() => Call(Find(editor, "filtersPanel").Controls[0], "OnClick", EventArgs.Empty), box => { Click(box, "okButton"); return true; });
                    // The filter is applied after its dialog closes, so the test pumps until the
                    // editor's changed flag is set.
                    Pump(() => Field<bool>(editor, "changed"));
                    string row = null;
                    // Column 3 of the first row holds the upload status. While it is empty, the
                    // answer picks the last account and presses Upload. It returns true, leaving
                    // the dialog open, only once Upload is disabled; otherwise the helper closes
                    // the dialog.
                    Dialogs(() => Click(editor, "saveButton"), box =>
                    {
                        if ((row = ((ListView)Find(box, "lvPhotos")).Items[0].SubItems[3].Text) == "")
                        {
                            ((ComboBox)Find(box, "cmbAccounts")).SelectedIndex = FlickrPanel.Configuration.Users.Count - 1;
                            Click(box, "btnUpload");
                        }
                        return !Find(box, "btnUpload").Enabled;
                    });
                    // A photo opened from the panel is downloaded into a temporary folder named
                    // after its id.
                    string download = Path.Combine(Path.GetTempPath(), "Flickr " + id);
                    // Only the pro account can replace a photo; the other account's row shows the
                    // message of NotAProAccountException.
                    Assert.Equal(user == "pro" ? "Uploaded, ID " + id : "Failed: " + new NotAProAccountException().Message, row);
                    // For pro, the service now holds the edited download. For the other user, it
                    // still holds the photo as first uploaded.
                    Assert.Equal(File.ReadAllBytes(user == "pro" ? Path.Combine(download, id + ".jpg") : photo), File.ReadAllBytes(Path.Combine(flickr.Folder, id + ".jpg")));
                    // The download folder holds exactly one file, named after the id.
                    Assert.Equal(new[] { id + ".jpg" }, Directory.GetFiles(download).Select(Path.GetFileName));
                    // The folder is deleted so the next user's download starts empty, then the
                    // sharing panel is shown again for that user.
                    Directory.Delete(download, true);
                    Click(form, "sharingButton");
                }
                Close(form);
            }
        }

        #region Helpers

        /// <summary>Sets a quiet start (no wizard, tips, update check, exit question or Flickr account, an empty basket), then the test's changes.</summary>
        static void Reset(Action<General.GlobalConfiguration> change = null)
        {
            // Clearing the Flickr users leaves no account signed in at start.
            FlickrPanel.Configuration.Users.Clear();
            General.GlobalConfiguration conf = MainApplication.Configuration;
            // The chained assignment turns off all three settings at once.
            conf.FirstTime = conf.CheckForUpdates = conf.ApproveExitApplication = false;
            conf.DontShowTipsOnStartup = true;
            conf.BasketState = new string[0];
            conf.MainFormWindowState = FormWindowState.Normal;
            if (change != null)
                change(conf);
            conf.SaveConfiguration(); // a reload by a watcher finds the same
        }

        static MainForm Show(bool splash = false)
        {
            MainForm form = new MainForm(splash);
            form.Show();
            // ActivePanel is set once start-up has finished, so pumping until it appears waits for
            // the window to be usable.
            Pump(() => form.ActivePanel != null);
            return form;
        }

        /// <summary>Shows the main window; no dialog may open meanwhile.</summary>
        static MainForm Open()
        {
            MainForm form = null;
            Assert.Empty(Dialogs(() => form = Show()));
            return form;
        }

        static MainForm Start()
        {
            Reset();
            return Open();
        }

        /// <summary>Runs the action while a timer hands each dialog that opens to answer, which closes it or returns false to have it closed; gives the dialogs' type names.</summary>
        static List<string> Dialogs(Action action, Func<Form, bool> answer = null)
        {
            List<string> shown = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                // The timer polls every 300 ms. Its ticks also run inside the modal loops that the
                // action starts, which is how those loops get closed.
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    // Only modal, visible forms are handled, so the main window is never closed
                    // here. The list is copied because closing a form changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        shown.Add(box.GetType().Name);
                        if (answer == null || !answer(box))
                            box.Close();
                    }
                };
                timer.Start();
                // If a dialog is never closed, the action does not return.
                action();
                // The extra 600 ms leaves two ticks for dialogs that open just after the action
                // returns.
                Pump(600);
            }
            return shown;
        }

        /// <summary>Closes the main window. Its exit throws at the showroom configuration's hidden keys; Mono prints the exception and calls
        /// Application.Exit, which closes the window and queues a quit message that would end the next modal loop at once: a pump takes it out.</summary>
        static void Close(MainForm form)
        {
            form.Close();
            // DoEvents handles the messages the close leaves behind before the next step runs.
            Application.DoEvents();
        }

        #endregion
    }
}
