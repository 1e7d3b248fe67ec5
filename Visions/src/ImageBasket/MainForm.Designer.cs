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
            this.innerPanel1 = new System.Windows.Forms.Panel();
            this.basketFlowPanel = new ImagesFlowPanel();
            this.captionLabel = new System.Windows.Forms.Label();
            this.basketSizeTrackBar = new VerticalTrackBar();
            this.progressBar = new Dranefen.GUI.ProgressBar();
            this.secondaryPanelsHost = new PanelsHost();
            this.secondaryHostedPanel1 = new HostedPanel();
            this.innerPanel2 = new System.Windows.Forms.Panel();
            this.detailsTextBox = new System.Windows.Forms.TextBox();
            this.detailsHeader = new Header();
            this.secondaryHostedPanel2 = new HostedPanel();
            this.toolTip = new Dranefen.GUI.Components.ToolTip();
            this.optionsContextMenu = new ContextMenuStrip(this.components);
            this.optionsMenuItem1 = new ToolStripMenuItem();
            this.optionsMenuItem2 = new ToolStripMenuItem();
            this.helpContextMenu = new ContextMenuStrip(this.components);
            this.helpMenuItem1 = new ToolStripMenuItem();
            this.helpMenuItem2 = new ToolStripMenuItem();
            this.helpMenuItem3 = new ToolStripMenuItem();
            this.basketContextMenu1 = new ContextMenuStrip(this.components);
            this.basketMenuItem1 = new ToolStripMenuItem();
            this.basketMenuItem2 = new ToolStripMenuItem();
            this.basketMenuItem3 = new ToolStripMenuItem();
            this.basketMenuItem4 = new ToolStripMenuItem();
            this.basketMenuItem5 = new ToolStripMenuItem();
            this.panelImageActionsSeparator = new ToolStripSeparator();
            this.panelImageActionsMenuItem = new ToolStripMenuItem();
            this.basketSeparator1 = new ToolStripSeparator();
            this.basketMenuItem6 = new ToolStripMenuItem();
            this.basketContextMenu2 = new ContextMenuStrip(this.components);
            this.basketMenuItem7 = new ToolStripMenuItem();
            this.panelGeneralActionsSeparator = new ToolStripSeparator();
            this.panelGeneralActionsMenuItem = new ToolStripMenuItem();
            this.basketSeparator2 = new ToolStripSeparator();
            this.basketMenuItem8 = new ToolStripMenuItem();
            this.basketMenuItem9 = new ToolStripMenuItem();
            this.basketMenuItem10 = new ToolStripMenuItem();
            this.basketMenuItem11 = new ToolStripMenuItem();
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
            this.sideSimplePanel.Controls.Add(this.innerPanel1);
            this.sideSimplePanel.Controls.Add(this.secondaryPanelsHost);
            this.sideSimplePanel.Dock = DockStyle.Bottom;
            this.sideSimplePanel.Name = "sideSimplePanel";
            this.sideSimplePanel.Size = new Size(1000, 180);
            // 
            // innerPanel1
            // 
            this.innerPanel1.Controls.Add(this.basketFlowPanel);
            this.innerPanel1.Controls.Add(this.captionLabel);
            this.innerPanel1.Controls.Add(this.basketSizeTrackBar);
            this.innerPanel1.Controls.Add(this.progressBar);
            this.innerPanel1.Dock = DockStyle.Fill;
            this.innerPanel1.Name = "innerPanel1";
            // 
            // basketFlowPanel
            // 
            this.basketFlowPanel.AllowDrop = true;
            this.basketFlowPanel.Dock = DockStyle.Fill;
            this.basketFlowPanel.GeneralContextMenuStrip = this.basketContextMenu2;
            this.basketFlowPanel.ImageContextMenuStrip = this.basketContextMenu1;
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
            this.secondaryHostedPanel1.Controls.Add(this.innerPanel2);
            this.secondaryHostedPanel1.Name = "secondaryHostedPanel1";
            this.secondaryHostedPanel2.Name = "secondaryHostedPanel2";
            this.innerPanel2.Controls.Add(this.detailsTextBox);
            this.innerPanel2.Controls.Add(this.detailsHeader);
            this.innerPanel2.Dock = DockStyle.Fill;
            this.innerPanel2.Name = "innerPanel2";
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
            this.optionsContextMenu.Items.Add(this.optionsMenuItem1);
            this.optionsContextMenu.Items.Add("First-time wizard...", null, new System.EventHandler(this.OnFirstTimeWizardClick));
            this.optionsContextMenu.Items.Add(this.optionsMenuItem2);
            this.optionsMenuItem1.Text = "Preferences...";
            this.optionsMenuItem1.Click += new System.EventHandler(this.OnPreferencesClick);
            this.optionsMenuItem2.Text = "Check for updates...";
            this.optionsMenuItem2.Click += new System.EventHandler(this.OnCheckForUpdatesClick);
            // 
            // helpContextMenu
            // 
            this.helpContextMenu.Items.Add(this.helpMenuItem1);
            this.helpContextMenu.Items.Add("Tips...", null, new System.EventHandler(this.OnTipsClick));
            this.helpContextMenu.Items.Add("Contact support", null, new System.EventHandler(this.OnContactSupportClick));
            this.helpContextMenu.Items.Add(this.helpMenuItem2);
            this.helpContextMenu.Items.Add(this.helpMenuItem3);
            this.helpMenuItem1.Text = "Help";
            this.helpMenuItem1.Click += new System.EventHandler(this.OnHelpClick);
            this.helpMenuItem2.Text = "Tell a friend";
            this.helpMenuItem2.Click += new System.EventHandler(this.OnTellAFriendClick);
            this.helpMenuItem3.Text = "About...";
            this.helpMenuItem3.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // basketContextMenu1: the basket's image menu
            // 
            this.basketContextMenu1.Items.AddRange(new ToolStripItem[] {
                this.basketMenuItem1, this.basketMenuItem2, this.basketMenuItem3, this.basketMenuItem4, this.basketMenuItem5,
                this.panelImageActionsSeparator, this.panelImageActionsMenuItem, this.basketSeparator1, this.basketMenuItem6 });
            this.basketMenuItem1.Text = "View";
            this.basketMenuItem1.Click += new System.EventHandler(this.OnViewBasketImagesClick);
            this.basketMenuItem2.Text = "Edit";
            this.basketMenuItem2.Click += new System.EventHandler(this.OnEditBasketImageClick);
            this.basketMenuItem3.Text = "Share on Flickr...";
            this.basketMenuItem3.Click += new System.EventHandler(this.OnShareBasketImagesClick);
            this.basketMenuItem4.Text = "Print...";
            this.basketMenuItem4.Click += new System.EventHandler(this.OnPrintBasketImagesClick);
            this.basketMenuItem5.Text = "Slideshow";
            this.basketMenuItem5.Click += new System.EventHandler(this.OnBasketSlideshowClick);
            this.panelImageActionsMenuItem.Text = "Panel";
            this.basketMenuItem6.Text = "Remove from basket";
            this.basketMenuItem6.Click += new System.EventHandler(this.OnRemoveSelectionClick);
            // 
            // basketContextMenu2: the basket's general menu
            // 
            this.basketContextMenu2.Items.AddRange(new ToolStripItem[] {
                this.basketMenuItem7, this.panelGeneralActionsSeparator, this.panelGeneralActionsMenuItem, this.basketSeparator2,
                this.basketMenuItem8, this.basketMenuItem9, this.basketMenuItem10, this.basketMenuItem11 });
            this.basketMenuItem7.Text = "Slideshow";
            this.basketMenuItem7.Click += new System.EventHandler(this.OnBasketSlideshowAllClick);
            this.panelGeneralActionsMenuItem.Text = "Panel";
            this.basketMenuItem8.Text = "Remove selection";
            this.basketMenuItem8.Click += new System.EventHandler(this.OnRemoveSelectionClick);
            this.basketMenuItem9.Text = "Clear basket";
            this.basketMenuItem9.Click += new System.EventHandler(this.OnClearBasketClick);
            this.basketMenuItem10.Text = "Remove all images";
            this.basketMenuItem10.Click += new System.EventHandler(this.OnClearBasketImagesClick);
            this.basketMenuItem11.Text = "Cancel loading";
            this.basketMenuItem11.Click += new System.EventHandler(this.OnCancelBasketLoadingClick);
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
