/*
 * Hosts the showroom control with its menus, toolbars and zoom controls, and turns menu clicks and
 * drops into calls on that control and its board collection. Most board and thumbnail menu
 * handlers find their target with GetBoard(sender) or GetThumbnail(sender) and pass it to a helper
 * such as RefreshBoard, SortBoard or ViewThumbnail. The constructor loads settings once the
 * designer controls exist, then listens for saves of the configuration that ShowroomPanel shares
 * among all instances. DragOver and DragDrop test the same three kinds of dragged data in the same
 * order, so what DragOver accepts is what DragDrop acts on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Dranefen.Editor;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.ImageViewer;
using Dranefen.Showroom.Albums;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : System.Windows.Forms.UserControl
	{
		#region Fields

		private int editorW = 100;

		private int editorH = 100;

		#region Variables

		private bool animationHelpersEnabled;

		private bool defaultHelpersEnabled = false;

		/// <summary>
		/// Referenced albums panel.
		/// </summary>
		private AlbumsPanel _albumsPanel;

		private int viewerDelay;

		private BaseApplicationPanel applicationPanel;

		private bool thumbnailZoomed;

		private bool editorOpen;

		/// <summary>
		/// The image viewer form.
		/// </summary>
		private ImageViewerForm imageViewer;

		private StringFormat progressFormat;

		private Font progressFont;

		/// <summary>
		/// Selected graphic tree nodes.
		/// </summary>
		private GraphicTreeNodeSelectionCollection draggedFolders;

		private System.Windows.Forms.Timer hideTimer;

		private int hideTimerTicks;

		private int savedValue;

		private int savedIndex;

		private bool savedState;

		/// <summary>
		/// Its Idle event is wired to OnUpdateRequested in the constructor.
		/// </summary>
		private OnIdleCommand idleCommand = new OnIdleCommand();

		private Keys cameraControlKey = Keys.Space;

		private int maxTitleLength = 40;

		private bool titleEllipsis = true;

		private bool secondOptionEnabled = true;

		#endregion

		#region Constants

		private readonly string ON_SWING = string.Empty;

		/// <summary>
		/// Built once per instance when the control is constructed: the bytes of the Base64 literal
		/// are read as UTF-16 text.
		/// </summary>
		private readonly string OFF_SWING = Encoding.Unicode.GetString(Convert.FromBase64String("UwB0AG8AcAAgAEMAYQBtAGUAcgBhACAAUwB3AGkAbgBnAA=="));

		private readonly float thumbnailSizeScale = 100f;

		private readonly float zoomStep = 0.04f;

		#endregion

		#region Designer variables

		private IContainer components;

		private ShowroomMenuStrip showroomMenuStrip;
		private ToolStripMenuItem menuOpenFolder;
		private ToolStripMenuItem menuQuickEdit;
		private ToolStripMenuItem menuArrangeBoards;
		private ToolStripMenuItem menuSelectAllBoards;
		private ToolStripSeparator showroomMenuSeparator1;
		private ToolStripMenuItem menuClearBoardSelection;
		private ToolStripMenuItem showroomMenuItem6;
		private ToolStripSeparator showroomMenuSeparator2;
		private ToolStripMenuItem menuResetView;
		private ToolStripMenuItem menuTour;
		private ToolStripSeparator showroomMenuSeparator3;
		private ToolStripMenuItem boardFocusMenuItem;
		private ToolStripMenuItem btnBoardFocusClickToFocus;
		private ToolStripMenuItem btnBoardFocusFocusFollowMouse;
		private ToolStripSeparator showroomMenuSeparator4;
		private ToolStripMenuItem menuAnimation;

		private Dranefen.GUI.Components.ToolTip toolTip;

		private ContextMenuStrip optionsContextMenu;
		private ToolStripMenuItem optionsMenuItem1;
		private ToolStripSeparator optionsMenuSeparator1;
		private ToolStripMenuItem optionsMenuItem2;
		private ToolStripMenuItem optionsMenuItem3;

		private ShowroomMenuStrip boardMenuStrip;
		private ToolStripMenuItem boardMenuSelectAll;
		private ToolStripMenuItem boardMenuMaximize;
		private ToolStripSeparator boardMenuSeparator1;
		private ToolStripMenuItem boardMenuSort;
		private ToolStripMenuItem boardMenuSlideshow;
		private ToolStripSeparator boardMenuSeparator2;
		private ToolStripMenuItem boardMenuItem5;
		private ToolStripMenuItem boardMenuItem6;
		private ToolStripSeparator boardMenuSeparator3;
		private ToolStripMenuItem boardMenuItem7;
		private ToolStripMenuItem boardMenuItem8;
		private ToolStripSeparator boardMenuSeparator4;
		private ToolStripMenuItem boardMenuItem9;

		private ShowroomMenuStrip thumbnailMenuStrip;
		private ToolStripMenuItem thumbnailMenuView;
		private ToolStripMenuItem thumbnailMenuEdit;
		private ToolStripMenuItem thumbnailMenuExif;
		private ToolStripMenuItem thumbnailMenuProperties;
		private ToolStripMenuItem thumbnailMenuItem5;
		private ToolStripMenuItem thumbnailMenuItem6;
		private ToolStripMenuItem thumbnailMenuItem7;
		private ToolStripSeparator thumbnailMenuSeparator1;
		private ToolStripMenuItem thumbnailMenuItem8;
		private ToolStripSeparator thumbnailMenuSeparator2;
		private ToolStripMenuItem thumbnailMenuItem9;
		private ToolStripSeparator thumbnailMenuSeparator3;
		private ToolStripMenuItem thumbnailMenuItem10;
		private ToolStripMenuItem thumbnailMenuItem11;
		private ToolStripMenuItem thumbnailMenuItem12;
		private ToolStripSeparator thumbnailMenuSeparator4;
		private ToolStripMenuItem thumbnailMenuItem13;

		private ContextMenuStrip viewContextMenu;
		private ToolStripMenuItem viewMenuItem1;
		private ToolStripMenuItem viewMenuItem2;
		private ToolStripMenuItem viewMenuItem3;
		private ToolStripMenuItem viewMenuItem4;
		private ToolStripMenuItem viewMenuItem5;

		private System.Windows.Forms.Panel mainPanel;
		private SimplePanel contentPanel;
		private VScrollBar vsbThumbnailsLevel;
		private IconButton thumbnailsLevelButton1;
		private IconButton thumbnailsLevelButton2;
		private SimplePanel toolbarPanel;
		private Dranefen.GUI.Controls.ControlHider controlHider;
		private SimplePanel toolbarInnerPanel;
		private Separator toolbarSeparator1;
		private IconButton toolButton1;
		private IconButton toolButton2;
		private IconButton toolButton3;
		private IconButton toolButton4;
		private Separator toolbarSeparator2;
		private IconButton toolButton5;
		private IconButton toolButton6;
		private IconButton toolButton7;
		private IconButton toolButton8;
		private IconButton toolButton9;
		private SimplePanel bottomPanel;
		private IconButton toolButton10;
		private System.Windows.Forms.Panel zoomPanel;
		private IconButton zoomButton1;
		private IconButton zoomButton2;
		private HorizontalTrackBar zoomTrackBar;
		private IconButton zoomButton3;
		private IconButton zoomButton4;
		private IconButton zoomButton5;
		private IconButton zoomButton6;
		private IconButton zoomButton7;
		/// <summary>
		/// Internal rather than private, so other types in this assembly can reach the showroom
		/// control directly; the handlers below all work through it.
		/// </summary>
		internal ShowroomControl showroom;
		private System.Windows.Forms.Label statusLabel;
		private Separator toolbarSeparator3;

		private ContextMenuStrip folderDragContextMenu;
		private ToolStripMenuItem folderDragFolderAndChildFolders;
		private ToolStripMenuItem folderDragChildFolders;
		private ToolStripMenuItem folderDragFolderOnly;
		private ToolStripMenuItem folderDragMenuItem2;
		private ToolStripMenuItem folderDragMenuItem3;
		private ToolStripMenuItem folderDragMenuItem4;
		private ToolStripMenuItem folderDragMenuItem5;

		private IconButton dropDownButton1;
		private ContextMenuStrip dropDownContextMenu;
		private IconButton dropDownButton2;
		private ToolStripMenuItem dropDownMenuItem1;
		private ToolStripMenuItem dropDownMenuItem2;
		private ToolStripMenuItem dropDownMenuItem3;
		private ToolStripMenuItem dropDownMenuItem4;
		private ToolStripMenuItem dropDownMenuItem5;
		private ToolStripMenuItem dropDownMenuItem6;
		private ToolStripMenuItem dropDownMenuItem7;
		private ToolStripMenuItem dropDownMenuItem8;
		private ToolStripMenuItem dropDownMenuItem9;
		private ToolStripMenuItem dropDownMenuItem10;
		private ToolStripMenuItem dropDownMenuItem11;
		private ToolStripMenuItem dropDownMenuItem12;
		private ToolStripMenuItem dropDownMenuItem13;
		private ToolStripMenuItem dropDownMenuItem14;
		private ToolStripMenuItem dropDownMenuItem15;
		private ToolStripMenuItem dropDownMenuItem16;
		private ToolStripMenuItem dropDownMenuItem17;
		private ToolStripMenuItem dropDownMenuItem18;
		private ToolStripMenuItem dropDownMenuItem19;
		private ToolStripMenuItem dropDownMenuItem20;
		private ToolStripMenuItem dropDownMenuItem21;

		#endregion
		#endregion

		#region Methods

		public ShowroomEnviroment()
		{
			// Creates the designer fields, including showroom and every menu; it has to run before
			// anything else here touches them.
			InitializeComponent();
			LoadSettings();
			// The configuration object is shared, so a save made from any part of the program
			// reaches this control through showroom_AppSettingChanged.
			this.GetConfiguration().ConfigurationSaved += new EventHandler(this.showroom_AppSettingChanged);
			this.idleCommand.Idle += new EventHandler(this.OnUpdateRequested);
		}

		#region Accessor methods

		private ShowroomConfiguration GetConfiguration()
		{
			// Every ShowroomEnviroment gets the same static object here, so a change made through
			// one instance is read by all of them.
			return ShowroomPanel.Configuration;
		}

		/// <summary>
		/// Gets or sets the referenced albums panel.
		/// </summary>
		public AlbumsPanel AlbumsPanel
		{
			get
			{
				return this._albumsPanel;
			}
			set
			{
				this._albumsPanel = value;
			}
		}

		/// <summary>
		/// Gets or sets the application panel.
		/// </summary>
		public BaseApplicationPanel ApplicationPanel
		{
			get
			{
				return this.applicationPanel;
			}
			set
			{
				this.applicationPanel = value;
			}
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		#region Events

		private void showroom_DragOver(object sender, DragEventArgs e)
		{
            // Any of the three accepted kinds of data gives a Link effect and anything else None;
            // the || chain stops at the first match, in the same order DragDrop tests them.
            e.Effect = this.getFileData(e) || this.getSelectionData(e) || this.getGraphicsNodeData(e) ? DragDropEffects.Link : DragDropEffects.None;
		}

		private void showroom_DragDrop(object sender, DragEventArgs e)
		{
			// Stops a running tour before the drop is looked at, even when the data turns out to
			// match none of the branches below.
			StopTour();

			#region Validation

			{
				// When the data carries several formats, file drops win because this branch is
				// tested first.
				if (this.getFileData(e))
				{
					// Handle the drag data from external controls.

					string[] filePath = (string[])e.Data.GetData(DataFormats.FileDrop);
					// Each dropped path, file or folder alike, is passed unchanged to AddFolder,
					// one call per path.
					foreach (string path in filePath)
						this.showroom.AddFolder(path);
                    return;
				}
				else if (this.getSelectionData(e))
				{
					// Handle the drag data from internal controls.

					GraphicImagesList graphicImagesList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;
					// One NavigateToAlbum call is made per dragged image, in list order.
					foreach (GraphicImage graphic in graphicImagesList)
					{
						Album album = graphic.Tag as Album;
						this.showroom.NavigateToAlbum(album);
					}
				}
				else if (this.getGraphicsNodeData(e))
				{
					// Handle the drag data from the source treeview.
                    GraphicTreeDragNodeEventArgs arg = e.Data.GetData(typeof(GraphicTreeDragNodeEventArgs)) as GraphicTreeDragNodeEventArgs;					
					// A right-button drag only opens folderDragContextMenu here instead of adding
					// anything; any other button adds the folders at once.
					if (arg.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right)
					{						
						// With a single folder, the two items that depend on child folders are
						// enabled only when that node has children: a leaf node disables both, a
						// node with 3 children enables both.
						if	(arg.Collection.Count == 1)
						{
							this.folderDragFolderOnly.Enabled = (arg.Node.Nodes.Count > 0);
							this.folderDragChildFolders.Enabled = this.folderDragFolderOnly.Enabled;
						}
						else
						{
							// For several folders both items are enabled without checking each
							// node's children.
							this.folderDragChildFolders.Enabled = this.folderDragFolderOnly.Enabled = true;
						}
						
						// Kept in a field so the dragged collection is still available after this
						// handler returns, while the menu is open.
						this.draggedFolders = arg.Collection;

						// DragEventArgs.X and Y are screen coordinates, which is what
						// ContextMenuStrip.Show(Point) expects, so the menu opens at the drop
						// point.
						this.folderDragContextMenu.Show(new System.Drawing.Point(e.X, e.Y));
					}
					else
					{
						AddFolders(arg.Collection, true, false);
					}
				}
			}
			#endregion
		}
		#endregion

		/// <summary>
		/// Gets whether the dragging information is selection data.
		/// </summary>
		/// <param name="e">The DragEventArgs.</param>
		/// <returns>Returns true if gets selection data, false otherwise.</returns>
		private bool getSelectionData(DragEventArgs e)
		{
			// Returns true only when the dragged GraphicImagesList holds at least one image tagged
			// with an Album; an empty list or one without albums gives false, so DragOver refuses
			// it.
			if (e.Data.GetDataPresent(typeof(GraphicImagesList)))
			{
				GraphicImagesList graphicImagesList = e.Data.GetData(typeof(GraphicImagesList)) as GraphicImagesList;

				foreach (GraphicImage graphic in graphicImagesList)
				{
					if (graphic.Tag is Album)
						return true;
				}

				return false;
			}
			return false;
			
		}

		/// <summary>
		/// Gets whether the dragging information is a file.
		/// </summary>
		/// <param name="e">The DragEventArgs.</param>
		/// <returns>Returns true if gets file data, false otherwise.</returns>
		private bool getFileData(DragEventArgs e)
		{
			return e.Data.GetDataPresent(DataFormats.FileDrop);
		}

		/// <summary>
		/// Gets whether the dragging information is a graphic tree node.
		/// </summary>
		/// <param name="e">The DragEventArgs.</param>
		/// <returns>Returns true if gets graphic tree node data, false otherwise.</returns>
		private bool getGraphicsNodeData(DragEventArgs e)
		{
			return e.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs));
		}

		private void menuOpenFolder_Click(object sender, EventArgs e)
		{
			OpenFolder();
		}

		private void menuRefreshFocusedBoard_Click(object sender, EventArgs e)
		{
			Board board = this.showroom.Boards.FocusedBoard;
			// Uses the board currently focused in the collection, not the board a menu was opened
			// on, unlike boardMenuRefresh_Click.
			RefreshBoard(board);
		}

		private void menuArrangeBoards_Click(object sender, EventArgs e)
		{
			ArrangeBoards();
		}

		private void menuSelectAllBoards_Click(object sender, EventArgs e)
		{
			this.showroom.Boards.SelectAll();
		}

		private void menuClearBoardSelection_Click(object sender, EventArgs e)
		{
			this.showroom.Boards.ClearSelection();
		}

		private void menuCloseSelectedBoards_Click(object sender, EventArgs e)
		{
			CloseSelectedBoards();
		}

		private void menuResetView_Click(object sender, EventArgs e)
		{
			ResetView();
		}

		private void btnBoardFocusClickToFocus_Click(object sender, EventArgs e)
		{
			// The two focus items act as a pair: exactly one is checked, and the check mark is set
			// to match the FocusType given to the board collection.
			this.btnBoardFocusFocusFollowMouse.Checked = false;
			this.btnBoardFocusClickToFocus.Checked = true;
			this.showroom.Boards.FocusType = BoardCollection.FocusTypes.ClickToFocus;
		}

		private void btnBoardFocusFocusFollowMouse_Click(object sender, EventArgs e)
		{
			// Mirror of the handler above, for focus that follows the mouse.
			this.btnBoardFocusFocusFollowMouse.Checked = true;
			this.btnBoardFocusClickToFocus.Checked = false;
			this.showroom.Boards.FocusType = BoardCollection.FocusTypes.FocusWithMouseover;
		}

		private void menuAnimation_Click(object sender, EventArgs e)
		{
			ToggleAnimation();
		}

		private void boardMenuFocus_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			BoardCollection boards = this.showroom.Boards;

			// Choosing focus on the board that already has it unfocuses it, so the item toggles;
			// on any other board it moves the focus there.
			if (boards.FocusedBoard == board)
			{
				boards.UnFocus();
			}
			else
			{
				boards.Focus(board);
			}
		}

		private void boardMenuRefresh_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			RefreshBoard(board);
		}

		private void boardMenuProperties_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			ShowBoardProperties(board);
		}

		private void boardMenuSelectAll_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			// Affects only the thumbnails of the clicked board; menuSelectAllBoards_Click selects
			// boards instead.
			board.Thumbnails.SelectAll();
		}

		private void boardMenuClearSelection_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			board.Thumbnails.ClearSelection();
		}

		private void boardMenuMaximize_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			this.showroom.MaximizeBoard(board);
		}

		private void boardMenuSort_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			SortBoard(board);
		}

		private void boardMenuCloseSelected_Click(object sender, EventArgs e)
		{
			CloseSelectedBoards();
		}

		private void boardMenuRemoveOthers_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			// The number of boards that would go, counting the clicked board as one of them: with
			// 4 boards this is 3, which also fills {0} of the prompt.
			int count = this.showroom.Boards.Count - 1;

			#region Validation

			// With one board (count 0) or none there is nothing to remove, so no prompt is shown.
			if (count <= 0)
			{
				return;
			}
			#endregion

			// The prompt text and caption are read from Base64 as UTF-16 here; only the message
			// takes an argument, the count.
			string message = string.Format(Encoding.Unicode.GetString(Convert.FromBase64String("UgBlAG0AbwB2AGUAIAB7ADAAfQAgAGIAbwBhAHIAZAAoAHMAKQA/AA==")), count);
			string caption = Encoding.Unicode.GetString(Convert.FromBase64String("UgBlAG0AbwB2AGUAIABCAG8AYQByAGQAcwA="));

			// Any answer but Yes, including closing the box, leaves every board in place.
			if (MsgBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this) != DialogResultType.Yes)
			{
				return;
			}

			BoardCollection boards = this.showroom.Boards;
			// The removals run between SuspendReposition and ResumeReposition(true), so the
			// collection's repositioning waits until the loop ends instead of following each
			// single removal.
			boards.SuspendReposition();

			for (int i = 0; i < boards.Count; i++)
			{
				if (boards[i] != board)
				{
					this.showroom.RemoveBoard(boards[i]);
					// Stepping i back makes the next pass look at the same slot again, which the
					// next board fills once the removed one has left the collection; with boards
					// A, B, C and B kept, A is removed at index 0, B stays at index 0, then C is
					// removed at index 1.
					i--;
				}
			}

			boards.ResumeReposition(true);
		}

		private void boardMenuSlideshow_Click(object sender, EventArgs e)
		{
			Board board = this.GetBoard(sender);
			StartBoardSlideshow(board);
		}

		private void thumbnailMenuView_Click(object sender, EventArgs e)
		{
			Thumbnail thumbnail = this.GetThumbnail(sender);
			ViewThumbnail(thumbnail);
		}

		private void thumbnailMenuEdit_Click(object sender, EventArgs e)
		{
			Thumbnail thumbnail = this.GetThumbnail(sender);
			// The editor gets the image file's full path from the thumbnail's Info.
			EditImage(thumbnail.Info.FullName);
		}

		private void thumbnailMenuExif_Click(object sender, EventArgs e)
		{
			// The shared ModalDialogOpen flag stays raised while the EXIF dialog is open; the
			// finally block clears it even when finding the thumbnail or showing the dialog
			// throws.
			ShowroomPanel.ModalDialogOpen = true;
			try
			{
				Thumbnail thumbnail = this.GetThumbnail(sender);
				// The using block disposes the dialog once ShowDialog returns.
				using (ExifEditorDialog dialog = new ExifEditorDialog(thumbnail.Info.FullName))
					dialog.ShowDialog(this);
			}
			finally
			{
				ShowroomPanel.ModalDialogOpen = false;
			}
		}
		#endregion
	}
}
