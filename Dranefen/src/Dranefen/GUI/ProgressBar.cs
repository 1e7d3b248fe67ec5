#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The skinned progress bar: a frame in the skin's base colour filled from the left by Value
	/// percent.
	/// </summary>
	[ToolboxItem(true)]
	public class ProgressBar : BaseControl
	{
		private int m_value;

		[DefaultValue(0)]
		public int Value
		{
			get { return m_value; }
			set
			{
				m_value = Math.Max(0, Math.Min(100, value));
				Invalidate();
			}
		}

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			using (SolidBrush brush = new SolidBrush(CurrentStructure.GetFill(ControlStates.Normal)))
				pevent.Graphics.FillRectangle(brush, rect);
			using (SolidBrush brush = new SolidBrush(CurrentStructure.GetFill(ControlStates.Pushed)))
				pevent.Graphics.FillRectangle(brush, 1, 1, (rect.Width - 1) * Value / 100, rect.Height - 1);
			using (Pen pen = new Pen(CurrentStructure.GetBorder(CurrentState)))
				pevent.Graphics.DrawRectangle(pen, rect);
		}
	}
}
