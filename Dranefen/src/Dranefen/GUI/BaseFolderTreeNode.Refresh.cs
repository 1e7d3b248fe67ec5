namespace Dranefen.GUI
{
	public abstract partial class BaseFolderTreeNode
	{
		/// <summary>
		/// Reloads the file list and the child folders of the node
		/// </summary>
		/// <param name="node">The node to reload</param>
		internal void RefreshNode(BaseFolderTreeNode node)
		{
			node.FolderData = null;
			AddChildFolderMetaData(node);
			if (node.FolderData != null)
				node.CreateChildren(node, node.Depth);
		}

		/// <summary>
		/// Tells that the folder's files changed
		/// </summary>
		/// <param name="notify">Whether ContentChanged is raised</param>
		internal void NotifyContentChanged(bool notify)
		{
			if (notify)
				OnContentChanged(this, new TreeNodeEventArgs(this));
		}
	}
}
