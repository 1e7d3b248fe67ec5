using System.ComponentModel;
using System.Windows.Forms;

namespace Dranefen.GUI.Components
{
	/// <summary>
	/// The tool tip of the skinned forms: a System.Windows.Forms.ToolTip with a title, set per control
	/// by SetToolTipText.
	/// </summary>
	[ToolboxItem(true)]
	public class ToolTip : System.Windows.Forms.ToolTip
	{
		[DefaultValue("")]
		public string Title
		{
			get { return ToolTipTitle; }
			set { ToolTipTitle = value; }
		}

		public void SetToolTipText(Control control, string text)
		{
			SetToolTip(control, text);
		}
	}
}
