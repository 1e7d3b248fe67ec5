#region Using directives

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// A Dranefen.GUI.Button for toolbars: it shows only its image until the mouse is over it, it has
	/// the focus or it is pushed.
	/// </summary>
	[ToolboxItem(true)]
	public class IconButton : Button
	{
		protected override void DrawBackground(PaintEventArgs pevent)
		{
			if (Pushed || (CurrentState != ControlStates.Normal && CurrentState != ControlStates.Disabled))
				base.DrawBackground(pevent);
		}
	}
}
