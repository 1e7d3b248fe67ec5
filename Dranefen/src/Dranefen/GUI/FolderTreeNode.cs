using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Node of a folder tree view; shows a folder node loaded in background and its tiles.
	/// </summary>
	public class FolderTreeNode:GraphicTreeNode
	{
		#region .Variables.
		private BaseFolderTreeNode logicalNode=null;                                    // Shown folder.
		private FolderTreeNode owner=null;                                              // Folder node that made this node.
		#endregion

		#region .Fields.
		internal Bitmap smallImage=null,mediumImage=null,largeImage=null;              // Tiles of folder.
		internal bool isSmallImageCreated=false;                                        // Small tile made.
		internal bool isMediumImageCreated=false;                                       // Medium tile made.
		internal bool isLargeImageCreated=false;                                        // Large tile made.
		internal bool isWaitingForImage=false;                                          // A tile is being made.
		internal bool canHaveImage=false;                                               // Node may be given tiles.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates node of folder; its sub-folders are added as they load.
		/// </summary>
		/// <param name="logicalNode">Folder node.</param>
		public FolderTreeNode(BaseFolderTreeNode logicalNode):base(new DirectoryInfo(logicalNode.Path).Name)
		{
			this.logicalNode=logicalNode;
			takeCachedImages();

			logicalNode.StartedLoadingChildren+=new EventHandler<TreeNodeEventArgs>(logicalNode_StartedLoadingChildren);
			logicalNode.NodeSubFolderAdded+=new EventHandler<TreeNodeEventArgs>(logicalNode_NodeSubFolderAdded);
			logicalNode.ChildNodeMetaDetailsLoaded+=new EventHandler<TreeNodeEventArgs>(logicalNode_ChildNodeMetaDetailsLoaded);
			logicalNode.RequestingChildNodeDetails+=new EventHandler<FolderDataEventArgs>(logicalNode_RequestingChildNodeDetails);
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the shown folder.
		/// </summary>
		public BaseFolderTreeNode LogicalNode{get{return logicalNode;}}

		// Folder tree of the root of this node, also while this node waits to be added.
		private FolderTreeView tree{get{return owner!=null?owner.tree:TreeView as FolderTreeView;}}
		#endregion

		#region .Methods.

		#region .Events.
		// Drop the shown sub-folders before they load again.
		private void logicalNode_StartedLoadingChildren(object sender,TreeNodeEventArgs e)
		{
			invoke(delegate{Nodes.Clear();});
		}

		// Show a loaded sub-folder.
		private void logicalNode_NodeSubFolderAdded(object sender,TreeNodeEventArgs e)
		{
			FolderTreeNode node=new FolderTreeNode(e.Node);
			node.owner=this;
			invoke(delegate
			{
				Nodes.Add(node);
				node.canHaveImage=true;
			});
		}

		// The root's own data is loaded.
		private void logicalNode_ChildNodeMetaDetailsLoaded(object sender,TreeNodeEventArgs e)
		{
			if(e.Node==logicalNode)takeCachedImages();
		}

		// Supply folder data from the cache of the tree.
		private void logicalNode_RequestingChildNodeDetails(object sender,FolderDataEventArgs e)
		{
			FolderTreeView folderTree=tree;
			if(folderTree!=null && folderTree.Cache!=null)
				e.FolderData=folderTree.Cache.GetFolderData(e.Node.Path,e.Node.Patterns);
		}
		#endregion

		#region .Others.
		// Take the tiles kept in the folder data.
		private void takeCachedImages()
		{
			ExtendedFolderData data=logicalNode.FolderData as ExtendedFolderData;
			if(data==null)return;

			smallImage=data.SmallImage;
			mediumImage=data.MediumImage;
			largeImage=data.LargeImage;
		}

		// Run method on the thread of the tree.
		private void invoke(MethodInvoker method)
		{
			FolderTreeView folderTree=tree;
			if(folderTree!=null && folderTree.IsHandleCreated && folderTree.InvokeRequired)folderTree.BeginInvoke(method);
			else method();
		}

		/// <summary>
		/// Redraws the node after its image changed; callable from any thread.
		/// </summary>
		/// <param name="relayout">Lay the rows out again too.</param>
		internal void RefreshImage(bool relayout)
		{
			GraphicTreeView treeView=TreeView;
			if(treeView==null)return;

			if(relayout)treeView.RelayoutSafe();
			else treeView.RedrawSafe();
		}

		/// <summary>
		/// Gets the files of the folder.
		/// </summary>
		/// <param name="includeChildren">With the files of the shown sub-folders.</param>
		/// <returns>List of files.</returns>
		internal List<string> GetFilesList(bool includeChildren)
		{
			List<string> files=new List<string>();
			if(logicalNode.FolderData!=null)files.AddRange(logicalNode.FolderData.Files);

			if(includeChildren)
				foreach(FolderTreeNode node in Nodes)
					files.AddRange(node.GetFilesList(true));

			return files;
		}
		#endregion

		#endregion
	}
}
