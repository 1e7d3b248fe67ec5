using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// A Dranefen.GUI.TrackBarBase standing bottom (Minimum) to top (Maximum).
	/// </summary>
	[ToolboxItem(true)]
	public class VerticalTrackBar : TrackBarBase
	{
		public VerticalTrackBar() : base(Orientation.Vertical)
		{
		}
	}
}
