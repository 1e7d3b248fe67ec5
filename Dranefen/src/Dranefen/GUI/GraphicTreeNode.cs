using System.Drawing;

namespace Dranefen.GUI
{
	/// <summary>
	/// Node of a graphic tree view.
	/// </summary>
	public class GraphicTreeNode
	{
		#region .Variables.
		internal GraphicTreeNode parentNode=null;                                       // Parent node.
		internal GraphicTreeView treeView=null;                                         // Tree of a root node.
		internal int row=-1;                                                            // Shown row, -1 when hidden.
		internal int level=0;                                                           // Depth below the root.
		private GraphicTreeNodeCollection nodes=null;                                   // Child nodes.
		private bool isExpanded=false;                                                  // Children shown.
		private string text=null;                                                       // Text of node.
		private Font font=null;                                                         // Font of node, null for the tree font.
		private Image image=null;                                                       // Image of node.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates node.
		/// </summary>
		/// <param name="text">Text of node.</param>
		public GraphicTreeNode(string text)
		{
			this.text=text;
			nodes=new GraphicTreeNodeCollection(this);
		}

		/// <summary>
		/// Creates node under owner.
		/// </summary>
		/// <param name="owner">Parent node.</param>
		/// <param name="text">Text of node.</param>
		public GraphicTreeNode(GraphicTreeNode owner,string text):this(text)
		{
			parentNode=owner;
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets the tree of this node.
		/// </summary>
		public GraphicTreeView TreeView{get{return parentNode!=null?parentNode.TreeView:treeView;}}

		/// <summary>
		/// Gets the parent node; the top nodes have the hidden root as parent.
		/// </summary>
		public GraphicTreeNode Parent{get{return parentNode;}}

		/// <summary>
		/// Gets whether this is the hidden root of a tree.
		/// </summary>
		public bool IsRoot{get{return parentNode==null && treeView!=null;}}

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		public GraphicTreeNodeCollection Nodes{get{return nodes;}}

		/// <summary>
		/// Gets the index of node in its parent.
		/// </summary>
		public int Index{get{return parentNode==null?-1:parentNode.Nodes.IndexOf(this);}}

		/// <summary>
		/// Gets whether the children are shown.
		/// </summary>
		public bool IsExpanded{get{return isExpanded || IsRoot;}}

		/// <summary>
		/// Gets whether the node was drawn in the client area by the last paint.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				GraphicTreeView tree=TreeView;
				return tree!=null && row>=0 && row>=tree.firstRow && row<=tree.lastRow;
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		public string Text
		{
			get{return text;}
			set{text=value;}
		}

		/// <summary>
		/// Gets or sets the font; null draws with the tree font.
		/// </summary>
		public Font Font
		{
			get{return font;}
			set{font=value;}
		}

		/// <summary>
		/// Gets or sets the image drawn left of the text.
		/// </summary>
		public Image Image
		{
			get{return image;}
			set{image=value;}
		}
		#endregion

		#region .Methods.
		/// <summary>
		/// Shows the children.
		/// </summary>
		public void Expand()
		{
			isExpanded=true;
			RefreshChildren(true);
		}

		/// <summary>
		/// Hides the children.
		/// </summary>
		public void Collapse()
		{
			isExpanded=false;
			RefreshChildren(true);
		}

		/// <summary>
		/// Selects the node.
		/// </summary>
		/// <param name="add">Keep the other selected nodes.</param>
		public void Select(bool add)
		{
			GraphicTreeView tree=TreeView;
			if(tree==null)return;

			if(!add)tree.Selection.nodes.Clear();
			if(!tree.Selection.nodes.Contains(this))tree.Selection.nodes.Add(this);
			tree.RedrawSafe();
		}

		/// <summary>
		/// Deselects the node.
		/// </summary>
		/// <param name="includeChildren">Deselect the descendants too.</param>
		public void Deselect(bool includeChildren)
		{
			GraphicTreeView tree=TreeView;
			if(tree==null)return;

			tree.Selection.nodes.Remove(this);
			if(includeChildren)
				foreach(GraphicTreeNode node in nodes)
					node.Deselect(true);
			tree.RedrawSafe();
		}

		/// <summary>
		/// Lays the rows of the tree out again when the children show, or always when forced.
		/// </summary>
		/// <param name="force">Lay out even when collapsed.</param>
		internal void RefreshChildren(bool force)
		{
			GraphicTreeView tree=TreeView;
			if(tree!=null && (force || IsExpanded))tree.RelayoutSafe();
		}
		#endregion
	}
}
