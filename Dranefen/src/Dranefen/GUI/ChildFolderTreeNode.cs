namespace Dranefen.GUI
{
	/// <summary>
	/// Folder node below a root.
	/// </summary>
	public class ChildFolderTreeNode:BaseFolderTreeNode
	{
		#region .Variables.
		private RootFolderTreeNode rootNode=null;                                       // Root of this node.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates child node.
		/// </summary>
		/// <param name="root">Root of node.</param>
		/// <param name="parent">Node that creates this node.</param>
		/// <param name="folder">Path of folder.</param>
		/// <param name="patterns">Search patterns of files.</param>
		public ChildFolderTreeNode(RootFolderTreeNode root,BaseFolderTreeNode parent,string folder,string[] patterns):base(folder,patterns)
		{
			rootNode=root;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the root of this node.
		/// </summary>
		public RootFolderTreeNode RootNode{get{return rootNode;}}
		#endregion

		#region .Methods.
		/// <summary>
		/// Loads the sub-folders of a node that is not fully loaded, at once.
		/// </summary>
		public void DoQuickEnumeration()
		{
			if(LoadingState!=NodeLoadingState.Full)CreateChildren(this,Depth);
		}
		#endregion
	}
}
