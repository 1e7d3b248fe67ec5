/*
 * Keeps the items a timeline shows as a list holding each item at most once.
 */
using System.Collections.Generic;
using Dranefen.Showroom;

namespace Dranefen.Showroom.Items
{
	/// <summary>The items a timeline shows.</summary>
	public class ItemCollection
	{
		private readonly List<Item> items = new List<Item>();

		public void Add(Item item)
		{
			// Contains compares with Equals, so adding an item already present does nothing.
			if (!this.items.Contains(item))
				this.items.Add(item);
		}

		public bool IsItemInList(Item item)
		{
			return this.items.Contains(item);
		}
	}
}
