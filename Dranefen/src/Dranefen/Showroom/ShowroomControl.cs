using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Showroom.Albums;

namespace Dranefen.Showroom
{
	/// <summary>
	/// The showroom of the environment: boards of folders and of albums, and the commands the
	/// environment gives them.
	/// </summary>
	public class ShowroomControl : ShowroomBase
	{
		private readonly Dictionary<Board, Album> albumBoards = new Dictionary<Board, Album>();
		private List<Thumbnail> clipboard = new List<Thumbnail>();
		private bool clipboardCopy;
		private Item pressedItem;
		private Point pressedLocation;
		private bool pressMoved;

		/// <summary>The albums the album boards' identifiers index.</summary>
		internal AlbumsList Albums;

		/// <summary>Texture memory (bytes) below which the status warns.</summary>
		public int TextureMemoryWarningLimit;

		public ShowroomControl()
		{
			this.ItemEntered += delegate(object sender, ItemEventArgs e)
			{
				Board board = e.Item as Board;
				if (board != null && this.Boards.FocusType == BoardCollection.FocusTypes.FocusWithMouseover && this.Boards.FocusedBoard != board)
					this.Boards.Focus(board);
			};
		}

		/// <summary>A left press on a thumbnail may start a drag; elsewhere it starts the lasso.</summary>
		protected override void OnMouseDown(object sender, ItemEventArgs e)
		{
			if (e.Mouse.Button == MouseButtons.Left)
			{
				this.pressedItem = e.Item;
				this.pressedLocation = e.Mouse.Location;
				this.pressMoved = false;
				if (!(e.Item is Thumbnail))
					this.StartLassoing(e.Mouse.Location);
			}
			base.OnMouseDown(sender, e);
		}

		/// <summary>Once the pressed mouse has moved, a press on a selected thumbnail drags the selection.</summary>
		protected override void OnMouseMove(object sender, ItemEventArgs e)
		{
			Size drag = SystemInformation.DragSize;
			if (e.Mouse.Button == MouseButtons.Left && !this.pressMoved &&
				(Math.Abs(e.Mouse.X - this.pressedLocation.X) > drag.Width || Math.Abs(e.Mouse.Y - this.pressedLocation.Y) > drag.Height))
			{
				this.pressMoved = true;
				Thumbnail thumbnail = this.pressedItem as Thumbnail;
				if (thumbnail != null && thumbnail.Selected)
					foreach (Thumbnail selected in this.SelectedThumbnails.ToArray())
						this.StartDrag(selected);
			}
			base.OnMouseMove(sender, e);
		}

		/// <summary>The release selects what the lasso encloses (Ctrl toggles it), or drops the dragged thumbnails.</summary>
		protected override void OnMouseUp(object sender, ItemEventArgs e)
		{
			if (this.IsLassoing)
			{
				Rectangle lasso = this.StopLassoing();
				if (this.pressMoved)
				{
					bool toggle = (ModifierKeys & Keys.Control) == Keys.Control;
					if (!toggle)
						this.Boards.ClearThumbnailsSelection();
					this.SelectThumbnailsInRectangle(lasso, toggle);
				}
			}
			else if (this.IsDragging)
			{
				Thumbnail target = e.Item as Thumbnail;
				this.Drop(target != null ? target.Board : e.Item as Board);
			}
			base.OnMouseUp(sender, e);
		}

		/// <summary>A click selects the thumbnail (Ctrl toggles it), elsewhere clears the selection, and focuses a board under click-to-focus.</summary>
		protected override void OnMouseClick(object sender, ItemEventArgs e)
		{
			if (e.Mouse.Button == MouseButtons.Left && !this.pressMoved)
			{
				Thumbnail thumbnail = e.Item as Thumbnail;
				bool toggle = (ModifierKeys & Keys.Control) == Keys.Control;
				if (!toggle)
					this.Boards.ClearThumbnailsSelection();
				if (thumbnail != null && toggle && thumbnail.Selected)
					thumbnail.Deselect();
				else if (thumbnail != null)
					thumbnail.Select();
				Board board = e.Item as Board;
				if (board != null && this.Boards.FocusType == BoardCollection.FocusTypes.ClickToFocus && this.Boards.FocusedBoard != board)
					this.Boards.Focus(board);
			}
			base.OnMouseClick(sender, e);
		}

		/// <summary>Moves the dragged thumbnails to another board as paste does, and the files of folder boards into the
		/// board's folder, asking first when the configuration says so; elsewhere they go back, and so does a thumbnail whose file cannot be moved.</summary>
		private void Drop(Board board)
		{
			Thumbnail[] dragged = this.DraggedItems.ToArray();
			int moving = board == null ? 0 : Array.FindAll(dragged, delegate(Thumbnail thumbnail) { return thumbnail.Board != board; }).Length;
			bool other = moving > 0;
			if (other && ShowroomPanel.Configuration.AskTransferFiles &&
				MsgBox.Show(string.Format("Move {0} image(s) to {1}?", moving, board.Title), "Move", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) != DialogResultType.Yes)
				other = false;
			foreach (Thumbnail thumbnail in dragged)
			{
				if (other && thumbnail.Board != board)
				{
					if (this.IsFolderBoard(thumbnail.Board) && this.IsFolderBoard(board))
					{
						string path = Path.Combine(this.GetBoardFolder(board), thumbnail.Info.Name);
						try
						{
							File.Move(thumbnail.Info.FullName, path);
							thumbnail.Info = new FileInfo(path);
						}
						catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
						{
							MsgBox.Show(string.Format("{0} could not be moved to {1}: {2}", thumbnail.Info.Name, board.Title, e.Message), "Move", MessageBoxIcon.Error, this);
							this.StopDrag(thumbnail);
							continue;
						}
					}
					thumbnail.MoveToBoard(board);
				}
				this.StopDrag(thumbnail);
			}
		}

