using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Event args for drawing a node.
	/// </summary>
	public class GraphicTreeDrawNodeEventArgs:PaintEventArgs
	{
		#region .Variables.
		private GraphicTreeNode node=null;                                              // Node to draw.
		private Rectangle bounds;                                                       // Bounds of node, right of its expand box.
		internal Color foreColor;                                                       // Color of text.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates event args.
		/// </summary>
		/// <param name="node">Node to draw.</param>
		/// <param name="graphics">Graphics to draw on.</param>
		/// <param name="bounds">Bounds of node.</param>
		/// <param name="foreColor">Color of text.</param>
		public GraphicTreeDrawNodeEventArgs(GraphicTreeNode node,Graphics graphics,Rectangle bounds,Color foreColor):base(graphics,bounds)
		{
			this.node=node;
			this.bounds=bounds;
			this.foreColor=foreColor;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the node to draw.
		/// </summary>
		public GraphicTreeNode Node{get{return node;}}

		/// <summary>
		/// Gets the bounds of node.
		/// </summary>
		public Rectangle Bounds{get{return bounds;}}
		#endregion
	}
}
