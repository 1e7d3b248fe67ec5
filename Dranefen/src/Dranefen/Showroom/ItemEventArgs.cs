using System;
using System.Windows.Forms;

namespace Dranefen.Showroom
{
	/// <summary>The showroom item under the mouse, if any.</summary>
	public class ItemEventArgs : EventArgs
	{
		private readonly Item item;
		private readonly MouseEventArgs mouse;

		public ItemEventArgs(Item item, MouseEventArgs mouse)
		{
			this.item = item;
			this.mouse = mouse;
		}

		/// <summary>The item hit, or null.</summary>
		public Item Item { get { return this.item; } }

		/// <summary>The mouse event the item was picked for.</summary>
		public MouseEventArgs Mouse { get { return this.mouse; } }
	}
}
