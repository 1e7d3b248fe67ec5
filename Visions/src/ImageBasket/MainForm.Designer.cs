using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;

namespace ImageBasket
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainSimplePanel = new SimplePanel();
            this.mainBackgroundPanel = new BackgroundPanel();
            this.showroomButton = new IconButton();
            this.editorButton = new IconButton();
            this.sharingButton = new IconButton();
            this.additionalButton = new IconButton();
            this.optionsButton = new IconButton();
            this.helpButton = new IconButton();
            this.menuButton = new IconButton();
            this.logoPanel = new BackgroundPanel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.panelsHost = new PanelsHost();
            this.additionalHostedPanel = new HostedPanel();
            this.showroomHostedPanel = new HostedPanel();
            this.editorHostedPanel = new HostedPanel();
            this.sharingHostedPanel = new HostedPanel();
            this.sideSimplePanel = new SimplePanel();
            this.basketPanel = new System.Windows.Forms.Panel();
            this.basketFlowPanel = new ImagesFlowPanel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.basketSizeTrackBar = new VerticalTrackBar();
            this.progressBar = new Dranefen.GUI.ProgressBar();
            this.secondaryPanelsHost = new PanelsHost();
            this.secondaryHostedPanel1 = new HostedPanel();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.detailsTextBox = new System.Windows.Forms.TextBox();
            this.detailsHeader = new Header();
            this.secondaryHostedPanel2 = new HostedPanel();
            this.toolTip = new Dranefen.GUI.Components.ToolTip();
            this.optionsContextMenu = new ContextMenuStrip(this.components);
            this.preferencesMenuItem = new ToolStripMenuItem();
            this.checkForUpdatesMenuItem = new ToolStripMenuItem();
            this.helpContextMenu = new ContextMenuStrip(this.components);
            this.helpMenuItem = new ToolStripMenuItem();
            this.tellAFriendMenuItem = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.basketImageContextMenu = new ContextMenuStrip(this.components);
            this.viewMenuItem = new ToolStripMenuItem();
            this.editMenuItem = new ToolStripMenuItem();
            this.shareMenuItem = new ToolStripMenuItem();
            this.printMenuItem = new ToolStripMenuItem();
            this.slideshowMenuItem = new ToolStripMenuItem();
            this.panelImageActionsSeparator = new ToolStripSeparator();
            this.panelImageActionsMenuItem = new ToolStripMenuItem();
            this.removeFromBasketSeparator = new ToolStripSeparator();
            this.removeFromBasketMenuItem = new ToolStripMenuItem();
            this.basketGeneralContextMenu = new ContextMenuStrip(this.components);
            this.slideshowAllMenuItem = new ToolStripMenuItem();
            this.panelGeneralActionsSeparator = new ToolStripSeparator();
            this.panelGeneralActionsMenuItem = new ToolStripMenuItem();
            this.removeSelectionSeparator = new ToolStripSeparator();
            this.removeSelectionMenuItem = new ToolStripMenuItem();
            this.clearBasketMenuItem = new ToolStripMenuItem();
            this.removeAllImagesMenuItem = new ToolStripMenuItem();
            this.cancelLoadingMenuItem = new ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.mainSimplePanel);
            // 
            // mainSimplePanel: the panels over the basket and the details, under the buttons
            // 
            this.mainSimplePanel.Controls.Add(this.contentPanel);
            this.mainSimplePanel.Controls.Add(this.sideSimplePanel);
            this.mainSimplePanel.Controls.Add(this.mainBackgroundPanel);
            this.mainSimplePanel.Dock = DockStyle.Fill;
            this.mainSimplePanel.Name = "mainSimplePanel";
            // 
            // mainBackgroundPanel
            // 
            this.mainBackgroundPanel.Controls.Add(this.logoPanel);
            this.mainBackgroundPanel.Controls.Add(this.showroomButton);
            this.mainBackgroundPanel.Controls.Add(this.editorButton);
            this.mainBackgroundPanel.Controls.Add(this.sharingButton);
            this.mainBackgroundPanel.Controls.Add(this.additionalButton);
            this.mainBackgroundPanel.Controls.Add(this.optionsButton);
            this.mainBackgroundPanel.Controls.Add(this.helpButton);
            this.mainBackgroundPanel.Controls.Add(this.menuButton);
            this.mainBackgroundPanel.Dock = DockStyle.Top;
            this.mainBackgroundPanel.Name = "mainBackgroundPanel";
            this.mainBackgroundPanel.Size = new Size(1000, 56);
            // 
            // showroomButton
            // 
            this.showroomButton.AllowDrop = true;
            this.showroomButton.ButtonsGroupMember = true;
            this.showroomButton.EnablePushState = true;
            this.showroomButton.Location = new Point(8, 8);
            this.showroomButton.Name = "showroomButton";
            this.showroomButton.Size = new Size(100, 40);
            this.showroomButton.Text = "Showroom";
            this.showroomButton.Click += new System.EventHandler(this.OnShowroomButtonClick);
            this.showroomButton.DragEnter += new DragEventHandler(this.OnPanelButtonDragEnter);
            this.showroomButton.DragLeave += new System.EventHandler(this.OnPanelButtonDragLeave);
            // 
            // editorButton
            // 
            this.editorButton.AllowDrop = true;
            this.editorButton.ButtonsGroupMember = true;
            this.editorButton.EnablePushState = true;
            this.editorButton.Location = new Point(112, 8);
            this.editorButton.Name = "editorButton";
            this.editorButton.Size = new Size(100, 40);
            this.editorButton.Text = "Editor";
            this.editorButton.Click += new System.EventHandler(this.OnEditorButtonClick);
            this.editorButton.DragEnter += new DragEventHandler(this.OnPanelButtonDragEnter);
            this.editorButton.DragLeave += new System.EventHandler(this.OnPanelButtonDragLeave);
            this.editorButton.DragDrop += new DragEventHandler(this.OnEditorButtonDragDrop);
            // 
            // sharingButton
            // 
            this.sharingButton.AllowDrop = true;
            this.sharingButton.ButtonsGroupMember = true;
            this.sharingButton.EnablePushState = true;
            this.sharingButton.Location = new Point(216, 8);
            this.sharingButton.Name = "sharingButton";
            this.sharingButton.Size = new Size(100, 40);
            this.sharingButton.Text = "Sharing";
            this.sharingButton.Click += new System.EventHandler(this.OnSharingButtonClick);
            this.sharingButton.DragEnter += new DragEventHandler(this.OnPanelButtonDragEnter);
            this.sharingButton.DragLeave += new System.EventHandler(this.OnPanelButtonDragLeave);
            // 
            // additionalButton
            // 
            this.additionalButton.Location = new Point(320, 8);
            this.additionalButton.Name = "additionalButton";
            this.additionalButton.Size = new Size(100, 40);
            this.additionalButton.Visible = false;
            this.additionalButton.Click += new System.EventHandler(this.OnPanelButtonEmptyHandler);
            // 
            // optionsButton
            // 
            this.optionsButton.Location = new Point(440, 8);
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new Size(80, 40);
            this.optionsButton.Text = "Options";
            this.optionsButton.Click += new System.EventHandler(this.OnOptionsButtonClick);
            // 
            // helpButton
            // 
            this.helpButton.Location = new Point(524, 8);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(80, 40);
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.OnHelpButtonClick);
            // 
            // menuButton
            // 
            this.menuButton.Location = new Point(608, 8);
            this.menuButton.Name = "menuButton";
            this.menuButton.Size = new Size(80, 40);
            this.menuButton.Visible = false;
            // 
            // logoPanel
            // 
            this.logoPanel.Dock = DockStyle.Right;
            this.logoPanel.Name = "logoPanel";
            this.logoPanel.Size = new Size(230, 56);
            this.logoPanel.Paint += new PaintEventHandler(this.OnLogoPanelPaint);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panelsHost);
            this.contentPanel.Dock = DockStyle.Fill;
            this.contentPanel.Name = "contentPanel";
            // 
            // panelsHost: the empty additional panel first, so showing a panel at start changes the selection
            // 
            this.panelsHost.Controls.Add(this.additionalHostedPanel);
            this.panelsHost.Controls.Add(this.showroomHostedPanel);
            this.panelsHost.Controls.Add(this.editorHostedPanel);
            this.panelsHost.Controls.Add(this.sharingHostedPanel);
            this.panelsHost.Dock = DockStyle.Fill;
            this.panelsHost.Name = "panelsHost";
            this.panelsHost.SelectedPanelChanged += new System.EventHandler<PanelsHost.HostedPanelEventArgs>(this.OnSelectedPanelChanged);
            this.additionalHostedPanel.Name = "additionalHostedPanel";
            this.showroomHostedPanel.Name = "showroomHostedPanel";
            this.editorHostedPanel.Name = "editorHostedPanel";
            this.sharingHostedPanel.Name = "sharingHostedPanel";
            // 
            // sideSimplePanel: the basket and the details
            // 
            this.sideSimplePanel.Controls.Add(this.basketPanel);
            this.sideSimplePanel.Controls.Add(this.secondaryPanelsHost);
            this.sideSimplePanel.Dock = DockStyle.Bottom;
            this.sideSimplePanel.Name = "sideSimplePanel";
            this.sideSimplePanel.Size = new Size(1000, 180);
            // 
            // basketPanel
            // 
            this.basketPanel.Controls.Add(this.basketFlowPanel);
            this.basketPanel.Controls.Add(this.captionLabel);
            this.basketPanel.Controls.Add(this.basketSizeTrackBar);
            this.basketPanel.Controls.Add(this.progressBar);
            this.basketPanel.Dock = DockStyle.Fill;
            this.basketPanel.Name = "basketPanel";
            // 
            // basketFlowPanel
            // 
            this.basketFlowPanel.AllowDrop = true;
            this.basketFlowPanel.Dock = DockStyle.Fill;
            this.basketFlowPanel.GeneralContextMenuStrip = this.basketGeneralContextMenu;
            this.basketFlowPanel.ImageContextMenuStrip = this.basketImageContextMenu;
            this.basketFlowPanel.Name = "basketFlowPanel";
            this.basketFlowPanel.ImagesChanged += new System.EventHandler(this.OnBasketImagesChanged);
            this.basketFlowPanel.ImagesChanged += new System.EventHandler(this.RaiseBasketChanged);
            this.basketFlowPanel.ImagesCleared += new System.EventHandler(this.OnBasketImagesCleared);
            this.basketFlowPanel.ImageRemoved += new System.EventHandler<ImageEventArgs>(this.OnBasketImageRemoved);
            this.basketFlowPanel.ImageClick += new System.EventHandler<ImageMouseEventArgs>(this.OnBasketImageClick);
            this.basketFlowPanel.ImageDoubleClick += new System.EventHandler<ImageMouseEventArgs>(this.OnBasketImageDoubleClick);
            this.basketFlowPanel.ImageMouseHover += new System.EventHandler<ImageMouseEventArgs>(this.OnBasketImageMouseHover);
            this.basketFlowPanel.ImageContextShowing += new System.EventHandler<ImageContextEventArgs>(this.OnBasketImageContextShowing);
            this.basketFlowPanel.GeneralContextShowing += new System.EventHandler<ContextEventArgs>(this.OnBasketGeneralContextShowing);
            this.basketFlowPanel.KeyDown += new KeyEventHandler(this.OnBasketKeyDown);
            this.basketFlowPanel.Paint += new PaintEventHandler(this.OnBasketPaint);
            this.basketFlowPanel.DragEnter += new DragEventHandler(this.OnBasketDragEnter);
            this.basketFlowPanel.DragDrop += new DragEventHandler(this.OnBasketDragDrop);
            // 
            // captionLabel: the basket's status
            // 
            this.captionLabel.Dock = DockStyle.Top;
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new Size(700, 18);
            // 
            // basketSizeTrackBar: small or large thumbnails
            // 
            this.basketSizeTrackBar.Dock = DockStyle.Right;
            this.basketSizeTrackBar.Maximum = 1;
            this.basketSizeTrackBar.Name = "basketSizeTrackBar";
            this.basketSizeTrackBar.Size = new Size(30, 180);
            this.basketSizeTrackBar.Value = 1;
            this.basketSizeTrackBar.ValueChanged += new TrackBarBase.ValueChangedHandler(this.OnBasketSizeChanged);
            this.toolTip.SetToolTipText(this.basketSizeTrackBar, "Thumbnail size");
            // 
            // progressBar: the basket's loading
            // 
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(700, 8);
            this.progressBar.Visible = false;
            // 
            // secondaryPanelsHost: the details
            // 
            this.secondaryPanelsHost.Controls.Add(this.secondaryHostedPanel1);
            this.secondaryPanelsHost.Controls.Add(this.secondaryHostedPanel2);
            this.secondaryPanelsHost.Dock = DockStyle.Right;
            this.secondaryPanelsHost.Name = "secondaryPanelsHost";
            this.secondaryPanelsHost.Size = new Size(300, 180);
            this.secondaryHostedPanel1.Controls.Add(this.detailsPanel);
            this.secondaryHostedPanel1.Name = "secondaryHostedPanel1";
            this.secondaryHostedPanel2.Name = "secondaryHostedPanel2";
            this.detailsPanel.Controls.Add(this.detailsTextBox);
            this.detailsPanel.Controls.Add(this.detailsHeader);
            this.detailsPanel.Dock = DockStyle.Fill;
            this.detailsPanel.Name = "detailsPanel";
            this.detailsTextBox.BorderStyle = BorderStyle.None;
            this.detailsTextBox.Dock = DockStyle.Fill;
            this.detailsTextBox.Multiline = true;
            this.detailsTextBox.Name = "detailsTextBox";
            this.detailsTextBox.ReadOnly = true;
            this.detailsHeader.Dock = DockStyle.Top;
            this.detailsHeader.Name = "detailsHeader";
            this.detailsHeader.Size = new Size(300, 22);
            // 
            // optionsContextMenu
            // 
            this.optionsContextMenu.Items.Add(this.preferencesMenuItem);
            this.optionsContextMenu.Items.Add("First-time wizard...", null, new System.EventHandler(this.OnFirstTimeWizardClick));
            this.optionsContextMenu.Items.Add(this.checkForUpdatesMenuItem);
            this.preferencesMenuItem.Text = "Preferences...";
            this.preferencesMenuItem.Click += new System.EventHandler(this.OnPreferencesClick);
            this.checkForUpdatesMenuItem.Text = "Check for updates...";
            this.checkForUpdatesMenuItem.Click += new System.EventHandler(this.OnCheckForUpdatesClick);
            // 
            // helpContextMenu
            // 
            this.helpContextMenu.Items.Add(this.helpMenuItem);
            this.helpContextMenu.Items.Add("Tips...", null, new System.EventHandler(this.OnTipsClick));
            this.helpContextMenu.Items.Add("Contact support", null, new System.EventHandler(this.OnContactSupportClick));
            this.helpContextMenu.Items.Add(this.tellAFriendMenuItem);
            this.helpContextMenu.Items.Add(this.aboutMenuItem);
            this.helpMenuItem.Text = "Help";
            this.helpMenuItem.Click += new System.EventHandler(this.OnHelpClick);
            this.tellAFriendMenuItem.Text = "Tell a friend";
            this.tellAFriendMenuItem.Click += new System.EventHandler(this.OnTellAFriendClick);
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // basketImageContextMenu: the basket's image menu
            // 
            this.basketImageContextMenu.Items.AddRange(new ToolStripItem[] {
                this.viewMenuItem, this.editMenuItem, this.shareMenuItem, this.printMenuItem, this.slideshowMenuItem,
                this.panelImageActionsSeparator, this.panelImageActionsMenuItem, this.removeFromBasketSeparator, this.removeFromBasketMenuItem });
            this.viewMenuItem.Text = "View";
            this.viewMenuItem.Click += new System.EventHandler(this.OnViewBasketImagesClick);
            this.editMenuItem.Text = "Edit";
            this.editMenuItem.Click += new System.EventHandler(this.OnEditBasketImageClick);
            this.shareMenuItem.Text = "Share on Flickr...";
            this.shareMenuItem.Click += new System.EventHandler(this.OnShareBasketImagesClick);
            this.printMenuItem.Text = "Print...";
            this.printMenuItem.Click += new System.EventHandler(this.OnPrintBasketImagesClick);
            this.slideshowMenuItem.Text = "Slideshow";
            this.slideshowMenuItem.Click += new System.EventHandler(this.OnBasketSlideshowClick);
            this.panelImageActionsMenuItem.Text = "Panel";
            this.removeFromBasketMenuItem.Text = "Remove from basket";
            this.removeFromBasketMenuItem.Click += new System.EventHandler(this.OnRemoveSelectionClick);
            // 
            // basketGeneralContextMenu: the basket's general menu
            // 
            this.basketGeneralContextMenu.Items.AddRange(new ToolStripItem[] {
                this.slideshowAllMenuItem, this.panelGeneralActionsSeparator, this.panelGeneralActionsMenuItem, this.removeSelectionSeparator,
                this.removeSelectionMenuItem, this.clearBasketMenuItem, this.removeAllImagesMenuItem, this.cancelLoadingMenuItem });
            this.slideshowAllMenuItem.Text = "Slideshow";
            this.slideshowAllMenuItem.Click += new System.EventHandler(this.OnBasketSlideshowAllClick);
            this.panelGeneralActionsMenuItem.Text = "Panel";
            this.removeSelectionMenuItem.Text = "Remove selection";
            this.removeSelectionMenuItem.Click += new System.EventHandler(this.OnRemoveSelectionClick);
            this.clearBasketMenuItem.Text = "Clear basket";
            this.clearBasketMenuItem.Click += new System.EventHandler(this.OnClearBasketClick);
            this.removeAllImagesMenuItem.Text = "Remove all images";
            this.removeAllImagesMenuItem.Click += new System.EventHandler(this.OnClearBasketImagesClick);
            this.cancelLoadingMenuItem.Text = "Cancel loading";
            this.cancelLoadingMenuItem.Click += new System.EventHandler(this.OnCancelBasketLoadingClick);
            // 
            // MainForm
            // 
            this.ClientSize = new Size(1000, 720);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "Visions";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
