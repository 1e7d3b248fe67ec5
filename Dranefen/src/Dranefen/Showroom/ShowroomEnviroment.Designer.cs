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
		private IconButton btnRotateCounterClockwise;
		private IconButton btnRotateClockwise;
		private IconButton btnUnfocus;
		private IconButton btnTouring;
		private IconButton btnFullScreen;
		private SimplePanel quickEditPanel;
		private IconButton btnQuickEdit;
		private IconButton btnRotateLeft;
		private IconButton btnRotateRight;
		private TrackBar tbThumbnailSize;
		// Reached only by handlers of events the showroom does not raise.
		private Control boardPopupControl;
		private Control boardToggleButton;
		private Control gcProgressControl;

		private ToolStripMenuItem menuRefreshFocusedBoard;
		private ToolStripMenuItem menuCloseSelectedBoards;
		private ToolStripMenuItem menuBringBoardsToCamera;
		private ToolStripMenuItem menuTakeCameraToBoards;

		private ToolStripMenuItem boardMenuHeader;
		private ToolStripMenuItem boardMenuFocus;
		private ToolStripMenuItem boardMenuRefresh;
		private ToolStripMenuItem boardMenuClearSelection;
		private ToolStripMenuItem boardMenuRotateSelected;
		private ToolStripMenuItem boardMenuAddAlbum;
		private ToolStripMenuItem boardMenuCloseSelected;
		private ToolStripMenuItem boardMenuRemoveOthers;
		private ToolStripSeparator boardMenuPropertiesSeparator;
		private ToolStripMenuItem boardMenuProperties;
		private ToolStripMenuItem boardMenuOpenFolder;
		private ToolStripMenuItem boardMenuPhotoManager;

		private ToolStripMenuItem thumbnailMenuHeader;

		private ContextMenuStrip cmsFormationsTypes;
		private ToolStripMenuItem tsmiTour;
		private ToolStripMenuItem tsmiCylinder;
		private ToolStripMenuItem tsmiColosseum;
		private ToolStripMenuItem tsmiHorizontalWheel;
		private ToolStripMenuItem tsmiVerticalWheel;
		private ToolStripMenuItem tsmiDiscs;
		private ToolStripMenuItem tsmiCarousel;

		private ContextMenuStrip cmsCameraSwing;
		private ToolStripMenuItem tsmiSwingOff;
		private ToolStripMenuItem tsmiSwingIncrease;
		private ToolStripMenuItem tsmiSwingDecrease;
		private ToolStripMenuItem tsmiResetView;
		private ToolStripMenuItem tsmiTourPlay;
		private ToolStripMenuItem tsmiTourStop;
		private ToolStripMenuItem tsmiCleanUp;
		private ToolStripMenuItem tsmiGrid;

		private ContextMenuStrip cmsQuickEdit;
		private ToolStripMenuItem tsmiRotateLeft;
		private ToolStripMenuItem tsmiRotateRight;
		private ToolStripMenuItem tsmiMirrorVertical;
		private ToolStripMenuItem tsmiMirrorHorizontal;
		private ToolStripMenuItem tsmiResetFocusedBoard;

		#endregion

		private void InitializeComponent()
		{
			this.components = new Container();
			this.toolTip = new Dranefen.GUI.Components.ToolTip();

			// General menu
			this.menuOpenFolder = new ToolStripMenuItem("Open folder...", null, this.menuOpenFolder_Click);
			this.menuRefreshFocusedBoard = new ToolStripMenuItem("Refresh focused board", null, this.menuRefreshFocusedBoard_Click);
			this.menuArrangeBoards = new ToolStripMenuItem("Arrange boards", null, this.menuArrangeBoards_Click);
			this.menuSelectAllBoards = new ToolStripMenuItem("Select all boards", null, this.menuSelectAllBoards_Click);
			this.menuClearBoardSelection = new ToolStripMenuItem("Clear selection", null, this.menuClearBoardSelection_Click);
			this.menuCloseSelectedBoards = new ToolStripMenuItem("Close selected boards", null, this.menuCloseSelectedBoards_Click);
			this.menuResetView = new ToolStripMenuItem("Reset view", null, this.menuResetView_Click);
			this.menuTour = new ToolStripMenuItem("Tour", null, this.tourMenuItem_Click);
			this.btnBoardFocusClickToFocus = new ToolStripMenuItem("Click to focus", null, this.btnBoardFocusClickToFocus_Click);
			this.btnBoardFocusClickToFocus.Checked = true;
			this.btnBoardFocusFocusFollowMouse = new ToolStripMenuItem("Focus follows the mouse", null, this.btnBoardFocusFocusFollowMouse_Click);
			this.menuBringBoardsToCamera = new ToolStripMenuItem("Bring boards to the camera");
			this.menuTakeCameraToBoards = new ToolStripMenuItem("Take the camera to boards");
			this.boardFocusMenuItem = new ToolStripMenuItem("Focus");
			this.boardFocusMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.btnBoardFocusClickToFocus, this.btnBoardFocusFocusFollowMouse, new ToolStripSeparator(), this.menuBringBoardsToCamera, this.menuTakeCameraToBoards });
			this.menuQuickEdit = new ToolStripMenuItem("Quick edit panel", null, this.menuQuickEdit_Click);
			this.menuAnimation = new ToolStripMenuItem("Animation", null, this.menuAnimation_Click);
			this.menuAnimation.Checked = true;
			this.showroomMenuStrip = new ShowroomMenuStrip();
			this.showroomMenuStrip.Items.AddRange(new ToolStripItem[] { this.menuOpenFolder, this.menuRefreshFocusedBoard, this.menuArrangeBoards, new ToolStripSeparator(), this.menuSelectAllBoards, this.menuClearBoardSelection, this.menuCloseSelectedBoards, new ToolStripSeparator(), this.menuResetView, this.menuTour, this.boardFocusMenuItem, this.menuQuickEdit, this.menuAnimation });

			// Board menu
			this.boardMenuHeader = new ToolStripMenuItem();
			this.boardMenuHeader.Paint += new PaintEventHandler(this.OnMenuHeaderPaint);
			this.boardMenuFocus = new ToolStripMenuItem(Resources.Zoom_In, null, this.boardMenuFocus_Click);
			this.boardMenuRefresh = new ToolStripMenuItem("Refresh", null, this.boardMenuRefresh_Click);
			this.boardMenuSelectAll = new ToolStripMenuItem("Select all", null, this.boardMenuSelectAll_Click);
			this.boardMenuClearSelection = new ToolStripMenuItem("Clear selection", null, this.boardMenuClearSelection_Click);
			this.boardMenuRotateSelected = new ToolStripMenuItem("Rotate selected clockwise", null, this.tsmiRotateRight_Click);
			this.boardMenuMaximize = new ToolStripMenuItem("Maximize", null, this.boardMenuMaximize_Click);
			this.boardMenuSort = new ToolStripMenuItem("Sort", null, this.boardMenuSort_Click);
			this.boardMenuSlideshow = new ToolStripMenuItem("Slideshow", null, this.boardMenuSlideshow_Click);
			this.boardMenuAddAlbum = new ToolStripMenuItem();
			this.boardMenuCloseSelected = new ToolStripMenuItem("Close selected boards", null, this.boardMenuCloseSelected_Click);
			this.boardMenuRemoveOthers = new ToolStripMenuItem("Remove other boards", null, this.boardMenuRemoveOthers_Click);
			this.boardMenuPropertiesSeparator = new ToolStripSeparator();
			this.boardMenuProperties = new ToolStripMenuItem("Properties", null, this.ShowPropertiesToolStripMenuItemClick);
			this.boardMenuOpenFolder = new ToolStripMenuItem("Open folder", null, this.showExplorerContextMenuItem_Click);
			this.boardMenuPhotoManager = new ToolStripMenuItem("Photo manager", null, this.showPhotomanagerMenuItem_Click);
			this.boardMenuStrip = new ShowroomMenuStrip();
			this.boardMenuStrip.Items.AddRange(new ToolStripItem[] { this.boardMenuHeader, this.boardMenuFocus, this.boardMenuRefresh, new ToolStripSeparator(), this.boardMenuSelectAll, this.boardMenuClearSelection, this.boardMenuRotateSelected, new ToolStripSeparator(), this.boardMenuMaximize, this.boardMenuSort, this.boardMenuSlideshow, this.boardMenuAddAlbum, new ToolStripSeparator(), this.boardMenuCloseSelected, this.boardMenuRemoveOthers, this.boardMenuPropertiesSeparator, this.boardMenuProperties, this.boardMenuOpenFolder, this.boardMenuPhotoManager });

			// Thumbnail menu
			this.thumbnailMenuHeader = new ToolStripMenuItem();
			this.thumbnailMenuHeader.Paint += new PaintEventHandler(this.OnMenuHeaderPaint);
			this.thumbnailMenuView = new ToolStripMenuItem("View", null, this.thumbnailMenuView_Click);
			this.thumbnailMenuEdit = new ToolStripMenuItem("Edit", null, this.thumbnailMenuEdit_Click);
			this.thumbnailMenuExif = new ToolStripMenuItem("Edit EXIF...", null, this.thumbnailMenuExif_Click);
			this.thumbnailMenuProperties = new ToolStripMenuItem("Properties", null, this.showFileContextMenuItem_Click);
			this.thumbnailMenuStrip = new ShowroomMenuStrip();
			this.thumbnailMenuStrip.Items.AddRange(new ToolStripItem[] { this.thumbnailMenuHeader, this.thumbnailMenuView, this.thumbnailMenuEdit, this.thumbnailMenuExif, new ToolStripSeparator(), this.thumbnailMenuProperties });

			// Formations menu
			this.tsmiTour = new ToolStripMenuItem(null, null, this.tourMenuItem_Click);
			this.tsmiCylinder = new ToolStripMenuItem("Cylinder", Resources.FormationCylinder, this.tsmiCylinder_Click);
			this.tsmiColosseum = new ToolStripMenuItem("Colosseum", Resources.FormationColosseum, this.tsmiColosseum_Click);
			this.tsmiHorizontalWheel = new ToolStripMenuItem("Horizontal wheel", Resources.FormationHorizontalWheel, this.tsmiHorizontalWheel_Click);
			this.tsmiVerticalWheel = new ToolStripMenuItem("Vertical wheel", Resources.FormationVerticalWheel, this.tsmiVerticalWheel_Click);
			this.tsmiDiscs = new ToolStripMenuItem("Discs", Resources.FormationDiscs, this.tsmiDiscs_Click);
			this.tsmiCarousel = new ToolStripMenuItem("Carousel", Resources.FormationCarousel, this.tsmiCarousel_Click);
			this.cmsFormationsTypes = new ContextMenuStrip(this.components);
			this.cmsFormationsTypes.Items.AddRange(new ToolStripItem[] { this.tsmiTour, new ToolStripSeparator(), this.tsmiCylinder, this.tsmiColosseum, this.tsmiHorizontalWheel, this.tsmiVerticalWheel, this.tsmiDiscs, this.tsmiCarousel });

			// Camera menu
			this.tsmiSwingOff = new ToolStripMenuItem(this.ON_SWING, null, this.btnCameraSwingMode_Click);
			this.tsmiSwingIncrease = new ToolStripMenuItem("Swing increase", null, this.tsmiSwingIncrease_Click);
			this.tsmiSwingDecrease = new ToolStripMenuItem("Swing decrease", null, this.tsmiSwingDecrease_Click);
			this.tsmiResetView = new ToolStripMenuItem("Reset view", null, this.tsmiResetView_Click);
			this.tsmiTourPlay = new ToolStripMenuItem("Start tour", Resources.TourPlay, this.tsmiTourPlay_Click);
			this.tsmiTourStop = new ToolStripMenuItem("Stop tour", Resources.TourStop, this.tsmiTourStop_Click);
			this.tsmiCleanUp = new ToolStripMenuItem("Clean up", null, this.tsmiCleanUp_Click);
			this.tsmiGrid = new ToolStripMenuItem("Grid", null, this.tsmiGrid_Click);
			this.cmsCameraSwing = new ContextMenuStrip(this.components);
			this.cmsCameraSwing.Items.AddRange(new ToolStripItem[] { this.tsmiSwingOff, this.tsmiSwingIncrease, this.tsmiSwingDecrease, this.tsmiResetView, new ToolStripSeparator(), this.tsmiTourPlay, this.tsmiTourStop, new ToolStripSeparator(), this.tsmiCleanUp, this.tsmiGrid });

			// Quick edit menu
			this.tsmiRotateLeft = new ToolStripMenuItem("Rotate counter-clockwise", null, this.tsmiRotateLeft_Click);
			this.tsmiRotateRight = new ToolStripMenuItem("Rotate clockwise", null, this.tsmiRotateRight_Click);
			this.tsmiMirrorVertical = new ToolStripMenuItem("Mirror vertically", null, this.tsmiMirrorVertical_Click);
			this.tsmiMirrorHorizontal = new ToolStripMenuItem("Mirror horizontally", null, this.tsmiMirrorHorizontal_Click);
			this.tsmiResetFocusedBoard = new ToolStripMenuItem("Reset focused board", null, this.tsmiResetFocusedBoard_Click);
			this.cmsQuickEdit = new ContextMenuStrip(this.components);
			this.cmsQuickEdit.Items.AddRange(new ToolStripItem[] { this.tsmiRotateLeft, this.tsmiRotateRight, this.tsmiMirrorVertical, this.tsmiMirrorHorizontal, new ToolStripSeparator(), this.tsmiResetFocusedBoard });

			// Folder drag menu
			this.folderDragFolderAndChildFolders = new ToolStripMenuItem("Add folder and sub-folders", null, this.OnAddFolderWithSubfoldersClick);
			this.folderDragFolderOnly = new ToolStripMenuItem("Add folder only", null, this.OnAddFolderClick);
			this.folderDragChildFolders = new ToolStripMenuItem("Add sub-folders only", null, this.OnAddSubfoldersOnlyClick);
			this.folderDragContextMenu = new ContextMenuStrip(this.components);
			this.folderDragContextMenu.Items.AddRange(new ToolStripItem[] { this.folderDragFolderAndChildFolders, this.folderDragFolderOnly, this.folderDragChildFolders });

			// Showroom
			this.showroom = new ShowroomControl();
			this.showroom.Dock = DockStyle.Fill;
			this.showroom.AllowDrop = true;
			this.showroom.GeneralContextMenu = this.showroomMenuStrip;
			this.showroom.BoardContextMenu = this.boardMenuStrip;
			this.showroom.ThumbnailContextMenu = this.thumbnailMenuStrip;
			this.showroom.DragOver += new DragEventHandler(this.showroom_DragOver);
			this.showroom.DragDrop += new DragEventHandler(this.showroom_DragDrop);
			this.showroom.KeyDown += new KeyEventHandler(this.OnShowroomKeyDown);
			this.showroom.KeyUp += new KeyEventHandler(this.OnShowroomKeyUp);
			this.showroom.Paint += new PaintEventHandler(this.showroom_Paint);
			this.showroom.ItemClicked += new ItemEventHandler(this.showroom_ItemClicked);
			this.showroom.ItemEntered += new ItemEventHandler(this.showroom_ItemEntered);
			this.showroom.ItemMouseWheel += new ItemEventHandler(this.showroom_ItemMouseWheel);
			this.showroom.FullScreenModeChanged += new System.EventHandler(this.showroom_FullScreenModeChanged);
			this.showroom.ThumbnailsSelectionChanged += new System.EventHandler(this.showroom_StateChanged);
			this.showroom.GeneralContextItemSelecting += new ContextMenuShow(this.showroom_GeneralContextItemSelecting);
			this.showroom.BoardContextItemSelecting += new ContextMenuShow(this.showroom_BoardContextItemSelecting);
			this.showroom.ThumbnailContextItemSelecting += new ContextMenuShow(this.showroom_ThumbnailContextItemSelecting);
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
			this.vsbThumbnailsLevel.Scroll += new ScrollEventHandler(this.vsbThumbnailsLevel_Scroll);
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
			this.btnRotateCounterClockwise = new IconButton();
			this.btnRotateCounterClockwise.Text = "<";
			this.btnRotateCounterClockwise.Click += new System.EventHandler(this.btnRotateCounterClockwise_Click);
			this.btnRotateClockwise = new IconButton();
			this.btnRotateClockwise.Text = ">";
			this.btnRotateClockwise.Click += new System.EventHandler(this.btnRotateClockwise_Click);
			this.btnUnfocus = new IconButton();
			this.btnUnfocus.Text = "Unfocus";
			this.btnUnfocus.Click += new System.EventHandler(this.btnUnfocus_Click);
			this.btnTouring = new IconButton();
			this.btnTouring.Text = "Tour";
			this.btnTouring.Click += new System.EventHandler(this.btnTouring_Click);
			this.btnFullScreen = new IconButton();
			this.btnFullScreen.Image = Resources.FullScreenEnter;
			this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
			this.btnQuickEdit = new IconButton();
			this.btnQuickEdit.Text = "Quick edit";
			this.btnQuickEdit.Click += new System.EventHandler(this.btnQuickEdit_Click);
			this.btnRotateLeft = new IconButton();
			this.btnRotateLeft.Text = "Left";
			this.btnRotateLeft.Click += new System.EventHandler(this.tsmiRotateLeft_Click);
			this.btnRotateRight = new IconButton();
			this.btnRotateRight.Text = "Right";
			this.btnRotateRight.Click += new System.EventHandler(this.tsmiRotateRight_Click);
			this.quickEditPanel = new SimplePanel();
			this.quickEditPanel.Dock = DockStyle.Left;
			this.quickEditPanel.Width = 192;
			this.thumbnailsLevelButton1 = new IconButton();
			this.thumbnailsLevelButton2 = new IconButton();
			this.tbThumbnailSize = new TrackBar();
			this.tbThumbnailSize.Dock = DockStyle.Left;
			this.tbThumbnailSize.Width = 120;
			this.tbThumbnailSize.TickStyle = TickStyle.None;
			this.tbThumbnailSize.Minimum = 10;
			this.tbThumbnailSize.Maximum = 1000;
			this.tbThumbnailSize.LargeChange = 10;
			this.tbThumbnailSize.Value = 100;
			this.tbThumbnailSize.Scroll += new System.EventHandler(this.tbThumbnailSize_Scroll);
			this.tbThumbnailSize.MouseClick += new MouseEventHandler(this.tbThumbnailSize_MouseClick);
			this.tbThumbnailSize.ValueChanged += new System.EventHandler(this.tbThumbnailSize_ValueChanged);
			this.statusLabel = new Label();
			this.statusLabel.Dock = DockStyle.Fill;
			this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.toolbarPanel = new SimplePanel();
			this.toolbarPanel.Dock = DockStyle.Top;
			this.toolbarPanel.Height = 32;
			this.toolbarPanel.Controls.Add(this.statusLabel);
			foreach (Control control in new Control[] { this.thumbnailsLevelButton2, this.thumbnailsLevelButton1, this.tbThumbnailSize, this.quickEditPanel, this.btnFullScreen, this.btnTouring, this.btnUnfocus, this.btnRotateClockwise, this.btnRotateCounterClockwise, this.btnConfigureView, this.btnFormationType })
			{
				if (control is IconButton)
				{
					control.Dock = DockStyle.Left;
					control.Width = control.Text.Length > 1 ? 64 : 32;
				}
				this.toolbarPanel.Controls.Add(control);
			}
			foreach (Control control in new Control[] { this.btnRotateRight, this.btnRotateLeft, this.btnQuickEdit })
			{
				control.Dock = DockStyle.Left;
				control.Width = 64;
				this.quickEditPanel.Controls.Add(control);
			}

			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.toolbarPanel);
			this.Size = new Size(640, 480);
		}
	}
}
