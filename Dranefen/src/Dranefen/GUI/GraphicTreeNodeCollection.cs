/*
 * Holds the child nodes of one GraphicTreeNode and keeps each child's parentNode and treeView
 * fields in step with membership. Adding, inserting or assigning a node sets both fields to the
 * owner and the owner's tree, while removing a node deselects it and then clears them. After Add,
 * Insert, an indexer set or a removal, the owner's children are refreshed through RefreshOwner
 * only when the owner is non-null and expanded. Clear always refreshes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	public sealed class GraphicTreeNodeCollection : ICollection, IEnumerable
	{
		/// <summary>
		/// The node whose children these are; it supplies the tree given to each child and receives
		/// every refresh.
		/// </summary>
		private GraphicTreeNode owner;

		private List<GraphicTreeNode> nodes = new List<GraphicTreeNode>();

		public GraphicTreeNode Owner
		{
			get
			{
				return this.owner;
			}
		}

		public int Count
		{
			get
			{
				return this.nodes.Count;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public GraphicTreeNode this[int index]
		{
			get
			{
				return this.nodes[index];
			}
			set
			{
				// The replaced node leaves as in RemoveAt; the new one takes its parent and tree
				// as in Insert.
				GraphicTreeNode old = this.nodes[index];
				old.Deselect(true);
				old.parentNode = null;
				old.treeView = null;
				this.nodes[index] = value;
				value.parentNode = this.Owner;
				value.treeView = this.Owner.TreeView;
				if (value.parentNode != null && value.parentNode.IsExpanded)
				{
					this.RefreshOwner();
				}
			}
		}

		public GraphicTreeNodeCollection(GraphicTreeNode owner)
		{
			this.owner = owner;
		}

		public GraphicTreeNode Add(string text)
		{
			GraphicTreeNode item = new GraphicTreeNode(text);
			this.Add(item);
			return item;
		}

		public int Add(GraphicTreeNode node)
		{
			this.nodes.Add(node);
			node.parentNode = this.Owner;
			node.treeView = this.Owner.TreeView;
			if (node.parentNode != null && node.parentNode.IsExpanded)
			{
				this.RefreshOwner();
			}
			return node.Index;
		}

		public void AddRange(GraphicTreeNode[] nodes)
		{
			for (int i = 0; i < nodes.Length; i++)
			{
				GraphicTreeNode node = nodes[i];
				this.Add(node);
			}
		}

		/// <summary>
		/// Deselects every child before emptying, so no removed node stays in a selection, and
		/// clears their parent and tree; refreshes the owner even when collapsed.
		/// </summary>
		public void Clear()
		{
			foreach (GraphicTreeNode node in this.nodes)
			{
				node.Deselect(true);
				node.parentNode = null;
				node.treeView = null;
			}
			this.nodes.Clear();
			this.RefreshOwner();
		}

		public bool Contains(GraphicTreeNode node)
		{
			return this.nodes.Contains(node);
		}

		public void CopyTo(Array array, int index)
		{
			int i = 0;
			while (i < this.nodes.Count)
			{
				// Node i lands at array[index + i], so an index of 2 with three nodes fills slots
				// 2 to 4.
				array.SetValue(this.nodes[i], i + index);
				i++;
			}
		}

		public void CopyTo(GraphicTreeNode[] dest, int index)
		{
			if (this.nodes.Count > 0)
			{
				this.nodes.CopyTo(0, dest, index, this.nodes.Count);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return this.nodes.GetEnumerator();
		}

		public int IndexOf(GraphicTreeNode node)
		{
			return this.nodes.IndexOf(node);
		}

		public GraphicTreeNode Insert(int index, string text)
		{
			// Unlike Add(string), this passes the owner to the new node's constructor; Insert(int,
			// GraphicTreeNode) then sets the parent and tree anyway.
			GraphicTreeNode node = new GraphicTreeNode(this.Owner, text);
			this.Insert(index, node);
			return node;
		}

		public void Insert(int index, GraphicTreeNode node)
		{
			node.parentNode = this.Owner;
			node.treeView = this.Owner.TreeView;
			// Here the parent and tree are set before the list changes, whereas Add sets them
			// after the append; both are set before any refresh.
			this.nodes.Insert(index, node);
			if (node.parentNode != null && node.parentNode.IsExpanded)
			{
				this.RefreshOwner();
			}
		}

		public void Remove(GraphicTreeNode node)
		{
			this.Remove(node, false);
		}

		public void Remove(GraphicTreeNode node, bool includeChildren)
		{
			if (includeChildren)
			{
				// The children are copied first because each Remove call changes node.Nodes, and
				// enumerating that list directly while it changes would fail. Each child is
				// removed with includeChildren true, so the whole subtree is emptied from the
				// bottom up.
				foreach (GraphicTreeNode child in new ArrayList(node.Nodes))
				{
					node.Nodes.Remove(child, true);
				}
			}
			node.Deselect(true);
			this.nodes.Remove(node);
			// The expanded check runs before parentNode is cleared, because afterwards the node no
			// longer knows its old parent.
			if (node.parentNode != null && node.parentNode.IsExpanded)
			{
				this.RefreshOwner();
			}
			node.parentNode = null;
			node.treeView = null;
		}

		public void RemoveAt(int index)
		{
			if (index > this.nodes.Count)
			{
				throw new ArgumentOutOfRangeException();
			}
			GraphicTreeNode node = this.nodes[index];
			node.Deselect(true);
			this.nodes.RemoveAt(index);
			if (node.parentNode != null && node.parentNode.IsExpanded)
			{
				this.RefreshOwner();
			}
			node.parentNode = null;
			node.treeView = null;
		}

		internal void RefreshOwner()
		{
			this.owner.RefreshChildren(true);
		}
	}
}
