/*
 * Builds the showroom panel's layout: a 220-pixel left side with the folder tree above the albums
 * list, and the showroom environment filling the rest. The panel wires tree double-clicks and
 * album activation into the environment, forwards viewing, slideshow and key events to it, and
 * saves both the environment and the albums when asked. Static fields hold the shared
 * configuration and the flags that other code sets while dialogs or quick edits run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Showroom.Albums;

namespace Dranefen.Showroom
{
	/// <summary>
	/// The showroom panel of the main application: the folders tree and the albums beside the
	/// showroom environment.
	/// </summary>
	public class ShowroomPanel : BaseApplicationPanel
	{
		/// <summary>
		/// Being static, this is set before any instance field, which albumsPanel's initializer
		/// relies on when it reads AlbumsDataFilePath.
		/// </summary>
		public static ShowroomConfiguration Configuration = new ShowroomConfiguration();

		/// <summary>Set while the environment shows a modal dialog.</summary>
		public static bool ModalDialogOpen;

		/// <summary>Set while a quick edit rewrites files.</summary>
		public static bool QuickEditRunning;

		private readonly ShowroomEnviroment enviroment = new ShowroomEnviroment();
		private readonly FolderTreeView foldersTree = new FolderTreeView();
		private readonly AlbumsPanel albumsPanel = new AlbumsPanel(Configuration.AlbumsDataFilePath);

		/// <summary>Asks the host to open an image in the editor.</summary>
		public event EventHandler<BitmapEventArgs> EditImageRequested;

		public ShowroomPanel()
		{
			this.foldersTree.Dock = DockStyle.Fill;
			this.foldersTree.CacheFolder = Configuration.ImageFoldersCacheFolder;
			this.foldersTree.AddRoot(Environment.GetFolderPath(Environment.SpecialFolder.Personal), MainApplication.Configuration.GetSupportedImageFilesExtensions("*.", ""), 3, false);
			// A double-click adds the tree's current selection to the showroom with the same flags
			// as OnAddFolderClick.
			this.foldersTree.DoubleClick += delegate { this.enviroment.AddFolders(this.foldersTree.Selection, true, false); };
			this.albumsPanel.Dock = DockStyle.Bottom;
			this.albumsPanel.Height = 160;
			this.albumsPanel.AlbumActivated += delegate { this.enviroment.showroom.NavigateToAlbum(this.albumsPanel.SelectedAlbum); };
			Panel side = new Panel();
			side.Dock = DockStyle.Left;
			side.Width = 220;
			side.Controls.Add(this.foldersTree);
			side.Controls.Add(this.albumsPanel);
			this.enviroment.Dock = DockStyle.Fill;
			this.enviroment.AlbumsPanel = this.albumsPanel;
			this.enviroment.ApplicationPanel = this;
			this.enviroment.showroom.Albums = this.albumsPanel.AlbumsManager.Albums;
			// WinForms docks the last-added control first, so the side panel added next takes the
			// left edge and the environment fills what remains; in the side panel the albums list
			// likewise takes the bottom before the tree fills the rest.
			this.Controls.Add(this.enviroment);
			this.Controls.Add(side);
		}

		/// <summary>Shows the file's or folder's name, size and time of change.</summary>
		public static void DisplayFileProperties(string path)
		{
			FileSystemInfo info = Directory.Exists(path) ? (FileSystemInfo)new DirectoryInfo(path) : new FileInfo(path);
			// A folder's count covers only the files directly in it, not those in subfolders; the
			// message lists full path, size or count, and last-write time on three lines.
			string size = info is FileInfo ? ((FileInfo)info).Length + " bytes" : ((DirectoryInfo)info).GetFiles().Length + " files";
			MsgBox.Show(string.Format("{0}\r\n{1}\r\nModified {2}", info.FullName, size, info.LastWriteTime), info.Name, MessageBoxIcon.Information, null);
		}

		/// <summary>The showroom's state is restored once the panel and its showroom are up.</summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// BeginInvoke queues the load on the message loop, so it runs after OnLoad and the
			// current load processing finish.
			this.BeginInvoke(new MethodInvoker(this.enviroment.LoadShowroomEnviroment));
		}

		public void ViewImage(string currentFile, List<string> filesCollection)
		{
			this.enviroment.ViewImage(currentFile, filesCollection);
		}

		public void StartSlideshow(string[] collection, string startImagePath)
		{
			this.enviroment.StartSlideshow(collection, startImagePath);
		}

		public override void OnKeyDownPreview(KeyEventArgs e)
		{
			this.enviroment.PerformKeyDown(e);
		}

		public override void OnKeyUpPreview(KeyEventArgs e)
		{
			this.enviroment.PerformKeyUp(e);
		}

		public override void AbortAllOperations()
		{
			this.enviroment.StopTour();
			this.enviroment.CancelIdleUpdate();
		}

		public override void SavePanelState()
		{
			// The environment is saved first, then the albums.
			this.enviroment.SaveShowroomEnviroment();
			this.albumsPanel.AlbumsManager.SaveAlbums();
		}

		internal void EditImage(string path)
		{
			// The request is raised only when a handler is attached; with none it is dropped.
			if (this.EditImageRequested != null)
				this.EditImageRequested(this, new BitmapEventArgs(path));
		}
	}
}
