#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// A header bar: its Text in white on a band of the skin's base colour.
	/// </summary>
	[ToolboxItem(true)]
	public class Header : BaseControl
	{
		public Header()
		{
			TextAlign = ContentAlignment.MiddleLeft;
			TextTrimming = StringTrimming.EllipsisCharacter;
			ForeColor = Color.White;
		}

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			if (Width <= 0 || Height <= 0)
				return;
			Color color = Color.FromArgb(255, BaseColor);
			Color light = ControlPaint.Light(color);
			using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, light, color, LinearGradientMode.Vertical))
				pevent.Graphics.FillRectangle(brush, ClientRectangle);
		}

		protected override void DrawText(PaintEventArgs pevent)
		{
			DrawText(pevent, new Rectangle(4, 0, Width - 8, Height));
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}
	}
}
