using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Showroom.Albums
{
	/// <summary>
	/// The list of albums: a new album is made from its menu, images dropped on an album join it,
	/// a double click shows it as a board and an album dragged onto the showroom becomes a board.
	/// </summary>
	public class AlbumsPanel : UserControl
	{
		private readonly AlbumsManager albumsManager;
		private readonly ListBox list = new ListBox();
		private Point dragStart;

		/// <summary>Raised when an album is double clicked.</summary>
		public event EventHandler AlbumActivated;

		public AlbumsPanel(string dataFile)
		{
			this.albumsManager = new AlbumsManager(dataFile);
			this.list.Dock = DockStyle.Fill;
			this.list.AllowDrop = true;
			this.list.Items.AddRange(this.albumsManager.Albums.ToArray());
			this.list.ContextMenuStrip = new ContextMenuStrip();
			this.list.ContextMenuStrip.Items.Add("New album", null, this.OnNewAlbumClick);
			this.list.ContextMenuStrip.Items.Add("Properties", null, this.OnPropertiesClick);
			this.list.DoubleClick += delegate
			{
				if (this.SelectedAlbum != null && this.AlbumActivated != null)
					this.AlbumActivated(this, EventArgs.Empty);
			};
			this.list.DragOver += delegate(object sender, DragEventArgs e)
			{
				e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
			};
			this.list.DragDrop += this.OnImagesDrop;
			this.list.MouseDown += delegate(object sender, MouseEventArgs e) { this.dragStart = e.Location; };
			this.list.MouseMove += this.OnListMouseMove;
			this.Controls.Add(this.list);
		}

		public AlbumsManager AlbumsManager
		{
			get { return this.albumsManager; }
		}

		public Album SelectedAlbum
		{
			get { return this.list.SelectedItem as Album; }
		}

		private void OnNewAlbumClick(object sender, EventArgs e)
		{
			Album album = new Album();
			album.Name = "Album " + (this.albumsManager.Albums.Count + 1);
			this.albumsManager.Albums.Add(album);
			this.list.SelectedIndex = this.list.Items.Add(album);
			this.albumsManager.SaveAlbums();
		}

		private void OnPropertiesClick(object sender, EventArgs e)
		{
			int index = this.list.SelectedIndex;
			if (index < 0)
				return;
			using (AlbumPropertiesDialog dialog = new AlbumPropertiesDialog(this.SelectedAlbum))
				dialog.ShowDialog(this);
			this.list.Items[index] = this.list.Items[index];
			this.albumsManager.SaveAlbums();
		}

		// Image files dropped on an album join it.
		private void OnImagesDrop(object sender, DragEventArgs e)
		{
			int index = this.list.IndexFromPoint(this.list.PointToClient(new Point(e.X, e.Y)));
			if (index < 0)
				return;
			Album album = (Album)this.list.Items[index];
			foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
				if (!album.Images.Contains(file))
					album.Images.Add(file);
			this.albumsManager.SaveAlbums();
		}

		// An album dragged out of the list goes as an image standing for it.
		private void OnListMouseMove(object sender, MouseEventArgs e)
		{
			Size drag = SystemInformation.DragSize;
			if (e.Button != MouseButtons.Left || this.SelectedAlbum == null || (Math.Abs(e.X - this.dragStart.X) <= drag.Width && Math.Abs(e.Y - this.dragStart.Y) <= drag.Height))
				return;
			GraphicImage image = new GraphicImage();
			image.Tag = this.SelectedAlbum;
			GraphicImagesList images = new GraphicImagesList();
			images.Add(image);
			this.list.DoDragDrop(images, DragDropEffects.Link);
		}
	}
}
