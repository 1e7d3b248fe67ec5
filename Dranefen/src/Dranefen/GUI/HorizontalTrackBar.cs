using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// A Dranefen.GUI.TrackBarBase lying left (Minimum) to right (Maximum).
	/// </summary>
	[ToolboxItem(true)]
	public class HorizontalTrackBar : TrackBarBase
	{
		public HorizontalTrackBar() : base(Orientation.Horizontal)
		{
		}
	}
}
