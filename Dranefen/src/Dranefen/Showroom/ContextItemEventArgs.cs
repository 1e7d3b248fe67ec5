using System.Windows.Forms;

namespace Dranefen.Showroom
{
	/// <summary>The item a context menu is about to open for; setting Cancel keeps it closed.</summary>
	public class ContextItemEventArgs : ItemEventArgs
	{
		public bool Cancel;

		public ContextItemEventArgs(Item item, MouseEventArgs mouse) : base(item, mouse)
		{
		}
	}
}
