using System.IO;

namespace Dranefen.GUI.ImageFoldersTreeView
{
	/// <summary>
	/// Folder handed over by drag and drop.
	/// </summary>
	public class DirectoryNode
	{
		#region .Variables.
		private DirectoryInfo info=null;                                                // Dragged folder.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates drag data of folder.
		/// </summary>
		/// <param name="info">Dragged folder.</param>
		public DirectoryNode(DirectoryInfo info)
		{
			this.info=info;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the dragged folder.
		/// </summary>
		public DirectoryInfo Info{get{return info;}}
		#endregion
	}
}
