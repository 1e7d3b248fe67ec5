using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Showroom.Properties;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment
	{
		#region Designer variables

		private IconButton btnFormationType;
		private IconButton btnConfigureView;
		private IconButton PlcZ0Sto9j;
		private IconButton MOrZyeJBgL;
		private IconButton kwKHRuGoiM;
		private IconButton qhdH4brJZP;
		private IconButton hNZZv4iWk6;
		private SimplePanel fw;
		private IconButton gVgH3AxRwC;
		private IconButton ss5OFJTHCx;
		private IconButton fh;
		private TrackBar LTWZ89gKak;
		// Reached only by handlers of events the showroom does not raise.
		private Control TH8OijxXQh;
		private Control r9kZrlV0YY;
		private Control fx;

		private ToolStripMenuItem TOcZQRT8iQ;
		private ToolStripMenuItem fi;
		private ToolStripMenuItem oJnOJ9upDv;
		private ToolStripMenuItem VV1OrYDjmU;

		private ToolStripMenuItem tgTOyVWWW1;
		private ToolStripMenuItem c1oOdBjWHt;
		private ToolStripMenuItem fqDZmgqwgp;
		private ToolStripMenuItem ueMZ5Kh3tV;
		private ToolStripMenuItem fl;
		private ToolStripMenuItem t6ROhcg7V8;
		private ToolStripMenuItem gc;
		private ToolStripMenuItem RliHblBldL;
		private ToolStripSeparator JqbHHwuFf9;
		private ToolStripMenuItem fn;
		private ToolStripMenuItem xumHgmwIug;
		private ToolStripMenuItem A88HuSRyM5;

		private ToolStripMenuItem TaXZ4SMULv;

		private ContextMenuStrip cmsFormationsTypes;
		private ToolStripMenuItem tsmiTour;
		private ToolStripMenuItem nDGHNG40Xk;
		private ToolStripMenuItem p6TZcNRCtj;
		private ToolStripMenuItem yiLZYCHKKM;
		private ToolStripMenuItem ft;
		private ToolStripMenuItem l1mZgHfSDg;
		private ToolStripMenuItem fu;

		private ContextMenuStrip cmsCameraSwing;
		private ToolStripMenuItem tsmiSwingOff;
		private ToolStripMenuItem bWAO7GVah9;
		private ToolStripMenuItem n0aZAO3u2e;
		private ToolStripMenuItem DlxOLlPA0N;
		private ToolStripMenuItem Ap6Oo7CUsv;
		private ToolStripMenuItem PvhO2FGlbR;
		private ToolStripMenuItem IqUZoxPKVc;
		private ToolStripMenuItem TkdZtyWnKO;

		private ContextMenuStrip fz;
		private ToolStripMenuItem SDWZ1JyeWH;
		private ToolStripMenuItem QGrZSijZbg;
		private ToolStripMenuItem evQZ7IrVTj;
		private ToolStripMenuItem ODjZEcIKsN;
		private ToolStripMenuItem xyJZJlUXKl;

		#endregion

		private void InitializeComponent()
		{
			this.wkEOpd2e0o = new Container();
			this.IqVOAh1UHa = new Dranefen.GUI.Components.ToolTip();

			// General menu
			this.showroomMenuItem1 = new ToolStripMenuItem("Open folder...", null, this.menuOpenFolder_Click);
			this.TOcZQRT8iQ = new ToolStripMenuItem("Refresh focused board", null, this.menuRefreshFocusedBoard_Click);
			this.showroomMenuItem3 = new ToolStripMenuItem("Arrange boards", null, this.menuArrangeBoards_Click);
			this.showroomMenuItem4 = new ToolStripMenuItem("Select all boards", null, this.menuSelectAllBoards_Click);
			this.showroomMenuItem5 = new ToolStripMenuItem("Clear selection", null, this.menuClearBoardSelection_Click);
			this.fi = new ToolStripMenuItem("Close selected boards", null, this.menuCloseSelectedBoards_Click);
			this.showroomMenuItem7 = new ToolStripMenuItem("Reset view", null, this.menuResetView_Click);
			this.showroomMenuItem8 = new ToolStripMenuItem("Tour", null, this.tourMenuItem_Click);
			this.btnBoardFocusClickToFocus = new ToolStripMenuItem("Click to focus", null, this.btnBoardFocusClickToFocus_Click);
			this.btnBoardFocusClickToFocus.Checked = true;
			this.btnBoardFocusFocusFollowMouse = new ToolStripMenuItem("Focus follows the mouse", null, this.btnBoardFocusFocusFollowMouse_Click);
			this.oJnOJ9upDv = new ToolStripMenuItem("Bring boards to the camera");
			this.VV1OrYDjmU = new ToolStripMenuItem("Take the camera to boards");
			this.boardFocusMenuItem = new ToolStripMenuItem("Focus");
			this.boardFocusMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.btnBoardFocusClickToFocus, this.btnBoardFocusFocusFollowMouse, new ToolStripSeparator(), this.oJnOJ9upDv, this.VV1OrYDjmU });
			this.showroomMenuItem2 = new ToolStripMenuItem("Quick edit panel", null, this.showDescriptionToolStripMenuItem_Click);
			this.showroomMenuItem9 = new ToolStripMenuItem("Animation", null, this.menuAnimation_Click);
			this.showroomMenuItem9.Checked = true;
			this.showroomMenuStrip = new ShowroomMenuStrip();
			this.showroomMenuStrip.Items.AddRange(new ToolStripItem[] { this.showroomMenuItem1, this.TOcZQRT8iQ, this.showroomMenuItem3, new ToolStripSeparator(), this.showroomMenuItem4, this.showroomMenuItem5, this.fi, new ToolStripSeparator(), this.showroomMenuItem7, this.showroomMenuItem8, this.boardFocusMenuItem, this.showroomMenuItem2, this.showroomMenuItem9 });

			// Board menu
			this.tgTOyVWWW1 = new ToolStripMenuItem();
			this.tgTOyVWWW1.Paint += new PaintEventHandler(this.OnMenuHeaderPaint);
			this.c1oOdBjWHt = new ToolStripMenuItem(Resources.Zoom_In, null, this.boardMenuFocus_Click);
			this.fqDZmgqwgp = new ToolStripMenuItem("Refresh", null, this.boardMenuRefresh_Click);
			this.boardMenuItem1 = new ToolStripMenuItem("Select all", null, this.boardMenuSelectAll_Click);
			this.ueMZ5Kh3tV = new ToolStripMenuItem("Clear selection", null, this.boardMenuClearSelection_Click);
			this.fl = new ToolStripMenuItem("Rotate selected clockwise", null, this.tsmiRotateRight_Click);
			this.boardMenuItem2 = new ToolStripMenuItem("Maximize", null, this.boardMenuMaximize_Click);
			this.boardMenuItem3 = new ToolStripMenuItem("Sort", null, this.boardMenuSort_Click);
			this.boardMenuItem4 = new ToolStripMenuItem("Slideshow", null, this.boardMenuSlideshow_Click);
			this.t6ROhcg7V8 = new ToolStripMenuItem();
			this.gc = new ToolStripMenuItem("Close selected boards", null, this.boardMenuCloseSelected_Click);
			this.RliHblBldL = new ToolStripMenuItem("Remove other boards", null, this.boardMenuRemoveOthers_Click);
			this.JqbHHwuFf9 = new ToolStripSeparator();
			this.fn = new ToolStripMenuItem("Properties", null, this.ShowPropertiesToolStripMenuItemClick);
			this.xumHgmwIug = new ToolStripMenuItem("Open folder", null, this.showExplorerContextMenuItem_Click);
			this.A88HuSRyM5 = new ToolStripMenuItem("Photo manager", null, this.showPhotomanagerMenuItem_Click);
			this.boardMenuStrip = new ShowroomMenuStrip();
			this.boardMenuStrip.Items.AddRange(new ToolStripItem[] { this.tgTOyVWWW1, this.c1oOdBjWHt, this.fqDZmgqwgp, new ToolStripSeparator(), this.boardMenuItem1, this.ueMZ5Kh3tV, this.fl, new ToolStripSeparator(), this.boardMenuItem2, this.boardMenuItem3, this.boardMenuItem4, this.t6ROhcg7V8, new ToolStripSeparator(), this.gc, this.RliHblBldL, this.JqbHHwuFf9, this.fn, this.xumHgmwIug, this.A88HuSRyM5 });

			// Thumbnail menu
			this.TaXZ4SMULv = new ToolStripMenuItem();
			this.TaXZ4SMULv.Paint += new PaintEventHandler(this.OnMenuHeaderPaint);
			this.thumbnailMenuItem1 = new ToolStripMenuItem("View", null, this.thumbnailMenuView_Click);
			this.thumbnailMenuItem2 = new ToolStripMenuItem("Edit", null, this.thumbnailMenuEdit_Click);
			this.thumbnailMenuItem3 = new ToolStripMenuItem("Edit EXIF...", null, this.thumbnailMenuExif_Click);
			this.thumbnailMenuItem4 = new ToolStripMenuItem("Properties", null, this.showFileContextMenuItem_Click);
			this.thumbnailMenuStrip = new ShowroomMenuStrip();
			this.thumbnailMenuStrip.Items.AddRange(new ToolStripItem[] { this.TaXZ4SMULv, this.thumbnailMenuItem1, this.thumbnailMenuItem2, this.thumbnailMenuItem3, new ToolStripSeparator(), this.thumbnailMenuItem4 });

			// Formations menu
			this.tsmiTour = new ToolStripMenuItem(null, null, this.tourMenuItem_Click);
			this.nDGHNG40Xk = new ToolStripMenuItem("Cylinder", Resources.FormationCylinder, this.tsmiCylinder_Click);
			this.p6TZcNRCtj = new ToolStripMenuItem("Colosseum", Resources.FormationColosseum, this.tsmiColosseum_Click);
			this.yiLZYCHKKM = new ToolStripMenuItem("Horizontal wheel", Resources.FormationHorizontalWheel, this.tsmiHorizontalWheel_Click);
			this.ft = new ToolStripMenuItem("Vertical wheel", Resources.FormationVerticalWheel, this.tsmiVerticalWheel_Click);
			this.l1mZgHfSDg = new ToolStripMenuItem("Discs", Resources.FormationDiscs, this.tsmiDiscs_Click);
			this.fu = new ToolStripMenuItem("Carousel", Resources.FormationCarousel, this.tsmiCarousel_Click);
			this.cmsFormationsTypes = new ContextMenuStrip(this.wkEOpd2e0o);
			this.cmsFormationsTypes.Items.AddRange(new ToolStripItem[] { this.tsmiTour, new ToolStripSeparator(), this.nDGHNG40Xk, this.p6TZcNRCtj, this.yiLZYCHKKM, this.ft, this.l1mZgHfSDg, this.fu });

			// Camera menu
			this.tsmiSwingOff = new ToolStripMenuItem(this.ON_SWING, null, this.btnCameraSwingMode_Click);
			this.bWAO7GVah9 = new ToolStripMenuItem("Swing increase", null, this.tsmiSwingIncrease_Click);
			this.n0aZAO3u2e = new ToolStripMenuItem("Swing decrease", null, this.tsmiSwingDecrease_Click);
			this.DlxOLlPA0N = new ToolStripMenuItem("Reset view", null, this.tsmiResetView_Click);
			this.Ap6Oo7CUsv = new ToolStripMenuItem("Start tour", Resources.TourPlay, this.tsmiTourPlay_Click);
			this.PvhO2FGlbR = new ToolStripMenuItem("Stop tour", Resources.TourStop, this.tsmiTourStop_Click);
			this.IqUZoxPKVc = new ToolStripMenuItem("Clean up", null, this.tsmiCleanUp_Click);
			this.TkdZtyWnKO = new ToolStripMenuItem("Grid", null, this.tsmiGrid_Click);
			this.cmsCameraSwing = new ContextMenuStrip(this.wkEOpd2e0o);
			this.cmsCameraSwing.Items.AddRange(new ToolStripItem[] { this.tsmiSwingOff, this.bWAO7GVah9, this.n0aZAO3u2e, this.DlxOLlPA0N, new ToolStripSeparator(), this.Ap6Oo7CUsv, this.PvhO2FGlbR, new ToolStripSeparator(), this.IqUZoxPKVc, this.TkdZtyWnKO });

			// Quick edit menu
			this.SDWZ1JyeWH = new ToolStripMenuItem("Rotate counter-clockwise", null, this.tsmiRotateLeft_Click);
			this.QGrZSijZbg = new ToolStripMenuItem("Rotate clockwise", null, this.tsmiRotateRight_Click);
			this.evQZ7IrVTj = new ToolStripMenuItem("Mirror vertically", null, this.tsmiMirrorVertical_Click);
			this.ODjZEcIKsN = new ToolStripMenuItem("Mirror horizontally", null, this.tsmiMirrorHorizontal_Click);
			this.xyJZJlUXKl = new ToolStripMenuItem("Reset focused board", null, this.tsmiEditImage_Click);
			this.fz = new ContextMenuStrip(this.wkEOpd2e0o);
			this.fz.Items.AddRange(new ToolStripItem[] { this.SDWZ1JyeWH, this.QGrZSijZbg, this.evQZ7IrVTj, this.ODjZEcIKsN, new ToolStripSeparator(), this.xyJZJlUXKl });

			// Folder drag menu
			this.folderDragMenuItem1 = new ToolStripMenuItem("Add folder and sub-folders", null, this.OnAddFolderWithSubfoldersClick);
			this.folderDragFolderOnly = new ToolStripMenuItem("Add folder only", null, this.OnAddFolderClick);
			this.folderDragChildFolders = new ToolStripMenuItem("Add sub-folders only", null, this.OnAddSubfoldersOnlyClick);
			this.folderDragContextMenu = new ContextMenuStrip(this.wkEOpd2e0o);
			this.folderDragContextMenu.Items.AddRange(new ToolStripItem[] { this.folderDragMenuItem1, this.folderDragFolderOnly, this.folderDragChildFolders });

			// Showroom
			this.showroom = new ShowroomControl();
			this.showroom.Dock = DockStyle.Fill;
			this.showroom.AllowDrop = true;
			this.showroom.GeneralContextMenu = this.showroomMenuStrip;
			this.showroom.BoardContextMenu = this.boardMenuStrip;
			this.showroom.ThumbnailContextMenu = this.thumbnailMenuStrip;
			this.showroom.DragOver += new DragEventHandler(this.selImg_DragOver);
			this.showroom.DragDrop += new DragEventHandler(this.selImg_DragDrop);
			this.showroom.KeyDown += new KeyEventHandler(this.OnShowroomKeyDown);
			this.showroom.KeyUp += new KeyEventHandler(this.OnShowroomKeyUp);
			this.showroom.Paint += new PaintEventHandler(this.showroom_Paint);
			this.showroom.ItemClicked += new ItemEventHandler(this.showroom_ItemClicked);
			this.showroom.ItemEntered += new ItemEventHandler(this.showroom_ItemEntered);
			this.showroom.ItemMouseWheel += new ItemEventHandler(this.showDescriptionMenuItem_Click);
			this.showroom.FullScreenModeChanged += new System.EventHandler(this.showroom_ExitFullScreen);
			this.showroom.ThumbnailsSelectionChanged += new System.EventHandler(this.showroom_StateChanged);
			this.showroom.GeneralContextItemSelecting += new ContextMenuShow(this.showroom_ContextItemSelecting3);
			this.showroom.BoardContextItemSelecting += new ContextMenuShow(this.showroom_ContextItemSelecting2);
			this.showroom.ThumbnailContextItemSelecting += new ContextMenuShow(this.showroom_ContextItemSelecting);
			this.showroom.Boards.BoardAdded += new BoardEventEventHandler(this.showroom_Boards_BoardAdded);
			this.showroom.Boards.BoardRemoved += new BoardEventEventHandler(this.showroom_Boards_BoardRemoved);
			this.showroom.Boards.FocusedChanged += new BoardEventEventHandler(this.showroom_Boards_FocusedChanged);
			this.showroom.Boards.ValidateBoardState += new BoardStateEventHandler(this.showroom_Boards_ValidateBoardState);

			// Thumbnails level
			this.vsbThumbnailsLevel = new VScrollBar();
			this.vsbThumbnailsLevel.Dock = DockStyle.Right;
			this.vsbThumbnailsLevel.ValueChanged += new System.EventHandler(this.vsbThumbnailsLevel_ValueChanged);
			this.vsbThumbnailsLevel.GotFocus += new System.EventHandler(this.vsbThumbnailsLevel_GotFocus);
			this.vsbThumbnailsLevel.LostFocus += new System.EventHandler(this.vsbThumbnailsLevel_LostFocus);
			this.vsbThumbnailsLevel.MouseEnter += new System.EventHandler(this.vsbThumbnailsLevel_MouseEnter);
			this.vsbThumbnailsLevel.Scroll += new ScrollEventHandler(this.showThumbnailsToolStripMenuItem_Scroll);
			this.contentPanel = new SimplePanel();
			this.contentPanel.Dock = DockStyle.Fill;
			this.contentPanel.Controls.Add(this.showroom);
			this.contentPanel.Controls.Add(this.vsbThumbnailsLevel);

			// Toolbar
			this.btnFormationType = new IconButton();
			this.btnFormationType.Text = "Formation";
			this.btnFormationType.Click += new System.EventHandler(this.btnFormationType_Click);
			this.btnConfigureView = new IconButton();
			this.btnConfigureView.Text = "Camera";
			this.btnConfigureView.Click += new System.EventHandler(this.btnConfigureView_Click);
			this.PlcZ0Sto9j = new IconButton();
			this.PlcZ0Sto9j.Text = "<";
			this.PlcZ0Sto9j.Click += new System.EventHandler(this.btnRotateCounterClockwise_Click);
			this.MOrZyeJBgL = new IconButton();
			this.MOrZyeJBgL.Text = ">";
			this.MOrZyeJBgL.Click += new System.EventHandler(this.btnRotateClockwise_Click);
			this.kwKHRuGoiM = new IconButton();
			this.kwKHRuGoiM.Text = "Unfocus";
			this.kwKHRuGoiM.Click += new System.EventHandler(this.showPictureToolStripMenuItem_Click);
			this.qhdH4brJZP = new IconButton();
			this.qhdH4brJZP.Text = "Tour";
			this.qhdH4brJZP.Click += new System.EventHandler(this.btnTouring_Click);
			this.hNZZv4iWk6 = new IconButton();
			this.hNZZv4iWk6.Image = Resources.soWmxamyYD();
			this.hNZZv4iWk6.Click += new System.EventHandler(this.tsmiZoomShotUserOptions_Click);
			this.gVgH3AxRwC = new IconButton();
			this.gVgH3AxRwC.Text = "Quick edit";
			this.gVgH3AxRwC.Click += new System.EventHandler(this.thumbnailContextMenuBtn_Click);
			this.ss5OFJTHCx = new IconButton();
			this.ss5OFJTHCx.Text = "Left";
			this.ss5OFJTHCx.Click += new System.EventHandler(this.tsmiRotateLeft_Click);
			this.fh = new IconButton();
			this.fh.Text = "Right";
			this.fh.Click += new System.EventHandler(this.tsmiRotateRight_Click);
			this.fw = new SimplePanel();
			this.fw.Dock = DockStyle.Left;
			this.fw.Width = 192;
			this.cs8Z2YJWjL = new IconButton();
			this.aEwZiNNCj8 = new IconButton();
			this.LTWZ89gKak = new TrackBar();
			this.LTWZ89gKak.Dock = DockStyle.Left;
			this.LTWZ89gKak.Width = 120;
			this.LTWZ89gKak.TickStyle = TickStyle.None;
			this.LTWZ89gKak.Minimum = 10;
			this.LTWZ89gKak.Maximum = 1000;
			this.LTWZ89gKak.LargeChange = 10;
			this.LTWZ89gKak.Value = 100;
			this.LTWZ89gKak.Scroll += new System.EventHandler(this.tbControlSpeed_Scroll);
			this.LTWZ89gKak.MouseClick += new MouseEventHandler(this.tbControlSpeed_MouseClick);
			this.LTWZ89gKak.ValueChanged += new System.EventHandler(this.OnCameraSwingChanged);
			this.Em5ZztPC2i = new Label();
			this.Em5ZztPC2i.Dock = DockStyle.Fill;
			this.Em5ZztPC2i.TextAlign = ContentAlignment.MiddleLeft;
			this.toolbarPanel = new SimplePanel();
			this.toolbarPanel.Dock = DockStyle.Top;
			this.toolbarPanel.Height = 32;
			this.toolbarPanel.Controls.Add(this.Em5ZztPC2i);
			foreach (Control control in new Control[] { this.aEwZiNNCj8, this.cs8Z2YJWjL, this.LTWZ89gKak, this.fw, this.hNZZv4iWk6, this.qhdH4brJZP, this.kwKHRuGoiM, this.MOrZyeJBgL, this.PlcZ0Sto9j, this.btnConfigureView, this.btnFormationType })
			{
				if (control is IconButton)
				{
					control.Dock = DockStyle.Left;
					control.Width = control.Text.Length > 1 ? 64 : 32;
				}
				this.toolbarPanel.Controls.Add(control);
			}
			foreach (Control control in new Control[] { this.fh, this.ss5OFJTHCx, this.gVgH3AxRwC })
			{
				control.Dock = DockStyle.Left;
				control.Width = 64;
				this.fw.Controls.Add(control);
			}

			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.toolbarPanel);
			this.Size = new Size(640, 480);
		}
	}
}
