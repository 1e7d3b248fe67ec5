using System.Threading;

namespace Dranefen.GUI
{
	/// <summary>
	/// Root folder node; loads its sub-folders on its own thread.
	/// </summary>
	public class RootFolderTreeNode:BaseFolderTreeNode
	{
		#region .Variables.
		private Thread loader=null;                                                     // Loading thread.
		private int maxLoadingDepth=0;                                                  // Levels loaded below a node.
		private bool loadEmptyFolders=false;                                            // Show folders without files.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates root node.
		/// </summary>
		/// <param name="root">Path of root folder.</param>
		/// <param name="patterns">Search patterns of files.</param>
		/// <param name="priority">Priority of the loading thread.</param>
		public RootFolderTreeNode(string root,string[] patterns,ThreadPriority priority):base(root,patterns)
		{
			Depth=1;
			loader=new Thread(new ThreadStart(load));
			loader.IsBackground=true;
			loader.Priority=priority;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets or sets how many levels of folders are loaded below a node.
		/// </summary>
		public int MaxLoadingDepth
		{
			get{return maxLoadingDepth;}
			set{maxLoadingDepth=value;}
		}

		/// <summary>
		/// Gets or sets whether folders without files are shown.
		/// </summary>
		public bool LoadEmptyFolders
		{
			get{return loadEmptyFolders;}
			set{loadEmptyFolders=value;}
		}
		#endregion

		#region .Methods.
		// Load folder data and children.
		private void load()
		{
			AddChildFolderMetaData(this);
			if(FolderData!=null)CreateChildren(this,Depth);
		}

		/// <summary>
		/// Starts loading in background.
		/// </summary>
		public void BeginLoading()
		{
			loader.Start();
		}

		/// <summary>
		/// Stops loading.
		/// </summary>
		public void AbortLoading()
		{
			if(loader.IsAlive)loader.Abort();
		}
		#endregion
	}
}
