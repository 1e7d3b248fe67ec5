#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The skinned track bar: a line between a decrease and an increase button with a thumb on it.
	/// Clicking or dragging on the line, clicking the buttons or turning the mouse wheel changes the
	/// value. Text holds the value written with ValuesFormat (or the matching CustomValues entry).
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public abstract class TrackBarBase : BaseControl
	{
		public delegate void ValueChangedHandler(object sender, EventArgs e);

		public enum ControlButtonPositions
		{
			Sides
		}

		public enum RulerTypes
		{
			None
		}

		private const int ButtonSize = 14;
		private const int ThumbSize = 8;

		private readonly Orientation m_orientation;
		private int m_minimum;
		private int m_maximum = 10;
		private int m_value;
		private string m_valuesFormat = "{0}";
		private object[] m_customValues;
		private ImageList m_imageList;
		private byte m_lineRulerThickness = 1;
		private Color m_rulersColor = Color.FromArgb(51, 51, 51);
		private RulerTypes m_rulersType = RulerTypes.None;
		private ControlButtonPositions m_controlButtonPosition = ControlButtonPositions.Sides;
		private ExpandedBoolean m_shadowEnabled = ExpandedBoolean.True;
		private bool m_dragging;

		public event ValueChangedHandler ValueChanged;

		protected TrackBarBase(Orientation orientation)
		{
			m_orientation = orientation;
			UpdateText();
		}

		#region Properties

		[DefaultValue(0)]
		public int Minimum
		{
			get { return m_minimum; }
			set
			{
				m_minimum = value;
				if (m_maximum < value)
					m_maximum = value;
				Value = m_value;
				Invalidate();
			}
		}

		[DefaultValue(10)]
		public int Maximum
		{
			get { return m_maximum; }
			set
			{
				m_maximum = value;
				if (m_minimum > value)
					m_minimum = value;
				Value = m_value;
				Invalidate();
			}
		}

		[DefaultValue(0)]
		public int Value
		{
			get { return m_value; }
			set
			{
				value = Math.Max(Minimum, Math.Min(Maximum, value));
				if (value == m_value)
					return;
				m_value = value;
				UpdateText();
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		[DefaultValue("{0}")]
		public string ValuesFormat
		{
			get { return m_valuesFormat; }
			set
			{
				m_valuesFormat = value;
				UpdateText();
			}
		}

		[DefaultValue(null)]
		public object[] CustomValues
		{
			get { return m_customValues; }
			set
			{
				m_customValues = value;
				UpdateText();
			}
		}

		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return m_imageList; }
			set
			{
				m_imageList = value;
				Invalidate();
			}
		}

		[DefaultValue((byte)1)]
		public byte LineRulerThickness
		{
			get { return m_lineRulerThickness; }
			set
			{
				m_lineRulerThickness = value;
				Invalidate();
			}
		}

		public Color RulersColor
		{
			get { return m_rulersColor; }
			set
			{
				m_rulersColor = value;
				Invalidate();
			}
		}

		[DefaultValue(RulerTypes.None)]
		public RulerTypes RulersType
		{
			get { return m_rulersType; }
			set
			{
				m_rulersType = value;
				Invalidate();
			}
		}

		[DefaultValue(ControlButtonPositions.Sides)]
		public ControlButtonPositions ControlButtonPosition
		{
			get { return m_controlButtonPosition; }
			set
			{
				m_controlButtonPosition = value;
				Invalidate();
			}
		}

		[DefaultValue(ExpandedBoolean.True)]
		public ExpandedBoolean ShadowEnabled
		{
			get { return m_shadowEnabled; }
			set
			{
				m_shadowEnabled = value;
				Invalidate();
			}
		}

		#endregion

		private void UpdateText()
		{
			int index = m_value - m_minimum;
			object shown = (m_customValues != null && index < m_customValues.Length) ? m_customValues[index] : m_value;
			Text = string.Format(m_valuesFormat, shown);
		}

		#region Geometry

		private bool Vertical
		{
			get { return m_orientation == Orientation.Vertical; }
		}

		/// <summary>
		/// The decrease button: on the left, or at the bottom of a vertical track bar.
		/// </summary>
		private Rectangle DecreaseButton
		{
			get { return Vertical ? new Rectangle(0, Height - ButtonSize, Width, ButtonSize) : new Rectangle(0, 0, ButtonSize, Height); }
		}

		private Rectangle IncreaseButton
		{
			get { return Vertical ? new Rectangle(0, 0, Width, ButtonSize) : new Rectangle(Width - ButtonSize, 0, ButtonSize, Height); }
		}

		/// <summary>
		/// The length of the line the thumb's centre runs along.
		/// </summary>
		private int TrackLength
		{
			get { return Math.Max(1, (Vertical ? Height : Width) - 2 * ButtonSize - ThumbSize); }
		}

		/// <summary>
		/// The distance of the thumb's centre from the decrease end of the line.
		/// </summary>
		private int ValuePosition
		{
			get { return Maximum == Minimum ? 0 : (int)((long)(Value - Minimum) * TrackLength / (Maximum - Minimum)); }
		}

		private int ValueAt(Point p)
		{
			int position = Vertical ? (Height - ButtonSize - ThumbSize / 2) - p.Y : p.X - (ButtonSize + ThumbSize / 2);
			return Minimum + (int)Math.Round((double)position * (Maximum - Minimum) / TrackLength);
		}

		private Rectangle Thumb
		{
			get
			{
				int start = ButtonSize + ValuePosition;
				return Vertical ? new Rectangle(2, Height - start - ThumbSize, Width - 5, ThumbSize) : new Rectangle(start, 2, ThumbSize, Height - 5);
			}
		}

		#endregion

		#region Drawing

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			ControlStates state = CurrentState;
			DrawButton(g, DecreaseButton, 0, state);
			DrawButton(g, IncreaseButton, 1, state);

			using (Pen pen = new Pen(Enabled ? RulersColor : SystemColors.GrayText, LineRulerThickness))
			{
				if (Vertical)
					g.DrawLine(pen, Width / 2, ButtonSize + ThumbSize / 2, Width / 2, Height - ButtonSize - ThumbSize / 2);
				else
					g.DrawLine(pen, ButtonSize + ThumbSize / 2, Height / 2, Width - ButtonSize - ThumbSize / 2, Height / 2);
			}

			Rectangle thumb = Thumb;
			if (ShadowEnabled == ExpandedBoolean.True)
			{
				using (SolidBrush shadow = new SolidBrush(Color.FromArgb(60, Color.Black)))
					g.FillRectangle(shadow, thumb.X + 2, thumb.Y + 2, thumb.Width, thumb.Height);
			}
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, BackColor)))
				g.FillRectangle(brush, thumb);
			using (SolidBrush brush = new SolidBrush(CurrentStructure.GetFill(m_dragging ? ControlStates.Active : state)))
				g.FillRectangle(brush, thumb);
			using (Pen pen = new Pen(CurrentStructure.GetBorder(state)))
				g.DrawRectangle(pen, thumb);
		}

		private void DrawButton(Graphics g, Rectangle button, int imageIndex, ControlStates state)
		{
			if (ImageList != null && ImageList.Images.Count > imageIndex)
			{
				Image image = ImageList.Images[imageIndex];
				g.DrawImage(image, button.X + (button.Width - image.Width) / 2, button.Y + (button.Height - image.Height) / 2);
				return;
			}
			// Without images the buttons show a minus and a plus sign.
			Point c = new Point(button.X + button.Width / 2, button.Y + button.Height / 2);
			using (Pen pen = new Pen(CurrentStructure.GetBorder(state), 2))
			{
				g.DrawLine(pen, c.X - 4, c.Y, c.X + 4, c.Y);
				if (imageIndex == 1)
					g.DrawLine(pen, c.X, c.Y - 4, c.X, c.Y + 4);
			}
		}

		protected override void DrawText(PaintEventArgs pevent)
		{
		}

		#endregion

		#region Input

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (DecreaseButton.Contains(e.Location))
				Value--;
			else if (IncreaseButton.Contains(e.Location))
				Value++;
			else
			{
				m_dragging = true;
				Value = ValueAt(e.Location);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_dragging)
				Value = ValueAt(e.Location);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_dragging = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Value += Math.Sign(e.Delta);
		}

		#endregion
	}
}
