namespace Dranefen.ImageViewer {
	partial class ImageViewerForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Drawing.Region region1 = new System.Drawing.Region();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewerForm));
			this.apbxViewer = new Dranefen.GUI.AdvancedPictureBox();
			this.cmsImage = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiNext = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrevious = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiQuickEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsQuicks = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiResize = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResize800x600 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResize1024x768 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiResize1920x1440 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReduceBy50 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEnlargeBy100 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRotate = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRotateClockwise = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRotateCounterclockwise = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlip = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlipHorizontally = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFlipVertically = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFix = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFixBrightness = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiFixLevels = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRemoveNoise = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiEditMeta = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrintImage = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSlideshow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiImageTracker = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDisplayPreviewImages = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.icbLaunchVisions = new Dranefen.GUI.IconButton();
			this.pnlMultiFrame = new System.Windows.Forms.Panel();
			this.lblFrame = new System.Windows.Forms.Label();
			this.nudFrames = new System.Windows.Forms.NumericUpDown();
			this.icbPreviousFrame = new Dranefen.GUI.IconButton();
			this.icbNextFrame = new Dranefen.GUI.IconButton();
			this.pnlInnerControls = new System.Windows.Forms.Panel();
			this.icbMoreQuicks = new Dranefen.GUI.IconButton();
			this.icbPrint = new Dranefen.GUI.IconButton();
			this.icbPrevious = new Dranefen.GUI.IconButton();
			this.separator3 = new Dranefen.GUI.Separator();
			this.lblZoom = new System.Windows.Forms.Label();
			this.separator1 = new Dranefen.GUI.Separator();
			this.htbZoom = new Dranefen.GUI.HorizontalTrackBar();
			this.separator2 = new Dranefen.GUI.Separator();
			this.icbFitAll = new Dranefen.GUI.IconButton();
			this.icbStartSlideshow = new Dranefen.GUI.IconButton();
			this.icbActualSize = new Dranefen.GUI.IconButton();
			this.icbFlipVertically = new Dranefen.GUI.IconButton();
			this.icbNext = new Dranefen.GUI.IconButton();
			this.icbRotateCCW = new Dranefen.GUI.IconButton();
			this.icbDelete = new Dranefen.GUI.IconButton();
			this.icbFlipHorizontally = new Dranefen.GUI.IconButton();
			this.icbEdit = new Dranefen.GUI.IconButton();
			this.icbRotateCW = new Dranefen.GUI.IconButton();
			this.ttTips = new Dranefen.GUI.Components.ToolTip();
			this.pnlImages = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pnlNext = new System.Windows.Forms.Panel();
			this.pbxNext = new Dranefen.GUI.PictureBox();
			this.pnlPrevious = new System.Windows.Forms.Panel();
			this.pbxPrevious = new Dranefen.GUI.PictureBox();
			this.controlHider = new Dranefen.GUI.Controls.ControlHider();
			this.pnlHider = new System.Windows.Forms.Panel();
			this.ContainerPanel.SuspendLayout();
			this.cmsImage.SuspendLayout();
			this.cmsQuicks.SuspendLayout();
			this.pnlControls.SuspendLayout();
			this.pnlMultiFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.nudFrames)).BeginInit();
			this.pnlInnerControls.SuspendLayout();
			this.pnlImages.SuspendLayout();
			this.pnlNext.SuspendLayout();
			this.pnlPrevious.SuspendLayout();
			this.pnlHider.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContainerPanel
			// 
			this.ContainerPanel.Controls.Add(this.pnlImages);
			this.ContainerPanel.Controls.Add(this.pnlHider);
			this.ContainerPanel.Controls.Add(this.pnlControls);
			this.ContainerPanel.Size = new System.Drawing.Size(790, 568);
			this.ttTips.SetToolTipText(this.ContainerPanel, null);
			// 
			// apbxViewer
			// 
			this.apbxViewer.AllowDrop = true;
			this.apbxViewer.AllowSelection = false;
			this.apbxViewer.Cursor = System.Windows.Forms.Cursors.Default;
			this.apbxViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.apbxViewer.ImageContextMenu = this.cmsImage;
			this.apbxViewer.ImageTrackerContextMenu = this.cmsImage;
			this.apbxViewer.ImageTrackerSize = 150;
			this.apbxViewer.KeepImageTrackerInBounds = true;
			this.apbxViewer.Location = new System.Drawing.Point(110, 0);
			this.apbxViewer.Name = "apbxViewer";
			this.apbxViewer.Selection = region1;
			this.apbxViewer.Size = new System.Drawing.Size(570, 486);
			this.apbxViewer.TabIndex = 0;
			this.ttTips.SetToolTipText(this.apbxViewer, null);
			this.apbxViewer.ZoomBoxBorderWidth = 1F;
			this.apbxViewer.Paint += new System.Windows.Forms.PaintEventHandler(this.apbxViewer_Paint);
			this.apbxViewer.ZoomChanged += new System.EventHandler(this.apbxViewer_ZoomChanged);
			this.apbxViewer.DragDrop += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragDrop);
			this.apbxViewer.DragEnter += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragEnter);
			this.apbxViewer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.apbxViewer_KeyDown);
			// 
			// cmsImage
			// 
			this.cmsImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiNext,
				this.tsmiPrevious,
				this.toolStripSeparator2,
				this.tsmiQuickEdit,
				this.toolStripSeparator1,
				this.tsmiEdit,
				this.tsmiEditMeta,
				this.tsmiPrintImage,
				this.tsmiDelete,
				this.tsmiSlideshow,
				this.toolStripSeparator3,
				this.optionsToolStripMenuItem});
			this.cmsImage.Name = "cmsImage";
			this.cmsImage.Size = new System.Drawing.Size(187, 220);
			this.ttTips.SetToolTipText(this.cmsImage, null);
			// 
			// tsmiNext
			// 
			this.tsmiNext.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowRight16;
			this.tsmiNext.Name = "tsmiNext";
			this.tsmiNext.ShortcutKeyDisplayString = "Right Arrow";
			this.tsmiNext.Size = new System.Drawing.Size(186, 22);
			this.tsmiNext.Text = "Next";
			this.tsmiNext.Click += new System.EventHandler(this.tsmiNext_Click);
			// 
			// tsmiPrevious
			// 
			this.tsmiPrevious.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowLeft16;
			this.tsmiPrevious.Name = "tsmiPrevious";
			this.tsmiPrevious.ShortcutKeyDisplayString = "Left Arrow";
			this.tsmiPrevious.Size = new System.Drawing.Size(186, 22);
			this.tsmiPrevious.Text = "Previous";
			this.tsmiPrevious.Click += new System.EventHandler(this.tsmiPrevious_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
			// 
			// tsmiQuickEdit
			// 
			this.tsmiQuickEdit.DropDown = this.cmsQuicks;
			this.tsmiQuickEdit.Name = "tsmiQuickEdit";
			this.tsmiQuickEdit.Size = new System.Drawing.Size(186, 22);
			this.tsmiQuickEdit.Text = "Quick Edit";
			// 
			// cmsQuicks
			// 
			this.cmsQuicks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiResize,
				this.tsmiRotate,
				this.tsmiFlip,
				this.tsmiFix});
			this.cmsQuicks.Name = "cmsQuicks";
			this.cmsQuicks.OwnerItem = this.tsmiQuickEdit;
			this.cmsQuicks.ShowImageMargin = false;
			this.cmsQuicks.Size = new System.Drawing.Size(83, 92);
			this.ttTips.SetToolTipText(this.cmsQuicks, null);
			// 
			// tsmiResize
			// 
			this.tsmiResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiResize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiResize800x600,
				this.tsmiResize1024x768,
				this.tsmiResize1920x1440,
				this.tsmiReduceBy50,
				this.tsmiEnlargeBy100});
			this.tsmiResize.Name = "tsmiResize";
			this.tsmiResize.Size = new System.Drawing.Size(82, 22);
			this.tsmiResize.Text = "Resize";
			// 
			// tsmiResize800x600
			// 
			this.tsmiResize800x600.Name = "tsmiResize800x600";
			this.tsmiResize800x600.Size = new System.Drawing.Size(184, 22);
			this.tsmiResize800x600.Text = "Fit to 800x600";
			this.tsmiResize800x600.Click += new System.EventHandler(this.tsmiResize800x600_Click);
			// 
			// tsmiResize1024x768
			// 
			this.tsmiResize1024x768.Name = "tsmiResize1024x768";
			this.tsmiResize1024x768.Size = new System.Drawing.Size(184, 22);
			this.tsmiResize1024x768.Text = "Fit to 1024x768";
			this.tsmiResize1024x768.Click += new System.EventHandler(this.tsmiResize1024x768_Click);
			// 
			// tsmiResize1920x1440
			// 
			this.tsmiResize1920x1440.Name = "tsmiResize1920x1440";
			this.tsmiResize1920x1440.Size = new System.Drawing.Size(184, 22);
			this.tsmiResize1920x1440.Text = "Fit to 1920x1440";
			this.tsmiResize1920x1440.Click += new System.EventHandler(this.tsmiResize1920x1440_Click);
			// 
			// tsmiReduceBy50
			// 
			this.tsmiReduceBy50.Name = "tsmiReduceBy50";
			this.tsmiReduceBy50.Size = new System.Drawing.Size(184, 22);
			this.tsmiReduceBy50.Text = "Reduce size by 50%";
			this.tsmiReduceBy50.Click += new System.EventHandler(this.tsmiReduceBy50_Click);
			// 
			// tsmiEnlargeBy100
			// 
			this.tsmiEnlargeBy100.Name = "tsmiEnlargeBy100";
			this.tsmiEnlargeBy100.Size = new System.Drawing.Size(184, 22);
			this.tsmiEnlargeBy100.Text = "Increase size by 100%";
			this.tsmiEnlargeBy100.Click += new System.EventHandler(this.tsmiEnlargeBy100_Click);
			// 
			// tsmiRotate
			// 
			this.tsmiRotate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiRotateClockwise,
				this.tsmiRotateCounterclockwise});
			this.tsmiRotate.Name = "tsmiRotate";
			this.tsmiRotate.Size = new System.Drawing.Size(82, 22);
			this.tsmiRotate.Text = "Rotate";
			// 
			// tsmiRotateClockwise
			// 
			this.tsmiRotateClockwise.Name = "tsmiRotateClockwise";
			this.tsmiRotateClockwise.Size = new System.Drawing.Size(228, 22);
			this.tsmiRotateClockwise.Text = "Rotate Clockwise (CW)";
			this.tsmiRotateClockwise.Click += new System.EventHandler(this.icbRotateCW_Click);
			// 
			// tsmiRotateCounterclockwise
			// 
			this.tsmiRotateCounterclockwise.Name = "tsmiRotateCounterclockwise";
			this.tsmiRotateCounterclockwise.Size = new System.Drawing.Size(228, 22);
			this.tsmiRotateCounterclockwise.Text = "Rotate Counterclockwise (CCW)";
			this.tsmiRotateCounterclockwise.Click += new System.EventHandler(this.icbRotateCCW_Click);
			// 
			// tsmiFlip
			// 
			this.tsmiFlip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiFlip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiFlipHorizontally,
				this.tsmiFlipVertically});
			this.tsmiFlip.Name = "tsmiFlip";
			this.tsmiFlip.Size = new System.Drawing.Size(82, 22);
			this.tsmiFlip.Text = "Flip";
			// 
			// tsmiFlipHorizontally
			// 
			this.tsmiFlipHorizontally.Name = "tsmiFlipHorizontally";
			this.tsmiFlipHorizontally.Size = new System.Drawing.Size(149, 22);
			this.tsmiFlipHorizontally.Text = "Flip Horizontally";
			this.tsmiFlipHorizontally.Click += new System.EventHandler(this.icbFlipHorizontally_Click);
			// 
			// tsmiFlipVertically
			// 
			this.tsmiFlipVertically.Name = "tsmiFlipVertically";
			this.tsmiFlipVertically.Size = new System.Drawing.Size(149, 22);
			this.tsmiFlipVertically.Text = "Flip Vertically";
			this.tsmiFlipVertically.Click += new System.EventHandler(this.icbFlipVertically_Click);
			// 
			// tsmiFix
			// 
			this.tsmiFix.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiFix.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiFixBrightness,
				this.tsmiFixLevels,
				this.tsmiRemoveNoise});
			this.tsmiFix.Name = "tsmiFix";
			this.tsmiFix.Size = new System.Drawing.Size(82, 22);
			this.tsmiFix.Text = "Fix";
			// 
			// tsmiFixBrightness
			// 
			this.tsmiFixBrightness.Name = "tsmiFixBrightness";
			this.tsmiFixBrightness.Size = new System.Drawing.Size(142, 22);
			this.tsmiFixBrightness.Text = "Fix Brightness";
			this.tsmiFixBrightness.Click += new System.EventHandler(this.tsmiFixBrightness_Click);
			// 
			// tsmiFixLevels
			// 
			this.tsmiFixLevels.Name = "tsmiFixLevels";
			this.tsmiFixLevels.Size = new System.Drawing.Size(142, 22);
			this.tsmiFixLevels.Text = "Fix Levels";
			this.tsmiFixLevels.Click += new System.EventHandler(this.tsmiFixLevels_Click);
			// 
			// tsmiRemoveNoise
			// 
			this.tsmiRemoveNoise.Name = "tsmiRemoveNoise";
			this.tsmiRemoveNoise.Size = new System.Drawing.Size(142, 22);
			this.tsmiRemoveNoise.Text = "Remove Noise";
			this.tsmiRemoveNoise.Click += new System.EventHandler(this.tsmiRemoveNoise_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
			// 
			// tsmiEdit
			// 
			this.tsmiEdit.Image = global::Dranefen.ImageViewer.Properties.Resources.Edit16;
			this.tsmiEdit.Name = "tsmiEdit";
			this.tsmiEdit.ShortcutKeyDisplayString = "Ctrl+E";
			this.tsmiEdit.Size = new System.Drawing.Size(186, 22);
			this.tsmiEdit.Text = "Edit Image";
			this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
			// 
			// tsmiEditMeta
			// 
			this.tsmiEditMeta.Image = global::Dranefen.ImageViewer.Properties.Resources.Meta16;
			this.tsmiEditMeta.Name = "tsmiEditMeta";
			this.tsmiEditMeta.Size = new System.Drawing.Size(186, 22);
			this.tsmiEditMeta.Text = "Edit Meta";
			this.tsmiEditMeta.Click += new System.EventHandler(this.tsmiEditMeta_Click);
			// 
			// tsmiPrintImage
			// 
			this.tsmiPrintImage.Image = global::Dranefen.ImageViewer.Properties.Resources.Print16;
			this.tsmiPrintImage.Name = "tsmiPrintImage";
			this.tsmiPrintImage.ShortcutKeyDisplayString = "Ctrl+P";
			this.tsmiPrintImage.Size = new System.Drawing.Size(186, 22);
			this.tsmiPrintImage.Text = "Print Image";
			this.tsmiPrintImage.Click += new System.EventHandler(this.tsmiPrintImage_Click);
			// 
			// tsmiDelete
			// 
			this.tsmiDelete.Image = global::Dranefen.ImageViewer.Properties.Resources.Delete16;
			this.tsmiDelete.Name = "tsmiDelete";
			this.tsmiDelete.Size = new System.Drawing.Size(186, 22);
			this.tsmiDelete.Text = "Delete (Delete)";
			this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
			// 
			// tsmiSlideshow
			// 
			this.tsmiSlideshow.Image = global::Dranefen.ImageViewer.Properties.Resources.Slideshow16;
			this.tsmiSlideshow.Name = "tsmiSlideshow";
			this.tsmiSlideshow.ShortcutKeyDisplayString = "Ctrl+S";
			this.tsmiSlideshow.Size = new System.Drawing.Size(186, 22);
			this.tsmiSlideshow.Text = "Start Slideshow";
			this.tsmiSlideshow.Click += new System.EventHandler(this.tsmiSlideshow_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsmiImageTracker,
				this.tsmiDisplayPreviewImages});
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.optionsToolStripMenuItem.Text = "Options";
			// 
			// tsmiImageTracker
			// 
			this.tsmiImageTracker.Checked = true;
			this.tsmiImageTracker.CheckOnClick = true;
			this.tsmiImageTracker.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiImageTracker.Name = "tsmiImageTracker";
			this.tsmiImageTracker.Size = new System.Drawing.Size(187, 22);
			this.tsmiImageTracker.Text = "Show Image Tracker";
			this.tsmiImageTracker.CheckedChanged += new System.EventHandler(this.tsmiImageTracker_CheckedChanged);
			// 
			// tsmiDisplayPreviewImages
			// 
			this.tsmiDisplayPreviewImages.Checked = true;
			this.tsmiDisplayPreviewImages.CheckOnClick = true;
			this.tsmiDisplayPreviewImages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsmiDisplayPreviewImages.Name = "tsmiDisplayPreviewImages";
			this.tsmiDisplayPreviewImages.Size = new System.Drawing.Size(187, 22);
			this.tsmiDisplayPreviewImages.Text = "Display Preview Images";
			this.tsmiDisplayPreviewImages.CheckedChanged += new System.EventHandler(this.tsmiDisplayPreviewImages_CheckedChanged);
			// 
			// pnlControls
			// 
			this.pnlControls.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlControls.Controls.Add(this.icbLaunchVisions);
			this.pnlControls.Controls.Add(this.pnlMultiFrame);
			this.pnlControls.Controls.Add(this.pnlInnerControls);
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControls.Location = new System.Drawing.Point(0, 525);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(790, 43);
			this.pnlControls.TabIndex = 0;
			this.ttTips.SetToolTipText(this.pnlControls, null);
			// 
			// icbLaunchVisions
			// 
			this.icbLaunchVisions.Image = global::Dranefen.ImageViewer.Properties.Resources.Visions24;
			this.icbLaunchVisions.Location = new System.Drawing.Point(5, 5);
			this.icbLaunchVisions.Name = "icbLaunchVisions";
			this.icbLaunchVisions.Size = new System.Drawing.Size(32, 32);
			this.icbLaunchVisions.SkinPath = "Skin_Data_IconButton";
			this.icbLaunchVisions.TabIndex = 0;
			this.icbLaunchVisions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttTips.SetToolTipText(this.icbLaunchVisions, "Close Image Viewer and Launch Visions");
			this.icbLaunchVisions.Visible = false;
			this.icbLaunchVisions.Click += new System.EventHandler(this.icbLaunchVisions_Click);
			// 
			// pnlMultiFrame
			// 
			this.pnlMultiFrame.Controls.Add(this.lblFrame);
			this.pnlMultiFrame.Controls.Add(this.nudFrames);
			this.pnlMultiFrame.Controls.Add(this.icbPreviousFrame);
			this.pnlMultiFrame.Controls.Add(this.icbNextFrame);
			this.pnlMultiFrame.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlMultiFrame.Location = new System.Drawing.Point(680, 0);
			this.pnlMultiFrame.Name = "pnlMultiFrame";
			this.pnlMultiFrame.Size = new System.Drawing.Size(110, 43);
			this.pnlMultiFrame.TabIndex = 1;
			this.ttTips.SetToolTipText(this.pnlMultiFrame, null);
			this.pnlMultiFrame.Visible = false;
			// 
			// lblFrame
			// 
			this.lblFrame.AutoSize = true;
			this.lblFrame.Location = new System.Drawing.Point(37, 2);
			this.lblFrame.Name = "lblFrame";
			this.lblFrame.Size = new System.Drawing.Size(36, 13);
			this.lblFrame.TabIndex = 5;
			this.lblFrame.Text = "Frame";
			this.ttTips.SetToolTipText(this.lblFrame, null);
			// 
			// nudFrames
			// 
			this.nudFrames.Location = new System.Drawing.Point(37, 16);
			this.nudFrames.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudFrames.Name = "nudFrames";
			this.nudFrames.Size = new System.Drawing.Size(37, 20);
			this.nudFrames.TabIndex = 1;
			this.ttTips.SetToolTipText(this.nudFrames, null);
			this.nudFrames.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudFrames.ValueChanged += new System.EventHandler(this.nudFrames_ValueChanged);
			// 
			// icbPreviousFrame
			// 
			this.icbPreviousFrame.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.icbPreviousFrame.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowLeft16;
			this.icbPreviousFrame.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.icbPreviousFrame.Location = new System.Drawing.Point(9, 14);
			this.icbPreviousFrame.Name = "icbPreviousFrame";
			this.icbPreviousFrame.Size = new System.Drawing.Size(24, 24);
			this.icbPreviousFrame.SkinPath = "Skin_Data_IconButton";
			this.icbPreviousFrame.TabIndex = 0;
			this.icbPreviousFrame.Text = "iconButton1";
			this.icbPreviousFrame.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbPreviousFrame, "Show Previous Frame");
			this.icbPreviousFrame.Click += new System.EventHandler(this.icbPreviousFrame_Click);
			// 
			// icbNextFrame
			// 
			this.icbNextFrame.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.icbNextFrame.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowRight16;
			this.icbNextFrame.Location = new System.Drawing.Point(78, 14);
			this.icbNextFrame.Name = "icbNextFrame";
			this.icbNextFrame.Size = new System.Drawing.Size(24, 24);
			this.icbNextFrame.SkinPath = "Skin_Data_IconButton";
			this.icbNextFrame.TabIndex = 2;
			this.icbNextFrame.Text = "iconButton1";
			this.icbNextFrame.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbNextFrame, "Show Next Frame");
			this.icbNextFrame.Click += new System.EventHandler(this.icbNextFrame_Click);
			// 
			// pnlInnerControls
			// 
			this.pnlInnerControls.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pnlInnerControls.Controls.Add(this.icbMoreQuicks);
			this.pnlInnerControls.Controls.Add(this.icbPrint);
			this.pnlInnerControls.Controls.Add(this.icbPrevious);
			this.pnlInnerControls.Controls.Add(this.separator3);
			this.pnlInnerControls.Controls.Add(this.lblZoom);
			this.pnlInnerControls.Controls.Add(this.separator1);
			this.pnlInnerControls.Controls.Add(this.htbZoom);
			this.pnlInnerControls.Controls.Add(this.separator2);
			this.pnlInnerControls.Controls.Add(this.icbFitAll);
			this.pnlInnerControls.Controls.Add(this.icbStartSlideshow);
			this.pnlInnerControls.Controls.Add(this.icbActualSize);
			this.pnlInnerControls.Controls.Add(this.icbFlipVertically);
			this.pnlInnerControls.Controls.Add(this.icbNext);
			this.pnlInnerControls.Controls.Add(this.icbRotateCCW);
			this.pnlInnerControls.Controls.Add(this.icbDelete);
			this.pnlInnerControls.Controls.Add(this.icbFlipHorizontally);
			this.pnlInnerControls.Controls.Add(this.icbEdit);
			this.pnlInnerControls.Controls.Add(this.icbRotateCW);
			this.pnlInnerControls.Location = new System.Drawing.Point(110, 0);
			this.pnlInnerControls.Name = "pnlInnerControls";
			this.pnlInnerControls.Size = new System.Drawing.Size(569, 43);
			this.pnlInnerControls.TabIndex = 0;
			this.ttTips.SetToolTipText(this.pnlInnerControls, null);
			// 
			// icbMoreQuicks
			// 
			this.icbMoreQuicks.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.icbMoreQuicks.Image = global::Dranefen.ImageViewer.Properties.Resources.MoreQuicks16;
			this.icbMoreQuicks.Location = new System.Drawing.Point(326, 9);
			this.icbMoreQuicks.Name = "icbMoreQuicks";
			this.icbMoreQuicks.Size = new System.Drawing.Size(24, 24);
			this.icbMoreQuicks.SkinPath = "Skin_Data_IconButton";
			this.icbMoreQuicks.TabIndex = 10;
			this.icbMoreQuicks.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbMoreQuicks, "Show More Edit Options");
			this.icbMoreQuicks.Click += new System.EventHandler(this.icbMoreQuicks_Click);
			// 
			// icbPrint
			// 
			this.icbPrint.Image = global::Dranefen.ImageViewer.Properties.Resources.Print24;
			this.icbPrint.Location = new System.Drawing.Point(111, 5);
			this.icbPrint.Name = "icbPrint";
			this.icbPrint.Size = new System.Drawing.Size(32, 32);
			this.icbPrint.SkinPath = "Skin_Data_IconButton";
			this.icbPrint.TabIndex = 3;
			this.icbPrint.Text = "iconButton1";
			this.icbPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbPrint, "Print Image (Ctrl+P)");
			this.icbPrint.Click += new System.EventHandler(this.icbPrint_Click);
			// 
			// icbPrevious
			// 
			this.icbPrevious.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowLeft24;
			this.icbPrevious.Location = new System.Drawing.Point(3, 5);
			this.icbPrevious.Name = "icbPrevious";
			this.icbPrevious.Size = new System.Drawing.Size(32, 32);
			this.icbPrevious.SkinPath = "Skin_Data_IconButton";
			this.icbPrevious.TabIndex = 0;
			this.icbPrevious.Text = "iconButton1";
			this.icbPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbPrevious, "Show Previous (Left Arrow)");
			this.icbPrevious.Click += new System.EventHandler(this.icbPrevious_Click);
			// 
			// separator3
			// 
			this.separator3.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.separator3.Angle = 0F;
			this.separator3.FarColor = System.Drawing.Color.White;
			this.separator3.Location = new System.Drawing.Point(354, 9);
			this.separator3.Name = "separator3";
			this.separator3.NearColor = System.Drawing.Color.Gainsboro;
			this.separator3.Size = new System.Drawing.Size(2, 24);
			this.separator3.TabIndex = 20;
			this.separator3.Text = "separator3";
			this.ttTips.SetToolTipText(this.separator3, null);
			// 
			// lblZoom
			// 
			this.lblZoom.AutoSize = true;
			this.lblZoom.Location = new System.Drawing.Point(531, 15);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new System.Drawing.Size(33, 13);
			this.lblZoom.TabIndex = 1;
			this.lblZoom.Text = "100%";
			this.ttTips.SetToolTipText(this.lblZoom, null);
			// 
			// separator1
			// 
			this.separator1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.separator1.Angle = 0F;
			this.separator1.FarColor = System.Drawing.Color.White;
			this.separator1.Location = new System.Drawing.Point(215, 9);
			this.separator1.Name = "separator1";
			this.separator1.NearColor = System.Drawing.Color.Gainsboro;
			this.separator1.Size = new System.Drawing.Size(2, 24);
			this.separator1.TabIndex = 19;
			this.separator1.Text = "separator1";
			this.ttTips.SetToolTipText(this.separator1, null);
			// 
			// htbZoom
			// 
			this.htbZoom.BaseColor = System.Drawing.Color.Empty;
			this.htbZoom.ControlButtonPosition = Dranefen.GUI.TrackBarBase.ControlButtonPositions.Sides;
			this.htbZoom.CustomValues = null;
			this.htbZoom.ImageList = null;
			this.htbZoom.LineRulerThickness = ((byte) (1));
			this.htbZoom.Location = new System.Drawing.Point(427, 9);
			this.htbZoom.Maximum = 40;
			this.htbZoom.Minimum = 1;
			this.htbZoom.Name = "htbZoom";
			this.htbZoom.Pushed = false;
			this.htbZoom.RulersColor = System.Drawing.Color.FromArgb(((int) (((byte) (51)))), ((int) (((byte) (51)))), ((int) (((byte) (51)))));
			this.htbZoom.RulersType = Dranefen.GUI.TrackBarBase.RulerTypes.None;
			this.htbZoom.ShadowEnabled = Dranefen.GUI.ExpandedBoolean.True;
			this.htbZoom.Size = new System.Drawing.Size(103, 26);
			this.htbZoom.TabIndex = 13;
			this.htbZoom.Text = "10";
			this.htbZoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttTips.SetToolTipText(this.htbZoom, null);
			this.htbZoom.Value = 10;
			this.htbZoom.ValuesFormat = "{0}";
			this.htbZoom.ValueChanged += new Dranefen.GUI.TrackBarBase.ValueChangedHandler(this.htbZoom_ValueChanged);
			// 
			// separator2
			// 
			this.separator2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.separator2.Angle = 0F;
			this.separator2.FarColor = System.Drawing.Color.White;
			this.separator2.Location = new System.Drawing.Point(72, 9);
			this.separator2.Name = "separator2";
			this.separator2.NearColor = System.Drawing.Color.Gainsboro;
			this.separator2.Size = new System.Drawing.Size(2, 24);
			this.separator2.TabIndex = 18;
			this.separator2.Text = "separator2";
			this.ttTips.SetToolTipText(this.separator2, null);
			// 
			// icbFitAll
			// 
			this.icbFitAll.Image = global::Dranefen.ImageViewer.Properties.Resources.FitAllSize24;
			this.icbFitAll.Location = new System.Drawing.Point(392, 5);
			this.icbFitAll.Name = "icbFitAll";
			this.icbFitAll.Size = new System.Drawing.Size(32, 32);
			this.icbFitAll.SkinPath = "Skin_Data_IconButton";
			this.icbFitAll.TabIndex = 12;
			this.icbFitAll.Text = "iconButton1";
			this.icbFitAll.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbFitAll, "Fit All (Ctrl+A)");
			this.icbFitAll.Click += new System.EventHandler(this.icbFitAll_Click);
			// 
			// icbStartSlideshow
			// 
			this.icbStartSlideshow.Image = global::Dranefen.ImageViewer.Properties.Resources.Slideshow24;
			this.icbStartSlideshow.Location = new System.Drawing.Point(178, 5);
			this.icbStartSlideshow.Name = "icbStartSlideshow";
			this.icbStartSlideshow.Size = new System.Drawing.Size(32, 32);
			this.icbStartSlideshow.SkinPath = "Skin_Data_IconButton";
			this.icbStartSlideshow.TabIndex = 5;
			this.icbStartSlideshow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbStartSlideshow, "Start Slideshow");
			this.icbStartSlideshow.Click += new System.EventHandler(this.icbStartSlideshow_Click);
			// 
			// icbActualSize
			// 
			this.icbActualSize.Image = global::Dranefen.ImageViewer.Properties.Resources.ActualSize24;
			this.icbActualSize.Location = new System.Drawing.Point(359, 5);
			this.icbActualSize.Name = "icbActualSize";
			this.icbActualSize.Size = new System.Drawing.Size(32, 32);
			this.icbActualSize.SkinPath = "Skin_Data_IconButton";
			this.icbActualSize.TabIndex = 11;
			this.icbActualSize.Text = "iconButton1";
			this.icbActualSize.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbActualSize, "Actual Size (Ctrl+0)");
			this.icbActualSize.Click += new System.EventHandler(this.icbActualSize_Click);
			// 
			// icbFlipVertically
			// 
			this.icbFlipVertically.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.icbFlipVertically.Image = global::Dranefen.ImageViewer.Properties.Resources.FlipVertically16;
			this.icbFlipVertically.Location = new System.Drawing.Point(301, 9);
			this.icbFlipVertically.Name = "icbFlipVertically";
			this.icbFlipVertically.Size = new System.Drawing.Size(24, 24);
			this.icbFlipVertically.SkinPath = "Skin_Data_IconButton";
			this.icbFlipVertically.TabIndex = 9;
			this.icbFlipVertically.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbFlipVertically, "Flip Vertically");
			this.icbFlipVertically.Click += new System.EventHandler(this.icbFlipVertically_Click);
			// 
			// icbNext
			// 
			this.icbNext.Image = global::Dranefen.ImageViewer.Properties.Resources.ArrowRight24;
			this.icbNext.Location = new System.Drawing.Point(36, 5);
			this.icbNext.Name = "icbNext";
			this.icbNext.Size = new System.Drawing.Size(32, 32);
			this.icbNext.SkinPath = "Skin_Data_IconButton";
			this.icbNext.TabIndex = 1;
			this.icbNext.Text = "iconButton1";
			this.icbNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbNext, "Show Next (Right Arrow)");
			this.icbNext.Click += new System.EventHandler(this.icbNext_Click);
			// 
			// icbRotateCCW
			// 
			this.icbRotateCCW.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.icbRotateCCW.Image = global::Dranefen.ImageViewer.Properties.Resources.RotateCCW16;
			this.icbRotateCCW.Location = new System.Drawing.Point(249, 9);
			this.icbRotateCCW.Name = "icbRotateCCW";
			this.icbRotateCCW.Size = new System.Drawing.Size(24, 24);
			this.icbRotateCCW.SkinPath = "Skin_Data_IconButton";
			this.icbRotateCCW.TabIndex = 7;
			this.icbRotateCCW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbRotateCCW, "Rotate Counterclockwise");
			this.icbRotateCCW.Click += new System.EventHandler(this.icbRotateCCW_Click);
			// 
			// icbDelete
			// 
			this.icbDelete.Image = global::Dranefen.ImageViewer.Properties.Resources.Delete24;
			this.icbDelete.Location = new System.Drawing.Point(145, 5);
			this.icbDelete.Name = "icbDelete";
			this.icbDelete.Size = new System.Drawing.Size(32, 32);
			this.icbDelete.SkinPath = "Skin_Data_IconButton";
			this.icbDelete.TabIndex = 4;
			this.icbDelete.Text = "iconButton1";
			this.icbDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbDelete, "Delete Image (Delete)");
			this.icbDelete.Click += new System.EventHandler(this.icbDelete_Click);
			// 
			// icbFlipHorizontally
			// 
			this.icbFlipHorizontally.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.icbFlipHorizontally.Image = global::Dranefen.ImageViewer.Properties.Resources.FlipHorizontally16;
			this.icbFlipHorizontally.Location = new System.Drawing.Point(275, 9);
			this.icbFlipHorizontally.Name = "icbFlipHorizontally";
			this.icbFlipHorizontally.Size = new System.Drawing.Size(24, 24);
			this.icbFlipHorizontally.SkinPath = "Skin_Data_IconButton";
			this.icbFlipHorizontally.TabIndex = 8;
			this.icbFlipHorizontally.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbFlipHorizontally, "Flip Horizontally");
			this.icbFlipHorizontally.Click += new System.EventHandler(this.icbFlipHorizontally_Click);
			// 
			// icbEdit
			// 
			this.icbEdit.Image = global::Dranefen.ImageViewer.Properties.Resources.Edit24;
			this.icbEdit.Location = new System.Drawing.Point(78, 5);
			this.icbEdit.Name = "icbEdit";
			this.icbEdit.Size = new System.Drawing.Size(32, 32);
			this.icbEdit.SkinPath = "Skin_Data_IconButton";
			this.icbEdit.TabIndex = 2;
			this.icbEdit.Text = "iconButton1";
			this.icbEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbEdit, "Edit Image (Ctrl+E)");
			this.icbEdit.Click += new System.EventHandler(this.icbEdit_Click);
			// 
			// icbRotateCW
			// 
			this.icbRotateCW.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.icbRotateCW.Image = global::Dranefen.ImageViewer.Properties.Resources.RotateCW16;
			this.icbRotateCW.Location = new System.Drawing.Point(223, 9);
			this.icbRotateCW.Name = "icbRotateCW";
			this.icbRotateCW.Size = new System.Drawing.Size(24, 24);
			this.icbRotateCW.SkinPath = "Skin_Data_IconButton";
			this.icbRotateCW.TabIndex = 6;
			this.icbRotateCW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.ttTips.SetToolTipText(this.icbRotateCW, "Rotate Clockwise");
			this.icbRotateCW.Click += new System.EventHandler(this.icbRotateCW_Click);
			// 
			// ttTips
			// 
			this.ttTips.Title = "";
			// 
			// pnlImages
			// 
			this.pnlImages.Controls.Add(this.apbxViewer);
			this.pnlImages.Controls.Add(this.lblStatus);
			this.pnlImages.Controls.Add(this.pnlNext);
			this.pnlImages.Controls.Add(this.pnlPrevious);
			this.pnlImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlImages.Location = new System.Drawing.Point(0, 0);
			this.pnlImages.Name = "pnlImages";
			this.pnlImages.Size = new System.Drawing.Size(790, 509);
			this.pnlImages.TabIndex = 0;
			this.ttTips.SetToolTipText(this.pnlImages, null);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoEllipsis = true;
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblStatus.Location = new System.Drawing.Point(110, 486);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(570, 23);
			this.lblStatus.TabIndex = 3;
			this.lblStatus.Text = "Ready";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ttTips.SetToolTipText(this.lblStatus, null);
			// 
			// pnlNext
			// 
			this.pnlNext.AllowDrop = true;
			this.pnlNext.BackColor = System.Drawing.Color.White;
			this.pnlNext.BackgroundImage = global::Dranefen.ImageViewer.Properties.Resources.BigRightArrow;
			this.pnlNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnlNext.Controls.Add(this.pbxNext);
			this.pnlNext.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlNext.Location = new System.Drawing.Point(680, 0);
			this.pnlNext.Name = "pnlNext";
			this.pnlNext.Size = new System.Drawing.Size(110, 509);
			this.pnlNext.TabIndex = 2;
			this.ttTips.SetToolTipText(this.pnlNext, null);
			this.pnlNext.DragDrop += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragDrop);
			this.pnlNext.DragEnter += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragEnter);
			// 
			// pbxNext
			// 
			this.pbxNext.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbxNext.BackColor = System.Drawing.Color.Transparent;
			this.pbxNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbxNext.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.pbxNext.Image = null;
			this.pbxNext.ImageBackground = Dranefen.GUI.PictureBox.ImageBackgroundOptions.None;
			this.pbxNext.Location = new System.Drawing.Point(5, 197);
			this.pbxNext.Name = "pbxNext";
			this.pbxNext.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
			this.pbxNext.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
			this.pbxNext.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Fit;
			this.pbxNext.Pushed = false;
			this.pbxNext.SeparatorHeight = 5;
			this.pbxNext.Size = new System.Drawing.Size(100, 115);
			this.pbxNext.TabIndex = 0;
			this.pbxNext.Text = "Next";
			this.pbxNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pbxNext.TextBoxSize = new System.Drawing.Size(84, 13);
			this.ttTips.SetToolTipText(this.pbxNext, null);
			this.pbxNext.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxPrevious_Paint);
			this.pbxNext.Click += new System.EventHandler(this.icbNext_Click);
			this.pbxNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.apbxViewer_KeyDown);
			// 
			// pnlPrevious
			// 
			this.pnlPrevious.AllowDrop = true;
			this.pnlPrevious.BackColor = System.Drawing.Color.White;
			this.pnlPrevious.BackgroundImage = global::Dranefen.ImageViewer.Properties.Resources.BigLeftArrow;
			this.pnlPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnlPrevious.Controls.Add(this.pbxPrevious);
			this.pnlPrevious.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlPrevious.Location = new System.Drawing.Point(0, 0);
			this.pnlPrevious.Name = "pnlPrevious";
			this.pnlPrevious.Size = new System.Drawing.Size(110, 509);
			this.pnlPrevious.TabIndex = 1;
			this.ttTips.SetToolTipText(this.pnlPrevious, null);
			this.pnlPrevious.DragDrop += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragDrop);
			this.pnlPrevious.DragEnter += new System.Windows.Forms.DragEventHandler(this.apbxViewer_DragEnter);
			// 
			// pbxPrevious
			// 
			this.pbxPrevious.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pbxPrevious.BackColor = System.Drawing.Color.Transparent;
			this.pbxPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbxPrevious.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.pbxPrevious.Image = null;
			this.pbxPrevious.ImageBackground = Dranefen.GUI.PictureBox.ImageBackgroundOptions.None;
			this.pbxPrevious.Location = new System.Drawing.Point(5, 197);
			this.pbxPrevious.Name = "pbxPrevious";
			this.pbxPrevious.PictureHorizontalAlignment = Dranefen.Thumbnails.HorizontalAlignmentTypes.Center;
			this.pbxPrevious.PictureVerticalAlignment = Dranefen.Thumbnails.VerticalAlignmentTypes.Center;
			this.pbxPrevious.PictureWrap = Dranefen.GUI.PictureBox.ImageFitTypes.Fit;
			this.pbxPrevious.Pushed = false;
			this.pbxPrevious.SeparatorHeight = 5;
			this.pbxPrevious.Size = new System.Drawing.Size(100, 115);
			this.pbxPrevious.TabIndex = 0;
			this.pbxPrevious.Text = "Previous";
			this.pbxPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.pbxPrevious.TextBoxSize = new System.Drawing.Size(84, 13);
			this.ttTips.SetToolTipText(this.pbxPrevious, null);
			this.pbxPrevious.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxPrevious_Paint);
			this.pbxPrevious.Click += new System.EventHandler(this.icbPrevious_Click);
			this.pbxPrevious.KeyDown += new System.Windows.Forms.KeyEventHandler(this.apbxViewer_KeyDown);
			// 
			// controlHider
			// 
			this.controlHider.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.controlHider.Control = this.pnlControls;
			this.controlHider.HideDirection = Dranefen.GUI.Controls.ControlHider.HideDirectionTypes.Down;
			this.controlHider.Image = ((System.Drawing.Image) (resources.GetObject("controlHider1.Image")));
			this.controlHider.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.controlHider.Location = new System.Drawing.Point(365, 2);
			this.controlHider.Name = "controlHider";
			this.controlHider.Size = new System.Drawing.Size(60, 12);
			this.controlHider.SkinPath = "Skin_Data_ControlHider";
			this.controlHider.TabIndex = 4;
			this.controlHider.Text = "";
			this.controlHider.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.controlHider.TextTrimming = System.Drawing.StringTrimming.None;
			this.ttTips.SetToolTipText(this.controlHider, null);
			// 
			// pnlHider
			// 
			this.pnlHider.Controls.Add(this.controlHider);
			this.pnlHider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlHider.Location = new System.Drawing.Point(0, 509);
			this.pnlHider.Name = "pnlHider";
			this.pnlHider.Size = new System.Drawing.Size(790, 16);
			this.pnlHider.TabIndex = 5;
			this.ttTips.SetToolTipText(this.pnlHider, null);
			// 
			// ImageViewerForm
			// 
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "ImageViewerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Image Viewer";
			this.Controls.SetChildIndex(this.ContainerPanel, 0);
			this.ContainerPanel.ResumeLayout(false);
			this.cmsImage.ResumeLayout(false);
			this.cmsQuicks.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.pnlMultiFrame.ResumeLayout(false);
			this.pnlMultiFrame.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.nudFrames)).EndInit();
			this.pnlInnerControls.ResumeLayout(false);
			this.pnlInnerControls.PerformLayout();
			this.pnlImages.ResumeLayout(false);
			this.pnlNext.ResumeLayout(false);
			this.pnlPrevious.ResumeLayout(false);
			this.pnlHider.ResumeLayout(false);
			this.pnlHider.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private Dranefen.GUI.AdvancedPictureBox apbxViewer;
		private System.Windows.Forms.Panel pnlControls;
		private Dranefen.GUI.HorizontalTrackBar htbZoom;
		private Dranefen.GUI.IconButton icbFitAll;
		private System.Windows.Forms.Label lblZoom;
		private Dranefen.GUI.Components.ToolTip ttTips;
		private Dranefen.GUI.IconButton icbActualSize;
		private Dranefen.GUI.IconButton icbPrevious;
		private Dranefen.GUI.IconButton icbNext;
		private Dranefen.GUI.IconButton icbDelete;
		private Dranefen.GUI.IconButton icbEdit;
		private Dranefen.GUI.IconButton icbFlipVertically;
		private Dranefen.GUI.IconButton icbRotateCCW;
		private Dranefen.GUI.IconButton icbFlipHorizontally;
		private Dranefen.GUI.IconButton icbRotateCW;
		private Dranefen.GUI.IconButton icbStartSlideshow;
		private System.Windows.Forms.ContextMenuStrip cmsImage;
		private System.Windows.Forms.ToolStripMenuItem tsmiNext;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrevious;
		private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
		private System.Windows.Forms.ToolStripMenuItem tsmiSlideshow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private Dranefen.GUI.Separator separator1;
		private Dranefen.GUI.Separator separator2;
		private System.Windows.Forms.Panel pnlInnerControls;
		private Dranefen.GUI.Separator separator3;
		private System.Windows.Forms.Panel pnlImages;
		private System.Windows.Forms.Panel pnlNext;
		private Dranefen.GUI.PictureBox pbxNext;
		private System.Windows.Forms.Panel pnlPrevious;
		private Dranefen.GUI.PictureBox pbxPrevious;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsmiImageTracker;
		private System.Windows.Forms.ToolStripMenuItem tsmiDisplayPreviewImages;
		private System.Windows.Forms.Panel pnlMultiFrame;
		private Dranefen.GUI.IconButton icbPreviousFrame;
		private Dranefen.GUI.IconButton icbNextFrame;
		private System.Windows.Forms.NumericUpDown nudFrames;
		private System.Windows.Forms.Label lblFrame;
		private Dranefen.GUI.IconButton icbLaunchVisions;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintImage;
		private Dranefen.GUI.IconButton icbPrint;
		private System.Windows.Forms.ToolStripMenuItem tsmiEditMeta;
		private System.Windows.Forms.ToolStripMenuItem tsmiQuickEdit;
		private Dranefen.GUI.IconButton icbMoreQuicks;
		private System.Windows.Forms.ContextMenuStrip cmsQuicks;
		private System.Windows.Forms.ToolStripMenuItem tsmiResize;
		private System.Windows.Forms.ToolStripMenuItem tsmiResize800x600;
		private System.Windows.Forms.ToolStripMenuItem tsmiResize1024x768;
		private System.Windows.Forms.ToolStripMenuItem tsmiResize1920x1440;
		private System.Windows.Forms.ToolStripMenuItem tsmiReduceBy50;
		private System.Windows.Forms.ToolStripMenuItem tsmiEnlargeBy100;
		private System.Windows.Forms.ToolStripMenuItem tsmiRotate;
		private System.Windows.Forms.ToolStripMenuItem tsmiRotateClockwise;
		private System.Windows.Forms.ToolStripMenuItem tsmiRotateCounterclockwise;
		private System.Windows.Forms.ToolStripMenuItem tsmiFlip;
		private System.Windows.Forms.ToolStripMenuItem tsmiFlipHorizontally;
		private System.Windows.Forms.ToolStripMenuItem tsmiFlipVertically;
		private System.Windows.Forms.ToolStripMenuItem tsmiFix;
		private System.Windows.Forms.ToolStripMenuItem tsmiFixBrightness;
		private System.Windows.Forms.ToolStripMenuItem tsmiFixLevels;
		private System.Windows.Forms.ToolStripMenuItem tsmiRemoveNoise;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Panel pnlHider;
		private Dranefen.GUI.Controls.ControlHider controlHider;
	}
}