		/// <summary>Set while the camera key is held.</summary>
		public bool CameraControlMode { get; set; }

		/// <summary>Shows the album's board, adding it when it is not shown yet.</summary>
		public void NavigateToAlbum(Album album)
		{
			foreach (KeyValuePair<Board, Album> pair in this.albumBoards)
				if (pair.Value == album)
				{
					this.Boards.Focus(pair.Key);
					return;
				}
			Board board = new Board(this.Boards);
			board.Title = album.Name;
			board.Identifier = this.Albums == null ? null : this.Albums.IndexOf(album).ToString();
			this.albumBoards.Add(board, album);
			this.Boards.Add(board);
			board.Thumbnails.SuspendAnimation();
			foreach (string file in album.Images)
				if (File.Exists(file))
					board.Thumbnails.Add(new Thumbnail(board.Thumbnails, file), -1);
			board.Thumbnails.ResumeAnimation();
		}

		/// <summary>Focuses the board and sizes its thumbnails so that all of them show at once.</summary>
		public void MaximizeBoard(Board board)
		{
			int columns = 1;
			while (columns * (int)(this.Boards.BoardHeight * columns / this.Boards.BoardWidth) < board.Thumbnails.Count)
				columns++;
			board.ThumbnailWidth = board.ThumbnailHeight = this.Boards.BoardWidth / columns * 0.999f - board.XSpacing;
			board.ThumbnailsLevel = 0;
			board.Thumbnails.Reposition();
			this.Boards.Focus(board);
		}

		public void RemoveBoard(Board board)
		{
			this.albumBoards.Remove(board);
			this.Boards.Remove(board);
		}

		/// <summary>Puts the camera back in front of the formation.</summary>
		public void ResetView()
		{
			this.Boards.UnFocus();
			this.Boards.ResetFormationCameraOffset(true);
		}

		/// <summary>Copies (true) or cuts (false) the selected thumbnails.</summary>
		public void CopyOrCutSelection(bool copy)
		{
			foreach (Thumbnail thumbnail in this.clipboard)
				thumbnail.MarkCut = false;
			this.clipboard = new List<Thumbnail>(this.SelectedThumbnails);
			this.clipboardCopy = copy;
			foreach (Thumbnail thumbnail in this.clipboard)
				thumbnail.MarkCut = !copy;
		}

		/// <summary>Pastes the copied or cut thumbnails onto the board.</summary>
		public void Paste(Board board)
		{
			foreach (Thumbnail thumbnail in this.clipboard)
			{
				thumbnail.MarkCut = false;
				if (this.clipboardCopy)
					thumbnail.CopyToBoard(board);
				else
					thumbnail.MoveToBoard(board);
			}
			if (!this.clipboardCopy)
				this.clipboard.Clear();
		}

		/// <summary>Shows the boards of the identifiers: album indexes or folder paths.</summary>
		public void LoadBoards(string[] boards, AlbumsList albums)
		{
			this.Albums = albums;
			foreach (string identifier in boards)
			{
				int index;
				if (int.TryParse(identifier, out index))
				{
					if (index >= 0 && index < albums.Count)
						this.NavigateToAlbum(albums[index]);
				}
				else if (Directory.Exists(identifier))
					this.AddFolder(identifier);
			}
		}

		/// <summary>The identifiers of the boards shown.</summary>
		public string[] GetBoardsIdentifiers()
		{
			List<string> identifiers = new List<string>();
			foreach (Board board in this.Boards)
				if (board.Identifier != null)
					identifiers.Add(board.Identifier);
			return identifiers.ToArray();
		}

		/// <summary>Whether the board shows a folder.</summary>
		public bool IsFolderBoard(Board board)
		{
			return !this.albumBoards.ContainsKey(board);
		}

		/// <summary>Whether the board shows an album.</summary>
		public bool IsAlbumBoard(Board board)
		{
			return this.albumBoards.ContainsKey(board);
		}

		public Album GetBoardAlbum(Board board)
		{
			return this.albumBoards[board];
		}

		/// <summary>The folder a folder board shows.</summary>
		public string GetBoardFolder(Board board)
		{
			return board.Identifier;
		}

		/// <summary>Whether thumbnail textures are still loading.</summary>
		public bool IsLoadingTextures()
		{
			return this.UntexturedThumbnails.Count > 0;
		}

		/// <summary>Deletes the thumbnail's image file (asking first when ask is set) and takes the thumbnail off its board.</summary>
		public void DeleteThumbnail(Thumbnail thumbnail, bool ask)
		{
			if (ask && MsgBox.Show(string.Format("Delete {0}?", thumbnail.Info.Name), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) != DialogResultType.Yes)
				return;
			string path = thumbnail.Info.FullName;
			thumbnail.Deselect();
			thumbnail.Board.Thumbnails.Remove(thumbnail);
			thumbnail.Dispose();
			File.Delete(path);
		}

		/// <summary>Stops the texture loading that is queued.</summary>
		public void StopTextureLoading()
		{
			lock (this.UntexturedThumbnails)
			{
				foreach (Thumbnail thumbnail in this.UntexturedThumbnails)
					thumbnail.AbortTextureLoading();
				this.UntexturedThumbnails.Clear();
			}
		}

		/// <summary>Opens the folder of a folder board with the system.</summary>
		public void OpenBoardFolder(Board board)
		{
			Process.Start(this.GetBoardFolder(board));
		}
	}
}
