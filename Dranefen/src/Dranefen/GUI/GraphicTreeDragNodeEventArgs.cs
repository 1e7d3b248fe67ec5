using System;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Data of a drag of selected nodes.
	/// </summary>
	public class GraphicTreeDragNodeEventArgs:EventArgs
	{
		#region .Variables.
		private GraphicTreeNode node=null;                                              // Node the drag started on.
		private GraphicTreeNodeSelectionCollection collection=null;                     // Dragged nodes.
		private MouseEventArgs mouseEventArgs=null;                                     // Mouse press that started the drag.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates drag data.
		/// </summary>
		/// <param name="node">Node the drag started on.</param>
		/// <param name="collection">Dragged nodes.</param>
		/// <param name="mouseEventArgs">Mouse press that started the drag.</param>
		public GraphicTreeDragNodeEventArgs(GraphicTreeNode node,GraphicTreeNodeSelectionCollection collection,MouseEventArgs mouseEventArgs)
		{
			this.node=node;
			this.collection=collection;
			this.mouseEventArgs=mouseEventArgs;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the node the drag started on.
		/// </summary>
		public GraphicTreeNode Node{get{return node;}}

		/// <summary>
		/// Gets the dragged nodes.
		/// </summary>
		public GraphicTreeNodeSelectionCollection Collection{get{return collection;}}

		/// <summary>
		/// Gets the mouse press that started the drag.
		/// </summary>
		public MouseEventArgs MouseEventArgs{get{return mouseEventArgs;}}
		#endregion
	}
}
