using System;
using System.Windows.Forms;

namespace Dranefen.Showroom
{
	/// <summary>The showroom item under the mouse, if any.</summary>
	public class ItemEventArgs : EventArgs
	{
		private readonly Item item;

		public ItemEventArgs(Item item, MouseEventArgs mouse)
		{
			this.item = item;
		}

		/// <summary>The item hit, or null.</summary>
		public Item Item { get { return this.item; } }
	}
}
