#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The skinned check box: a box in the skin's base colour left of the text, ticked when checked and
	/// filled when indeterminate. A click moves to the next state.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("CheckedChanged")]
	public class CheckBox : BaseControl
	{
		private const int BoxSize = 13;
		private CheckState m_checkState = CheckState.Unchecked;
		private bool m_threeState;

		public event EventHandler CheckedChanged;
		public CheckBox()
		{
			TextAlign = ContentAlignment.MiddleLeft;
		}

		[DefaultValue(false)]
		public bool Checked
		{
			get { return m_checkState != CheckState.Unchecked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		[DefaultValue(CheckState.Unchecked)]
		public CheckState CheckState
		{
			get { return m_checkState; }
			set
			{
				if (m_checkState == value)
					return;
				bool wasChecked = Checked;
				m_checkState = value;
				Invalidate();
				if (wasChecked != Checked && CheckedChanged != null)
					CheckedChanged(this, EventArgs.Empty);
			}
		}

		[DefaultValue(false)]
		public bool ThreeState
		{
			get { return m_threeState; }
			set { m_threeState = value; }
		}

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			ControlStates state = CurrentState;
			Rectangle box = new Rectangle(0, (Height - BoxSize) / 2, BoxSize - 1, BoxSize - 1);
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, BackColor)))
				pevent.Graphics.FillRectangle(brush, box);
			using (SolidBrush brush = new SolidBrush(CurrentStructure.GetFill(state)))
				pevent.Graphics.FillRectangle(brush, box);
			using (Pen pen = new Pen(CurrentStructure.GetBorder(state)))
				pevent.Graphics.DrawRectangle(pen, box);
			if (CheckState == CheckState.Indeterminate)
			{
				box.Inflate(-3, -3);
				using (SolidBrush brush = new SolidBrush(CurrentStructure.GetBorder(state)))
					pevent.Graphics.FillRectangle(brush, box.X, box.Y, box.Width + 1, box.Height + 1);
			}
			else if (Checked)
			{
				using (Pen pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText, 2))
					pevent.Graphics.DrawLines(pen, new Point[] {
						new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 9, box.Y + 3) });
			}
		}

		protected override void DrawText(PaintEventArgs pevent)
		{
			DrawText(pevent, new Rectangle(BoxSize + 3, 0, Width - BoxSize - 3, Height));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
				OnClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (e.KeyCode == Keys.Space)
				OnClick(e);
		}

		protected override void OnClick(EventArgs e)
		{
			switch (CheckState)
			{
				case CheckState.Unchecked:
					CheckState = CheckState.Checked;
					break;
				case CheckState.Checked:
					CheckState = ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
					break;
				default:
					CheckState = CheckState.Unchecked;
					break;
			}
			base.OnClick(e);
		}
	}
}
