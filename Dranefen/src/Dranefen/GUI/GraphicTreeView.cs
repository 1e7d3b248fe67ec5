using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// Owner-drawn tree of nodes with images, a selection of several nodes, tool tips and drag of the selection.
	/// </summary>
	public class GraphicTreeView:ScrollableControl
	{
		#region .Variables.
		private GraphicTreeNode root=null;                                              // Hidden node holding the top nodes.
		private GraphicTreeNodeSelectionCollection selection=new GraphicTreeNodeSelectionCollection(); // Selected nodes.
		private Components.ToolTip nodesToolTip=new Components.ToolTip();               // Tool tip of nodes.
		private int itemHeight=32;                                                      // Height of a row.
		private List<GraphicTreeNode> rows=new List<GraphicTreeNode>();                 // Shown nodes, top to bottom.
		private bool layoutPending=false;                                               // Rows must be laid out again.
		internal int firstRow=0,lastRow=-1;                                             // Rows drawn by the last paint.
		static readonly internal int INDENT=16;                                         // Width of a level and of the expand box.
		#endregion

		#region .Fields.
		private GraphicTreeNode hoverNode=null;                                         // Node under mouse.
		private GraphicTreeNode downNode=null;                                          // Node pressed, drag may start.
		private MouseEventArgs downArgs=null;                                           // Mouse press on downNode.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates tree view.
		/// </summary>
		public GraphicTreeView()
		{
			root=new GraphicTreeNode(string.Empty);
			root.treeView=this;

			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer|ControlStyles.ResizeRedraw,true);
			BackColor=SystemColors.Window;
			AutoScroll=true;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets or sets the height of a row.
		/// </summary>
		public int ItemHeight
		{
			get{return itemHeight;}
			set
			{
				itemHeight=value;
				RelayoutSafe();
			}
		}

		/// <summary>
		/// Gets the top nodes.
		/// </summary>
		public GraphicTreeNodeCollection Nodes{get{return root.Nodes;}}

		/// <summary>
		/// Gets the selected nodes.
		/// </summary>
		public GraphicTreeNodeSelectionCollection Selection{get{return selection;}}

		/// <summary>
		/// Gets the tool tip of nodes.
		/// </summary>
		public Components.ToolTip NodesToolTip{get{return nodesToolTip;}}
		#endregion

		#region .Methods.

		#region .Others.
		// Lay the shown nodes out in rows.
		private void layoutRows()
		{
			foreach(GraphicTreeNode node in rows)node.row=-1;
			rows.Clear();
			addRows(root,0);
			layoutPending=false;
			AutoScrollMinSize=new Size(0,rows.Count*itemHeight);
		}

		// Add children of parent and their shown descendants as rows.
		private void addRows(GraphicTreeNode parent,int level)
		{
			foreach(GraphicTreeNode node in parent.Nodes)
			{
				node.level=level;
				node.row=rows.Count;
				rows.Add(node);
				if(node.IsExpanded)addRows(node,level+1);
			}
		}

		// Node in row at point.
		private GraphicTreeNode nodeAt(Point point)
		{
			if(layoutPending)layoutRows();

			int y=point.Y-AutoScrollPosition.Y;
			return y>=0 && y/itemHeight<rows.Count?rows[y/itemHeight]:null;
		}

		// Expand or collapse node.
		private void toggle(GraphicTreeNode node)
		{
			if(node.IsExpanded)node.Collapse();
			else node.Expand();
		}

		/// <summary>
		/// Redraws the tree; callable from any thread.
		/// </summary>
		internal void RedrawSafe()
		{
			if(IsHandleCreated && InvokeRequired)BeginInvoke(new MethodInvoker(Invalidate));
			else Invalidate();
		}

		/// <summary>
		/// Lays the rows out again and redraws; callable from any thread.
		/// </summary>
		internal void RelayoutSafe()
		{
			layoutPending=true;
			RedrawSafe();
		}
		#endregion

		#region .Overrided.
		/// <summary>
		/// Draws the shown rows.
		/// </summary>
		/// <param name="e">Paint event args.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(layoutPending)layoutRows();

			int top=AutoScrollPosition.Y;
			firstRow=-top/itemHeight;
			lastRow=Math.Min(rows.Count-1,(ClientSize.Height-top-1)/itemHeight);
			for(int i=firstRow;i<=lastRow;i++)
			{
				GraphicTreeNode node=rows[i];
				Rectangle row=new Rectangle(0,top+i*itemHeight,ClientSize.Width,itemHeight);
				Color foreColor=ForeColor;
				if(selection.Contains(node))
				{
					e.Graphics.FillRectangle(SystemBrushes.Highlight,row);
					foreColor=SystemColors.HighlightText;
				}

				// Expand box.
				int x=node.level*INDENT;
				if(node.Nodes.Count>0)
				{
					Rectangle box=new Rectangle(x+4,row.Y+(itemHeight-8)/2,8,8);
					e.Graphics.DrawRectangle(Pens.Gray,box);
					e.Graphics.DrawLine(Pens.Black,box.X+2,box.Y+4,box.Right-2,box.Y+4);
					if(!node.IsExpanded)e.Graphics.DrawLine(Pens.Black,box.X+4,box.Y+2,box.X+4,box.Bottom-2);
				}

				OnDrawNode(new GraphicTreeDrawNodeEventArgs(node,e.Graphics,new Rectangle(x+INDENT,row.Y,row.Width-x-INDENT,itemHeight),foreColor));
			}
		}

		/// <summary>
		/// Redraws after scrolling.
		/// </summary>
		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		/// <summary>
		/// Expands or collapses by the expand box, selects (with Ctrl: adds or removes) the pressed node.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();

			GraphicTreeNode node=nodeAt(e.Location);
			if(node==null)return;

			if(node.Nodes.Count>0 && e.X>=node.level*INDENT && e.X<(node.level+1)*INDENT)
				toggle(node);
			else if((ModifierKeys&Keys.Control)!=0)
			{
				if(selection.Contains(node))node.Deselect(false);
				else node.Select(true);
			}
			else
			{
				if(!selection.Contains(node))node.Select(false);
				downNode=node;
				downArgs=e;
			}
		}

		/// <summary>
		/// Drags the selection once the pressed mouse moved; shows the tool tip of the node under the mouse.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if(downNode!=null && e.Button!=MouseButtons.None)
			{
				Size drag=SystemInformation.DragSize;
				Rectangle still=new Rectangle(downArgs.X-drag.Width/2,downArgs.Y-drag.Height/2,drag.Width,drag.Height);
				if(!still.Contains(e.Location))
				{
					GraphicTreeNode node=downNode;
					downNode=null;
					DoDragDrop(new GraphicTreeDragNodeEventArgs(node,selection,downArgs),DragDropEffects.All|DragDropEffects.Link);
				}
				return;
			}

			GraphicTreeNode hover=nodeAt(e.Location);
			if(hover!=hoverNode)
			{
				hoverNode=hover;
				if(hover!=null)OnShowNodeToolTip(hover);
			}
		}

		/// <summary>
		/// A click without drag selects only the clicked node.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(downNode!=null)downNode.Select(false);
			downNode=null;
		}

		/// <summary>
		/// Expands or collapses the double-clicked node.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Point point=PointToClient(MousePosition);
			GraphicTreeNode node=nodeAt(point);
			if(node!=null && point.X>=(node.level+1)*INDENT)toggle(node);
		}

		/// <summary>
		/// Releases the tool tip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)nodesToolTip.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Draws node: its image as a square at the left of bounds, then its text.
		/// </summary>
		/// <param name="e">Draw node event args.</param>
		protected virtual void OnDrawNode(GraphicTreeDrawNodeEventArgs e)
		{
			Rectangle bounds=e.Bounds;
			if(e.Node.Image!=null)e.Graphics.DrawImage(e.Node.Image,new Rectangle(bounds.X,bounds.Y,bounds.Height,bounds.Height));
			OnDrawNodeText(e.Node,e,e.foreColor,new Rectangle(bounds.X+bounds.Height+4,bounds.Y,bounds.Width-bounds.Height-4,bounds.Height));
		}

		/// <summary>
		/// Shows tooltip for node.
		/// </summary>
		/// <param name="node">Node to show tooltip.</param>
		protected virtual void OnShowNodeToolTip(GraphicTreeNode node)
		{
			nodesToolTip.SetToolTipText(this,node.Text);
		}

		/// <summary>
		/// Draws text of the node.
		/// </summary>
		/// <param name="node">Node to draw.</param>
		/// <param name="e">Paint event args.</param>
		/// <param name="foreColor">ForeColor of node.</param>
		/// <param name="textBox">Text box to draw text.</param>
		protected virtual void OnDrawNodeText(GraphicTreeNode node,PaintEventArgs e,Color foreColor,Rectangle textBox)
		{
			TextRenderer.DrawText(e.Graphics,node.Text,node.Font==null?Font:node.Font,textBox,foreColor,TextFormatFlags.VerticalCenter|TextFormatFlags.SingleLine|TextFormatFlags.EndEllipsis);
		}
		#endregion

		#endregion
	}
}
