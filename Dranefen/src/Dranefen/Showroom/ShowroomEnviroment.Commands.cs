using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.Showroom
{
	/// <summary>
	/// The commands of the menus and keys, and the state of the tour and of the progress overlays.
	/// </summary>
	public partial class ShowroomEnviroment : UserControl
	{
		#region Fields

		private bool keyHandled;

		/// <summary>Whether the quick edit panel is shown.</summary>
		private bool quickEditVisible;

		/// <summary>Progress (percent) of the memory and GC overlays; 100 hides them.</summary>
		private int memoryProgress = 100;

		private int gcProgress = 100;

		private bool tourBlink;

		private bool tooltipOverlayVisible;

		private bool swingBeforeSlideshow;

		private bool swing;

		/// <summary>Set while the size track bar follows the focused board, so its change is not applied back.</summary>
		private bool updatingSizeTrackBar;

		private readonly float MAX_DISPLAY_DEPTH = 0.05f;

		// Tour: timer, board index, thumbnails level, start of the wait, last blink.
		private Timer tourTimer;

		private int tourBoardIndex;

		private int tourThumbnailsLevel;

		private int tourWaitStart;

		private int tourLastBlink;

		#endregion

		#region Methods

		private void LoadSettings()
		{
			InitializeTextFormat();
			ViewFormationButton();
		}

		private void OpenFolder()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
				if (dialog.ShowDialog(this) == DialogResult.OK)
					showroom.AddFolder(dialog.SelectedPath);
		}

		/// <summary>Reloads the board: thumbnails of deleted files go, new files of a folder board come, the others reload their textures.</summary>
		private void RefreshBoard(Board board)
		{
			if (board == null)
				return;
			List<string> shown = new List<string>();
			foreach (Thumbnail thumbnail in new List<Thumbnail>(board.Thumbnails))
			{
				if (File.Exists(thumbnail.Info.FullName))
				{
					shown.Add(thumbnail.Info.FullName);
					thumbnail.RemoveTexture();
					continue;
				}
				thumbnail.Deselect();
				board.Thumbnails.Remove(thumbnail);
				thumbnail.Dispose();
			}
			if (showroom.IsFolderBoard(board))
				foreach (string file in Files.ListFilesRaw(showroom.GetBoardFolder(board), MainApplication.Configuration.GetSupportedImageFilesExtensions("*.", ""), SearchOption.TopDirectoryOnly))
					if (!shown.Contains(file))
						board.Thumbnails.Add(new Thumbnail(board.Thumbnails, file), -1);
		}

		private void ArrangeBoards()
		{
			showroom.FitBoardsAspectRatio();
		}

		private void CloseSelectedBoards()
		{
			foreach (Board board in showroom.SelectedBoards.ToArray())
				showroom.RemoveBoard(board);
		}

		private void ResetView()
		{
			showroom.ResetView();
		}

		private void ToggleAnimation()
		{
			menuAnimation.Checked = !menuAnimation.Checked;
			if (menuAnimation.Checked)
				showroom.Boards.ResumeAnimation();
			else
				showroom.Boards.SuspendAnimation();
		}

		/// <summary>The board a board menu was opened on.</summary>
		private Board GetBoard(object sender)
		{
			return ((ShowroomMenuStrip)((ToolStripItem)sender).Owner).ClickedItem as Board;
		}

		/// <summary>The thumbnail a thumbnail menu was opened on.</summary>
		private Thumbnail GetThumbnail(object sender)
		{
			return ((ShowroomMenuStrip)((ToolStripItem)sender).Owner).ClickedItem as Thumbnail;
		}

		private void ShowBoardProperties(Board board)
		{
			if (showroom.IsFolderBoard(board))
				ShowroomPanel.DisplayFileProperties(showroom.GetBoardFolder(board));
			else
				using (Albums.AlbumPropertiesDialog dialog = new Albums.AlbumPropertiesDialog(showroom.GetBoardAlbum(board)))
					dialog.ShowDialog(this);
		}

		private void SortBoard(Board board)
		{
			board.Thumbnails.Sort(delegate(Thumbnail x, Thumbnail y) { return string.Compare(x.Info.Name, y.Info.Name, StringComparison.OrdinalIgnoreCase); });
		}

		/// <summary>Opens the viewer at the thumbnail, with the images of its board.</summary>
		private void ViewThumbnail(Thumbnail thumbnail)
		{
			List<string> files = new List<string>();
			foreach (Thumbnail item in thumbnail.Board.Thumbnails)
				files.Add(item.Info.FullName);
			ViewImage(thumbnail.Info.FullName, files);
		}

		/// <summary>Asks the host, through the panel, to open the image in the editor.</summary>
		private void EditImage(string path)
		{
			((ShowroomPanel)ApplicationPanel).EditImage(path);
		}

		/// <summary>Puts the board back to its first level with no thumbnail selected.</summary>
		private void ResetSelectedBoard(Board board)
		{
			board.Thumbnails.ClearSelection();
			board.SetThumbnailsLevel(0);
		}

		/// <summary>Puts every thumbnail back in its place on the grid.</summary>
		private void Grid()
		{
			foreach (Board board in showroom.Boards)
				board.Thumbnails.Reposition();
		}

		private void Compact()
		{
			GC.Collect();
		}

		private void CloseBoard(Board board)
		{
			showroom.RemoveBoard(board);
		}

		/// <summary>Deletes the image files of the thumbnails, asking for each.</summary>
		private void DeleteThumbnails(ReferencedThumbnailCollection thumbnails)
		{
			foreach (Thumbnail thumbnail in thumbnails.ToArray())
				showroom.DeleteThumbnail(thumbnail, true);
		}

		/// <summary>Puts the selected thumbnails' images in the basket.</summary>
		private void AddSelectedThumbnailsToBasket()
		{
			foreach (Thumbnail thumbnail in showroom.SelectedThumbnails)
				ApplicationPanel.Host.AddImageToBasket(thumbnail.Info.FullName);
		}

		/// <summary>Puts the board's images in the basket.</summary>
		private void AddBoardToBasket(Board board)
		{
			foreach (Thumbnail thumbnail in board.Thumbnails)
				ApplicationPanel.Host.AddImageToBasket(thumbnail.Info.FullName);
		}

		/// <summary>Puts every board's images in the basket.</summary>
		private void AddAllBoardsToBasket()
		{
			foreach (Board board in showroom.Boards)
				AddBoardToBasket(board);
		}

		/// <summary>Makes the basket hold the board's images only.</summary>
		private void ReplaceBasketWithBoard(Board board)
		{
			ApplicationPanel.Host.ClearBasket();
			AddBoardToBasket(board);
		}

		/// <summary>Refreshes every board.</summary>
		private void RefreshAllBoards()
		{
			foreach (Board board in showroom.Boards)
				RefreshBoard(board);
		}

		// The view changed: the controls are brought up to date when the idle command fires.
		private void RequestBoardsUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestViewUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestQuickEditUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestMenusUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestTourUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestSelectionUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestImagesMenuUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestStateUpdate()
		{
			idleCommand.Touch();
		}

		private void RequestThumbnailUpdate(Thumbnail thumbnail)
		{
			idleCommand.Touch();
		}

		/// <summary>Brings the commands and the status up to date; the idle command calls it off the UI thread.</summary>
		private void UpdateControls()
		{
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate
				{
					UpdateFormationItems();
					UpdateStateDependentItems();
					UpdateSelectionCommands();
					UpdateStatusText();
				}));
		}

		private void BeginSizeTrackBarUpdate()
		{
			updatingSizeTrackBar = true;
		}

		private void EndSizeTrackBarUpdate()
		{
			updatingSizeTrackBar = false;
		}

		#endregion
	}
}
