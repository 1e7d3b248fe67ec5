/*
 * Event data that carries only the tree node under the hovering mouse, and the type is made
 * visible to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Dranefen.GUI
{
	[ComVisible(true)]
	public sealed class GraphicTreeNodeMouseHoverEventArgs : EventArgs
	{
		private GraphicTreeNode node;

		public GraphicTreeNode Node
		{
			get
			{
				return this.node;
			}
		}

		public GraphicTreeNodeMouseHoverEventArgs(GraphicTreeNode node)
		{
			this.node = node;
		}
	}
}
