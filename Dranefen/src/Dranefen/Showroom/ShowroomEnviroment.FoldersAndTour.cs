/*
 * Builds showroom boards from folder tree selections and runs an automatic tour, driven by a
 * timer, that steps each board through its thumbnail levels and then moves to the next board.
 * StartTour captures the starting board and level, and each TourTimerTick advances that shared
 * state (tourBoardIndex, tourThumbnailsLevel, tourWaitStart) only once the scene is idle and the
 * configured interval has passed. Direct input such as the mouse wheel, the level scrollbar or
 * unfocusing calls StopTour. The remaining handlers open property dialogs, Explorer or the photo
 * manager for the board or thumbnail behind a context menu.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.IO;
using System.Diagnostics;
using Dranefen.GUI;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : UserControl
	{
		#region Methods

		internal void CancelIdleUpdate()
		{
			idleCommand.Stop();
			showroom.StopTextureLoading();
		}

		/// <summary>
		/// With subFolders set, every descendant of each selected node is added. This happens even
		/// when folder is false, so the selected node itself can be skipped while its subtree is
		/// still added.
		/// </summary>
		public void AddFolders(GraphicTreeNodeSelectionCollection collection, bool folder, bool subFolders)
		{
			foreach (GraphicTreeNode node in collection) 
			{
				FolderTreeNode folderNode = node as FolderTreeNode;

				if (folder)
					showroom.AddFolder(folderNode.LogicalNode.Path);

				if (subFolders)
					AddFolders(folderNode.Nodes);
			}
		}

		/// <summary>
		/// Adds depth first, each parent before its children. Every node is treated as a
		/// FolderTreeNode.
		/// </summary>
		void AddFolders(GraphicTreeNodeCollection nodes) 
		{
			foreach (GraphicTreeNode node in nodes) 
			{
				FolderTreeNode folderNode = node as FolderTreeNode;
				showroom.AddFolder(folderNode.LogicalNode.Path);
				if (folderNode.Nodes.Count > 0)
					AddFolders(folderNode.Nodes);
			}
		}

		#endregion

		#region Event Handlers

		private void ShowPropertiesToolStripMenuItemClick(object sender, EventArgs e)
		{
			Board board = GetBoard(sender);

			// Folder boards show the shell properties of their folder. Album boards open a modal
			// dialog, which is disposed once it closes. Any other board does nothing.
			if (showroom.IsFolderBoard(board))
			{
				string path = showroom.GetBoardFolder(board);
				ShowroomPanel.DisplayFileProperties(path);

				return;
			}

			if (showroom.IsAlbumBoard(board)) 
			{
				Albums.Album album = showroom.GetBoardAlbum(board);
				Albums.AlbumPropertiesDialog dialog = new Albums.AlbumPropertiesDialog(album);
				dialog.ShowDialog(this);
				dialog.Dispose();
			}
		}

		private void showFileContextMenuItem_Click(object sender, EventArgs e)
		{
			Thumbnail thumbnail = GetThumbnail(sender);
			string path = thumbnail.Info.FullName;
			ShowroomPanel.DisplayFileProperties(path);
		}
		private void tourMenuItem_Click(object sender, EventArgs e)
		{
			ToggleTour();
		}
		public bool IsTouring
		{
			get
			{
				// The timer is created on the first StartTour, so before that no tour can be
				// running.
				if (tourTimer == null)
					return false;
				return tourTimer.Enabled;
			}
		}
		private void StartTour() 
		{
			// The timer and its handler are set up only once, so repeated starts never attach
			// TourTimerTick twice.
			if (tourTimer == null) 
			{
				tourTimer = new Timer();
				tourTimer.Interval = 100;
				tourTimer.Tick += new EventHandler(TourTimerTick);
			}

			int count = showroom.Boards.Count;

			// With no boards, the timer stays stopped and IsTouring remains false.
			if (count == 0)
				return;

			// The tour resumes from the focused board at its current level. Otherwise it starts at
			// board 0 with board 0's level.
			tourBoardIndex = showroom.Boards.Focused ? showroom.Boards.FocusedBoard.Index : 0;
			tourThumbnailsLevel = showroom.Boards.Focused ? showroom.Boards.FocusedBoard.ThumbnailsLevel : showroom.Boards[0].ThumbnailsLevel;
			showroom.Boards[tourBoardIndex].Focus();

			Board board = showroom.Boards[tourBoardIndex];
			board.SetThumbnailsLevel(tourThumbnailsLevel);

			tourWaitStart = Environment.TickCount;
			tourTimer.Start();
		}

		public void StopTour() 
		{
			if (tourTimer != null) 
			{
				showroom.UpdateScene();
				tourTimer.Stop();
			}
		}

		public void ToggleTour() 
		{
			if (IsTouring)
				StopTour();
			else 
				StartTour();
		}

		private void TourTimerTick(object sender, EventArgs e)
		{
			// This runs before the hold check, so tourBlink keeps flipping and the scene redraws every
			// 500 ms even while the tour is paused.
			if (Environment.TickCount - tourLastBlink > 500) 
			{
				tourLastBlink = Environment.TickCount;
				tourBlink = !tourBlink;
				showroom.UpdateScene();
			}

			// While memoryProgress is not 100 or the scene is animating, the tour holds and keeps resetting
			// its start time, so each interval counts from when the scene settles.
			if (memoryProgress != 100 || showroom.IsAnimating)
			{
				tourWaitStart = Environment.TickCount;
				return;
			}

			Board board = showroom.Boards[tourBoardIndex];
			if (GetConfiguration().TourChangeThumbnailsSize) 
			{
				// The target is a fraction of the track bar maximum; for example, Maximum 200 with
				// TourThumbnailsSize 0.5 gives 100. Animation is forced on for this change, and
				// the user's setting is restored afterwards.
				int size = (int)(tbThumbnailSize.Maximum * GetConfiguration().TourThumbnailsSize);
				if (board.ThumbnailWidth * thumbnailSizeScale != size) 
				{
					bool animate = GetConfiguration().AnimateThumbnailsSizeChange;
					GetConfiguration().AnimateThumbnailsSizeChange = true;
					tbThumbnailSize.Value = size;
					GetConfiguration().AnimateThumbnailsSizeChange = animate;
				}
			}

			// tourThumbnailsLevel runs one past MaxThumbnailsLevel. With a maximum of 2, tourThumbnailsLevel goes 0, 1, 2, 3, so the
			// last level stays shown for one more TourThumbnailsInterval before the board wait
			// starts.
			if (tourThumbnailsLevel <= board.MaxThumbnailsLevel) 
			{
				if (Environment.TickCount - tourWaitStart > GetConfiguration().TourThumbnailsInterval) 
				{
					if (tourThumbnailsLevel + 1 <= board.MaxThumbnailsLevel) 
					{
						board.Focus();
						board.SetThumbnailsLevel(tourThumbnailsLevel + 1);
					}

					tourThumbnailsLevel++;
					tourWaitStart = Environment.TickCount;
				}
				return;
			}

			if (Environment.TickCount - tourWaitStart <= GetConfiguration().TourBoardInterval)
				return;

			// When the board interval ends, a focused board is first unfocused and a new wait
			// begins. The next board is chosen only after a further TourBoardInterval.
			if (showroom.Boards.Focused)
				showroom.Boards.UnFocus();
			else
			{
				// A circular layout rotates its boards by one place while tourBoardIndex stays the
				// same. Otherwise the index wraps, so with 3 boards index 2 goes to 0.
				if (showroom.Boards.CurrentLayoutEngine.Circular)
					showroom.Boards.RotateFormation(1);
				else 
				{
					if (++tourBoardIndex >= showroom.Boards.Count)
						tourBoardIndex = 0;
				}

				board = showroom.Boards[tourBoardIndex];
				board.Focus();
				tourThumbnailsLevel = 0;
				board.SetThumbnailsLevel(tourThumbnailsLevel);
			}

			tourWaitStart = Environment.TickCount;
		}

		/// <summary>
		/// Any direct user interaction with the thumbnails or levels ends the tour.
		/// </summary>
		private void showroom_ItemMouseWheel(object sender, ItemEventArgs e)
		{
			StopTour();
		}

		private void vsbThumbnailsLevel_Scroll(object sender, ScrollEventArgs e)
		{
			StopTour();
		}

		private void btnUnfocus_Click(object sender, EventArgs e)
		{
			StopTour();
			showroom.Boards.UnFocus();
		}

		private void btnQuickEdit_Click(object sender, EventArgs e) 
		{
			Dranefen.GUI.General.OpenControlContextMenu(btnQuickEdit, cmsQuickEdit, 0, -1, 0, -1);
		}

		private void showPhotomanagerMenuItem_Click(object sender, EventArgs e)
		{
			Board board = GetBoard(sender);
			if (board != null && showroom.IsFolderBoard(board))
				showroom.OpenBoardFolder(board);
		}

        private void showExplorerContextMenuItem_Click(object sender, EventArgs e)
        {
            Board board = GetBoard(sender);
			if (showroom.IsFolderBoard(board))
			{
				string filename = showroom.GetBoardFolder(board);
				try
				{
					// Starting a folder path opens it in the shell. Any failure is ignored.
					Process.Start(filename);
				}
				catch { }
			}
        }

		private void menuQuickEdit_Click(object sender, EventArgs e)
		{
			quickEditVisible = !quickEditVisible;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			// tourTimer is created in code rather than in components, so it needs to be disposed
			// separately.
			if (disposing && (tourTimer != null))
				tourTimer.Dispose();

			base.Dispose(disposing);
		}

		#endregion
	}
}
