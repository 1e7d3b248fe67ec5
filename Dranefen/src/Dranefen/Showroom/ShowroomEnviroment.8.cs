using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;

namespace Dranefen.Showroom
{
	/// <summary>
	/// The members the other pieces use and none declares.
	/// </summary>
	public partial class ShowroomEnviroment : UserControl
	{
		#region Fields

		private bool QhoOVmIJQn;

		/// <summary>Whether the quick edit panel is shown.</summary>
		private bool ff;

		/// <summary>Progress (percent) of the memory and GC overlays; 100 hides them.</summary>
		private int fb = 100;

		private int wuJOwxEAPv = 100;

		private bool fd;

		private bool fa;

		private bool flXOPiR7Rt;

		private bool swing;

		/// <summary>Set while the size track bar follows the focused board, so its change is not applied back.</summary>
		private bool punchFromCameraAngleChanged;

		private readonly float MAX_DISPLAY_DEPTH = 0.05f;

		// Tour: timer, board index, thumbnails level, start of the wait, last blink.
		private Timer X77OYfXDXE;

		private int KDXOjgCO8X;

		private int fe;

		private int bqwOgq3h0P;

		private int lX3OfRnea2;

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
			showroomMenuItem9.Checked = !showroomMenuItem9.Checked;
			if (showroomMenuItem9.Checked)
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

		private void go(Board board)
		{
			showroom.RemoveBoard(board);
		}

		/// <summary>Deletes the image files of the thumbnails, asking for each.</summary>
		private void cUNBDD0vx(ReferencedThumbnailCollection thumbnails)
		{
			foreach (Thumbnail thumbnail in thumbnails.ToArray())
				showroom.DeleteThumbnail(thumbnail, true);
		}

		/// <summary>Puts the selected thumbnails' images in the basket.</summary>
		private void iiWGppKsq()
		{
			foreach (Thumbnail thumbnail in showroom.SelectedThumbnails)
				ApplicationPanel.Host.AddImageToBasket(thumbnail.Info.FullName);
		}

		/// <summary>Puts the board's images in the basket.</summary>
		private void ofQdYUsIX(Board board)
		{
			foreach (Thumbnail thumbnail in board.Thumbnails)
				ApplicationPanel.Host.AddImageToBasket(thumbnail.Info.FullName);
		}

		/// <summary>Puts every board's images in the basket.</summary>
		private void E9p0kBXrw()
		{
			foreach (Board board in showroom.Boards)
				ofQdYUsIX(board);
		}

		/// <summary>Makes the basket hold the board's images only.</summary>
		private void vgyTFCYhb(Board board)
		{
			ApplicationPanel.Host.ClearBasket();
			ofQdYUsIX(board);
		}

		/// <summary>Refreshes every board.</summary>
		private void XTh86MwbC()
		{
			foreach (Board board in showroom.Boards)
				RefreshBoard(board);
		}

		// The view changed: the controls are brought up to date when the idle command fires.
		private void PMPmls69dt()
		{
			idleCommand.Touch();
		}

		private void Fnnm9AcBDO()
		{
			idleCommand.Touch();
		}

		private void Ig9mfpaTCn()
		{
			idleCommand.Touch();
		}

		private void hd()
		{
			idleCommand.Touch();
		}

		private void hg()
		{
			idleCommand.Touch();
		}

		private void RWcmajjEsr()
		{
			idleCommand.Touch();
		}

		private void soWmxamyYD()
		{
			idleCommand.Touch();
		}

		private void RBVmCmQWsk()
		{
			idleCommand.Touch();
		}

		private void ZtQh4QQBx(Thumbnail thumbnail)
		{
			idleCommand.Touch();
		}

		/// <summary>Brings the commands and the status up to date; the idle command calls it off the UI thread.</summary>
		private void oaemMJtQjc()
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

		private void gx()
		{
			punchFromCameraAngleChanged = true;
		}

		private void gy()
		{
			punchFromCameraAngleChanged = false;
		}

		#endregion
	}
}
