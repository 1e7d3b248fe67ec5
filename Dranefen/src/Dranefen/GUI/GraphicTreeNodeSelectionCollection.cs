/*
 * Read-only view of the selected nodes that callers can index, count, test and enumerate. The list
 * field is internal, so only code in the same assembly can change it. Enumeration runs straight
 * over that list, so changing the selection during a foreach makes the list's enumerator throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dranefen.GUI
{
	public sealed class GraphicTreeNodeSelectionCollection : IEnumerable<GraphicTreeNode>, IEnumerable
	{
		internal List<GraphicTreeNode> nodes = new List<GraphicTreeNode>();

		public GraphicTreeNode this[int index]
		{
			get
			{
				return this.nodes[index];
			}
		}

		public int Count
		{
			get
			{
				return this.nodes.Count;
			}
		}

		public bool Contains(GraphicTreeNode node)
		{
			return this.nodes.Contains(node);
		}

		public IEnumerator<GraphicTreeNode> GetEnumerator()
		{
			return this.nodes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.nodes.GetEnumerator();
		}
	}
}
