#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI.Controls
{
	/// <summary>
	/// A small button that hides its Control when clicked and shows it again on the next click. Its
	/// image is flipped each time, so that an arrow points the way the control will go.
	/// </summary>
	[ToolboxItem(true)]
	public class ControlHider : Dranefen.GUI.Button
	{
		public enum HideDirectionTypes
		{
			Down
		}

		private Control m_control;
		private HideDirectionTypes m_hideDirection = HideDirectionTypes.Down;
		private bool m_hidden;
		private bool m_ownImage;

		[DefaultValue(null)]
		public Control Control
		{
			get { return m_control; }
			set { m_control = value; }
		}

		[DefaultValue(HideDirectionTypes.Down)]
		public HideDirectionTypes HideDirection
		{
			get { return m_hideDirection; }
			set { m_hideDirection = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (m_control == null)
				return;
			m_hidden = !m_hidden;
			m_control.Visible = !m_hidden;
			if (Image != null)
			{
				// Drawn upside down into a new bitmap (libgdiplus' RotateFlip does not flip alone).
				Image image = Image;
				Bitmap flipped = new Bitmap(image.Width, image.Height);
				using (Graphics g = Graphics.FromImage(flipped))
					g.DrawImage(image, new Point[] { new Point(0, image.Height), new Point(image.Width, image.Height), new Point(0, 0) });
				Image = flipped;
				if (m_ownImage)
					image.Dispose();
				m_ownImage = true;
			}
		}
	}
}
