using System;

namespace Dranefen.GUI
{
	/// <summary>
	/// Event args that name a folder node.
	/// </summary>
	public class TreeNodeEventArgs:EventArgs
	{
		#region .Variables.
		private BaseFolderTreeNode node=null;                                           // Node of the event.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates event args for node.
		/// </summary>
		/// <param name="node">Node of the event.</param>
		public TreeNodeEventArgs(BaseFolderTreeNode node)
		{
			this.node=node;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the node of the event.
		/// </summary>
		public BaseFolderTreeNode Node{get{return node;}}
		#endregion
	}
}
