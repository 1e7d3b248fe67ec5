#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The base of the skinned controls: state tracking (normal, hover, active, pushed, disabled),
	/// a background and frame drawn in the skin's base colour, and text drawing.
	/// </summary>
	[ToolboxItem(false)]
	public class BaseControl : Control
	{
		/// <summary>
		/// The look of a control in each state, computed from its base colour.
		/// </summary>
		public class SkinStructure
		{
			public readonly Color BaseColor;
			public bool ActiveAvailable = true;

			public SkinStructure(Color baseColor)
			{
				BaseColor = baseColor;
			}

			public Color GetFill(ControlStates state)
			{
				switch (state)
				{
					case ControlStates.Hover:
						return Color.FromArgb(70, BaseColor);
					case ControlStates.Focused:
						return Color.FromArgb(50, BaseColor);
					case ControlStates.Active:
					case ControlStates.Pushed:
						return Color.FromArgb(130, BaseColor);
					case ControlStates.Disabled:
						return Color.FromArgb(15, BaseColor);
					default:
						return Color.FromArgb(30, BaseColor);
				}
			}

			public Color GetBorder(ControlStates state)
			{
				return Color.FromArgb(state == ControlStates.Disabled ? 60 : 160, BaseColor);
			}
		}

		private bool m_pushed;
		private string m_skinPath = string.Empty;
		private Color m_baseColor = Color.Empty;
		private SkinType m_skinType = SkinType.Inherit;
		private SkinType m_baseColorType = SkinType.Inherit;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		private StringFormat m_textFormat = new StringFormat();
		private ControlStates m_currentState = ControlStates.Normal;
		private SkinStructure m_currentStructure;
		private int m_effectAlpha;
		protected Timer EffectTimer = new Timer();

		public BaseControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			// The controls raise Click themselves (Button on mouse up), so the standard click is off
			// and a click is raised once.
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
			TextAlign = ContentAlignment.MiddleCenter;
			EffectTimer.Interval = 20;
			EffectTimer.Tick += new EventHandler(EffectTimer_Tick);
		}

		#region Properties

		[DefaultValue(false)]
		public virtual bool Pushed
		{
			get { return m_pushed; }
			set
			{
				m_pushed = value;
				Invalidate();
			}
		}

		[DefaultValue(SkinType.Inherit)]
		public SkinType SkinType
		{
			get { return m_skinType; }
			set
			{
				m_skinType = value;
				UpdateSkin();
			}
		}

		[DefaultValue(SkinType.Inherit)]
		public SkinType BaseColorType
		{
			get { return m_baseColorType; }
			set
			{
				m_baseColorType = value;
				UpdateSkin();
			}
		}

		/// <summary>
		/// Gets or sets the skin name. Setting a name makes the skin custom; an empty one inherits it.
		/// </summary>
		public string SkinPath
		{
			get { return SkinType == SkinType.Custom ? m_skinPath : DefaultSkinPath; }
			set
			{
				m_skinPath = value;
				SkinType = string.IsNullOrEmpty(value) ? SkinType.Inherit : SkinType.Custom;
			}
		}

		/// <summary>
		/// Gets or sets the colour the skin is drawn in. Color.Empty returns to the inherited colour.
		/// </summary>
		public Color BaseColor
		{
			get { return BaseColorType == SkinType.Custom ? m_baseColor : DefaultBaseColor; }
			set
			{
				m_baseColor = value;
				BaseColorType = value.IsEmpty ? SkinType.Inherit : SkinType.Custom;
			}
		}

		protected virtual string DefaultSkinFile
		{
			get { return "Skin_Data_" + GetType().Name; }
		}

		protected virtual string DefaultSkinPath
		{
			get { return DefaultSkinFile; }
		}

		protected virtual Color DefaultBaseColor
		{
			get
			{
				if (BaseColorType == SkinType.Inherit && FindForm() is SkinnedForm)
					return ((SkinnedForm)FindForm()).SkinDesign.BasicBaseColor;
				return Color.FromArgb(255, 50, 50, 50);
			}
		}

		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment TextAlign
		{
			get { return m_textAlign; }
			set
			{
				m_textAlign = value;
				// ContentAlignment holds one bit per cell, four bits per row: TopLeft is bit 0,
				// MiddleCenter bit 5, BottomRight bit 10.
				int bit = 0;
				while ((1 << bit) < (int)value)
					bit++;
				m_textFormat.Alignment = (StringAlignment)(bit % 4);
				m_textFormat.LineAlignment = (StringAlignment)(bit / 4);
				Invalidate();
			}
		}

		[DefaultValue(StringTrimming.None)]
		public StringTrimming TextTrimming
		{
			get { return m_textFormat.Trimming; }
			set
			{
				m_textFormat.Trimming = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets the form the control is on.
		/// </summary>
		[Browsable(false)]
		public Form ParentForm
		{
			get { return FindForm(); }
		}

		[Browsable(false)]
		public StringFormat TextFormat
		{
			get { return m_textFormat; }
		}

		[Browsable(false)]
		public ControlStates CurrentState
		{
			get { return Enabled ? m_currentState : ControlStates.Disabled; }
			set
			{
				m_currentState = value;
				Invalidate();
			}
		}

		[Browsable(false)]
		public SkinStructure CurrentStructure
		{
			get
			{
				if (m_currentStructure == null || m_currentStructure.BaseColor != BaseColor)
					m_currentStructure = new SkinStructure(BaseColor);
				return m_currentStructure;
			}
		}

		#endregion

		/// <summary>
		/// Takes the skin and colour again (from the hosting SkinnedForm when inherited) and redraws.
		/// </summary>
		public void UpdateSkin()
		{
			m_currentStructure = null;
			Invalidate();
		}

		#region Drawing

		protected virtual void DrawBackground(PaintEventArgs pevent)
		{
			ControlStates state = (Pushed && Enabled) ? ControlStates.Pushed : CurrentState;
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			using (SolidBrush brush = new SolidBrush(CurrentStructure.GetFill(state)))
				pevent.Graphics.FillRectangle(brush, rect);
			if (m_effectAlpha > 0)
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(m_effectAlpha, CurrentStructure.BaseColor)))
					pevent.Graphics.FillRectangle(brush, rect);
			using (Pen pen = new Pen(CurrentStructure.GetBorder(state)))
				pevent.Graphics.DrawRectangle(pen, rect);
		}

		protected virtual void DrawText(PaintEventArgs pevent)
		{
			DrawText(Text, pevent, ClientRectangle);
		}

		protected virtual void DrawText(PaintEventArgs pevent, Rectangle location)
		{
			DrawText(Text, pevent, location);
		}

		protected void DrawText(string text, PaintEventArgs pevent, Rectangle location)
		{
			DrawText(text, pevent, location, Enabled ? ForeColor : SystemColors.GrayText, Font);
		}

		protected virtual void DrawText(string text, PaintEventArgs pevent, Rectangle location, Color textColor, Font font)
		{
			if (string.IsNullOrEmpty(text))
				return;
			using (SolidBrush brush = new SolidBrush(textColor))
				pevent.Graphics.DrawString(text, font, brush, location, TextFormat);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			DrawBackground(pevent);
			DrawText(pevent);
			base.OnPaint(pevent);
		}

		#endregion

		#region State tracking

		private void EffectTimer_Tick(object sender, EventArgs e)
		{
			// The active look fades out after a click.
			m_effectAlpha = Math.Max(0, m_effectAlpha - 10);
			if (m_effectAlpha == 0)
				EffectTimer.Stop();
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			CurrentState = ControlStates.Hover;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			CurrentState = Focused ? ControlStates.Focused : ControlStates.Normal;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_effectAlpha = CurrentStructure.ActiveAvailable ? 100 : 0;
				CurrentState = ControlStates.Active;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (CurrentState == ControlStates.Active)
				CurrentState = ClientRectangle.Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal;
			base.OnMouseUp(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (CurrentState == ControlStates.Normal)
				CurrentState = ControlStates.Focused;
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (CurrentState == ControlStates.Focused)
				CurrentState = ControlStates.Normal;
			base.OnLostFocus(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			UpdateSkin();
			base.OnParentChanged(e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				EffectTimer.Dispose();
				m_textFormat.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
