namespace Dranefen.GUI
{
	public abstract partial class BaseFolderTreeNode
	{
		/// <summary>
		/// The number of files found in the folder; 0 while the folder has no data
		/// </summary>
		private int countOfFiles;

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
		/// Counts the files of the folder
		/// </summary>
		/// <param name="notify">Whether ContentChanged is raised afterwards</param>
		internal void SetCountOfFiles(bool notify)
		{
			countOfFiles = FolderData == null ? 0 : FolderData.Files.Count;
			if (notify)
				OnContentChanged(this, new TreeNodeEventArgs(this));
		}
	}
}
