/*
 * Event data for a mouse click on a tree node, carrying the node along with the button, click
 * count, position and wheel delta.
 */
using System.Windows.Forms;

namespace Dranefen.GUI
{
	public sealed class GraphicTreeNodeMouseClickEventArgs : MouseEventArgs
	{
		private GraphicTreeNode node;

		public GraphicTreeNode Node
		{
			get
			{
				return this.node;
			}
		}

		public GraphicTreeNodeMouseClickEventArgs(GraphicTreeNode node, MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta)
		{
			this.node = node;
		}
	}
}
