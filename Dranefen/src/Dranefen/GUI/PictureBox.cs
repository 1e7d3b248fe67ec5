#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.Thumbnails;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// The skinned picture box: a picture fitted into the upper part and its caption (Text) in a text
	/// box below it, SeparatorHeight pixels apart. It lights up in the skin's base colour under the
	/// mouse.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("Click")]
	public class PictureBox : BaseControl
	{
		public enum ImageBackgroundOptions
		{
			None
		}

		public enum ImageFitTypes
		{
			Fit
		}

		private Image m_image;
		private ImageBackgroundOptions m_imageBackground = ImageBackgroundOptions.None;
		private HorizontalAlignmentTypes m_horizontalAlignment = HorizontalAlignmentTypes.Center;
		private VerticalAlignmentTypes m_verticalAlignment = VerticalAlignmentTypes.Center;
		private ImageFitTypes m_pictureWrap = ImageFitTypes.Fit;
		private int m_separatorHeight = 5;
		private Size m_textBoxSize = new Size(84, 13);

		public PictureBox()
		{
			SetStyle(ControlStyles.StandardClick, true);
			TextTrimming = StringTrimming.EllipsisCharacter;
		}

		[DefaultValue(null)]
		public Image Image
		{
			get { return m_image; }
			set
			{
				m_image = value;
				Invalidate();
			}
		}

		[DefaultValue(ImageBackgroundOptions.None)]
		public ImageBackgroundOptions ImageBackground
		{
			get { return m_imageBackground; }
			set
			{
				m_imageBackground = value;
				Invalidate();
			}
		}

		[DefaultValue(HorizontalAlignmentTypes.Center)]
		public HorizontalAlignmentTypes PictureHorizontalAlignment
		{
			get { return m_horizontalAlignment; }
			set
			{
				m_horizontalAlignment = value;
				Invalidate();
			}
		}

		[DefaultValue(VerticalAlignmentTypes.Center)]
		public VerticalAlignmentTypes PictureVerticalAlignment
		{
			get { return m_verticalAlignment; }
			set
			{
				m_verticalAlignment = value;
				Invalidate();
			}
		}

		[DefaultValue(ImageFitTypes.Fit)]
		public ImageFitTypes PictureWrap
		{
			get { return m_pictureWrap; }
			set
			{
				m_pictureWrap = value;
				Invalidate();
			}
		}

		[DefaultValue(5)]
		public int SeparatorHeight
		{
			get { return m_separatorHeight; }
			set
			{
				m_separatorHeight = value;
				Invalidate();
			}
		}

		public Size TextBoxSize
		{
			get { return m_textBoxSize; }
			set
			{
				m_textBoxSize = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The area of the picture: the client area above the separator and the text box.
		/// </summary>
		private Rectangle PictureArea
		{
			get
			{
				int textHeight = string.IsNullOrEmpty(Text) ? 0 : SeparatorHeight + TextBoxSize.Height;
				return new Rectangle(0, 0, Width, Math.Max(0, Height - textHeight));
			}
		}

		protected override void DrawBackground(PaintEventArgs pevent)
		{
			if (Pushed || (CurrentState != ControlStates.Normal && CurrentState != ControlStates.Disabled))
				base.DrawBackground(pevent);
			if (Image == null)
				return;
			Rectangle area = PictureArea;
			// Fit: the picture keeps its aspect ratio and is scaled to the area, smaller pictures are
			// not enlarged.
			float scale = Math.Min(1f, Math.Min((float)area.Width / Image.Width, (float)area.Height / Image.Height));
			Size size = new Size((int)(Image.Width * scale), (int)(Image.Height * scale));
			Point location = area.Location;
			if (PictureHorizontalAlignment == HorizontalAlignmentTypes.Center)
				location.X += (area.Width - size.Width) / 2;
			else if (PictureHorizontalAlignment == HorizontalAlignmentTypes.Right)
				location.X += area.Width - size.Width;
			if (PictureVerticalAlignment == VerticalAlignmentTypes.Center)
				location.Y += (area.Height - size.Height) / 2;
			else if (PictureVerticalAlignment == VerticalAlignmentTypes.Bottom)
				location.Y += area.Height - size.Height;
			pevent.Graphics.DrawImage(Image, new Rectangle(location, size));
		}

		protected override void DrawText(PaintEventArgs pevent)
		{
			Rectangle area = PictureArea;
			DrawText(pevent, new Rectangle((Width - TextBoxSize.Width) / 2, area.Bottom + SeparatorHeight, TextBoxSize.Width, TextBoxSize.Height));
		}
	}
}
