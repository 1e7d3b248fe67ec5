namespace Dranefen.GUI
{
	/// <summary>
	/// Event args by which a handler may supply the folder data of a node.
	/// </summary>
	public class FolderDataEventArgs:TreeNodeEventArgs
	{
		#region .Variables.
		private FolderData folderData=null;                                             // Supplied folder data.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates event args for node.
		/// </summary>
		/// <param name="node">Node whose folder data is requested.</param>
		public FolderDataEventArgs(BaseFolderTreeNode node):base(node)
		{
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets or sets the folder data of the node; null lets the node read the disk.
		/// </summary>
		public FolderData FolderData
		{
			get{return folderData;}
			set{folderData=value;}
		}
		#endregion
	}
}
