#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace Dranefen.GUI
{
	/// <summary>
	/// Shows an image at any zoom. The image is centred while it is smaller than the control and is
	/// scrolled by dragging it otherwise; the image tracker (a small copy of the whole image in the
	/// bottom-right corner) shows the part in view, and clicking or dragging in it moves the view.
	/// </summary>
	[ToolboxItem(true)]
	public class AdvancedPictureBox : Control
	{
		public enum FitTypes
		{
			ActualSize,
			FitAll
		}

		private const int TrackerMargin = 8;

		private Image m_Image;
		private Bitmap m_ResampledImage;
		private Bitmap m_TrackerImage;
		private float m_Zoom = 1;
		private Point m_ScrollOffset;
		private bool m_ShowImageTracker = true;
		private int m_ImageTrackerSize = 150;
		private bool m_KeepImageTrackerInBounds = true;
		private float m_ZoomBoxBorderWidth = 1;
		private bool m_AllowSelection;
		private Region m_Selection = new Region(Rectangle.Empty);
		private ContextMenuStrip m_ImageContextMenu;
		private ContextMenuStrip m_ImageTrackerContextMenu;

		private enum DragModes { None, Scroll, Tracker, Selection }
		private DragModes m_DragMode;
		private Point m_DragStart;
		private Point m_DragStartOffset;

		public event EventHandler ZoomChanged;

		public AdvancedPictureBox()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
		}

		#region Properties

		/// <summary>
		/// The image shown; the caller keeps and disposes it. Setting it rebuilds the tracker and the
		/// resampled copy at the current zoom.
		/// </summary>
		[DefaultValue(null)]
		public Image Image
		{
			get { return m_Image; }
			set
			{
				m_Image = value;
				UpdateImageTracker();
				SetResampledImage();
				ScrollOffset = m_ScrollOffset;
			}
		}

		/// <summary>
		/// 1 is the actual size; 0.5 shows the image at half its size.
		/// </summary>
		[DefaultValue(1f)]
		public float Zoom
		{
			get { return m_Zoom; }
			set
			{
				if (value <= 0 || value == m_Zoom)
					return;
				// The point of the image at the centre of the view stays there.
				PointF centre = ToImage(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
				m_Zoom = value;
				SetResampledImage();
				ScrollOffset = new Point((int)(centre.X * m_Zoom) - ClientSize.Width / 2, (int)(centre.Y * m_Zoom) - ClientSize.Height / 2);
				if (ZoomChanged != null)
					ZoomChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The point of the zoomed image shown at the control's top-left corner, kept within the image.
		/// </summary>
		public Point ScrollOffset
		{
			get { return m_ScrollOffset; }
			set
			{
				Size scaled = ScaledSize;
				m_ScrollOffset = new Point(Math.Max(0, Math.Min(value.X, scaled.Width - ClientSize.Width)),
					Math.Max(0, Math.Min(value.Y, scaled.Height - ClientSize.Height)));
				Invalidate();
			}
		}

		[DefaultValue(true)]
		public bool ShowImageTracker
		{
			get { return m_ShowImageTracker; }
			set
			{
				m_ShowImageTracker = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The longer side of the image tracker, in pixels.
		/// </summary>
		[DefaultValue(150)]
		public int ImageTrackerSize
		{
			get { return m_ImageTrackerSize; }
			set
			{
				m_ImageTrackerSize = value;
				UpdateImageTracker();
			}
		}

		/// <summary>
		/// When true, the image tracker shrinks so that it stays inside a small control.
		/// </summary>
		[DefaultValue(true)]
		public bool KeepImageTrackerInBounds
		{
			get { return m_KeepImageTrackerInBounds; }
			set
			{
				m_KeepImageTrackerInBounds = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The width of the frame that marks, on the image tracker, the part of the image in view.
		/// </summary>
		[DefaultValue(1f)]
		public float ZoomBoxBorderWidth
		{
			get { return m_ZoomBoxBorderWidth; }
			set
			{
				m_ZoomBoxBorderWidth = value;
				Invalidate();
			}
		}

		/// <summary>
		/// When true, dragging on the image selects a rectangle of it instead of scrolling.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowSelection
		{
			get { return m_AllowSelection; }
			set
			{
				m_AllowSelection = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The selected part of the image, in image pixels.
		/// </summary>
		public Region Selection
		{
			get { return m_Selection; }
			set
			{
				m_Selection = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Shown on a right click on the image.
		/// </summary>
		[DefaultValue(null)]
		public ContextMenuStrip ImageContextMenu
		{
			get { return m_ImageContextMenu; }
			set { m_ImageContextMenu = value; }
		}

		/// <summary>
		/// Shown on a right click on the image tracker.
		/// </summary>
		[DefaultValue(null)]
		public ContextMenuStrip ImageTrackerContextMenu
		{
			get { return m_ImageTrackerContextMenu; }
			set { m_ImageTrackerContextMenu = value; }
		}

		private Size ScaledSize
		{
			get { return m_Image == null ? Size.Empty : new Size((int)Math.Round(m_Image.Width * m_Zoom), (int)Math.Round(m_Image.Height * m_Zoom)); }
		}

		/// <summary>
		/// Where the zoomed image lies in the control: centred on an axis where it fits, scrolled on the other.
		/// </summary>
		private Rectangle ImageRectangle
		{
			get
			{
				Size scaled = ScaledSize;
				int x = scaled.Width <= ClientSize.Width ? (ClientSize.Width - scaled.Width) / 2 : -m_ScrollOffset.X;
				int y = scaled.Height <= ClientSize.Height ? (ClientSize.Height - scaled.Height) / 2 : -m_ScrollOffset.Y;
				return new Rectangle(x, y, scaled.Width, scaled.Height);
			}
		}

		/// <summary>
		/// The image tracker's place, or an empty rectangle while it is hidden or the whole image is in view.
		/// </summary>
		private Rectangle TrackerRectangle
		{
			get
			{
				Size scaled = ScaledSize;
				if (!m_ShowImageTracker || m_TrackerImage == null || (scaled.Width <= ClientSize.Width && scaled.Height <= ClientSize.Height))
					return Rectangle.Empty;
				Size size = m_TrackerImage.Size;
				if (m_KeepImageTrackerInBounds)
				{
					float ratio = Math.Min(1f, Math.Min((ClientSize.Width - 2f * TrackerMargin) / size.Width, (ClientSize.Height - 2f * TrackerMargin) / size.Height));
					if (ratio <= 0)
						return Rectangle.Empty;
					size = new Size((int)(size.Width * ratio), (int)(size.Height * ratio));
				}
				return new Rectangle(ClientSize.Width - TrackerMargin - size.Width, ClientSize.Height - TrackerMargin - size.Height, size.Width, size.Height);
			}
		}

		#endregion

		#region Methods

		public void Fit(FitTypes fitType)
		{
			Fit(fitType, true);
		}

		/// <summary>
		/// ActualSize shows the image at zoom 1. FitAll zooms so that the whole image is in view, without
		/// enlarging a smaller image unless allowZoomIn is true.
		/// </summary>
		public void Fit(FitTypes fitType, bool allowZoomIn)
		{
			if (fitType == FitTypes.ActualSize)
			{
				Zoom = 1;
			}
			else if (m_Image != null && ClientSize.Width > 0 && ClientSize.Height > 0)
			{
				float zoom = Math.Min((float)ClientSize.Width / m_Image.Width, (float)ClientSize.Height / m_Image.Height);
				Zoom = allowZoomIn ? zoom : Math.Min(1f, zoom);
			}
		}

		/// <summary>
		/// Redraws the image tracker from the image, e.g. after another frame of it became active.
		/// </summary>
		public void UpdateImageTracker()
		{
			if (m_TrackerImage != null)
				m_TrackerImage.Dispose();
			m_TrackerImage = null;

			if (m_Image != null && m_Image.Width > 0 && m_Image.Height > 0)
			{
				float ratio = (float)m_ImageTrackerSize / Math.Max(m_Image.Width, m_Image.Height);
				m_TrackerImage = Resample(m_Image, Math.Max(1, (int)(m_Image.Width * ratio)), Math.Max(1, (int)(m_Image.Height * ratio)));
			}
			Invalidate();
		}

		/// <summary>
		/// Makes the smoothly reduced copy of the image that is drawn while the zoom is at most 1 (at 1,
		/// Mono leaves a large image drawn as it is blank on the double buffer); above 1 the image
		/// itself is drawn, its pixels enlarged as they are.
		/// </summary>
		public void SetResampledImage()
		{
			if (m_ResampledImage != null)
				m_ResampledImage.Dispose();
			m_ResampledImage = null;

			Size scaled = ScaledSize;
			if (m_Image != null && m_Zoom <= 1 && scaled.Width > 0 && scaled.Height > 0)
				m_ResampledImage = Resample(m_Image, scaled.Width, scaled.Height);
			Invalidate();
		}

		private static Bitmap Resample(Image image, int width, int height)
		{
			Bitmap resampled = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(resampled))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawImage(image, new Rectangle(0, 0, width, height));
			}
			return resampled;
		}

		private PointF ToImage(Point point)
		{
			Rectangle image = ImageRectangle;
			return new PointF((point.X - image.X) / m_Zoom, (point.Y - image.Y) / m_Zoom);
		}

		/// <summary>
		/// Centres the view on the image point under a point of the tracker.
		/// </summary>
		private void ScrollToTrackerPoint(Point point)
		{
			Rectangle tracker = TrackerRectangle;
			Size scaled = ScaledSize;
			ScrollOffset = new Point((point.X - tracker.X) * scaled.Width / tracker.Width - ClientSize.Width / 2,
				(point.Y - tracker.Y) * scaled.Height / tracker.Height - ClientSize.Height / 2);
		}

		#endregion

		#region Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (m_Image != null)
			{
				Rectangle image = ImageRectangle;
				if (m_ResampledImage != null)
				{
					g.DrawImageUnscaled(m_ResampledImage, image.Location);
				}
				else
				{
					g.InterpolationMode = InterpolationMode.NearestNeighbor;
					g.PixelOffsetMode = PixelOffsetMode.Half;
					g.DrawImage(m_Image, image);
				}

				if (m_AllowSelection)
				{
					RectangleF selection = m_Selection.GetBounds(g);
					if (selection.Width > 0 && selection.Height > 0)
						using (Pen pen = new Pen(Color.Black) { DashStyle = DashStyle.Dash })
							g.DrawRectangle(pen, image.X + selection.X * m_Zoom, image.Y + selection.Y * m_Zoom, selection.Width * m_Zoom, selection.Height * m_Zoom);
				}

				Rectangle tracker = TrackerRectangle;
				if (!tracker.IsEmpty)
				{
					g.InterpolationMode = InterpolationMode.Bilinear;
					g.DrawImage(m_TrackerImage, tracker);
					g.DrawRectangle(Pens.DimGray, tracker.X - 1, tracker.Y - 1, tracker.Width + 1, tracker.Height + 1);
					// The zoom box: the part of the image in view, at tracker scale.
					float scale = (float)tracker.Width / image.Width;
					RectangleF box = RectangleF.Intersect(new RectangleF(tracker.X - image.X * scale, tracker.Y - image.Y * scale,
						ClientSize.Width * scale, ClientSize.Height * scale), tracker);
					using (Pen pen = new Pen(Color.Red, m_ZoomBoxBorderWidth))
						g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
				}
			}
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			ScrollOffset = m_ScrollOffset;
			base.OnResize(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			bool onTracker = TrackerRectangle.Contains(e.Location);
			if (e.Button == MouseButtons.Right)
			{
				ContextMenuStrip menu = onTracker ? m_ImageTrackerContextMenu : m_ImageContextMenu;
				if (menu != null)
					menu.Show(this, e.Location);
			}
			else if (e.Button == MouseButtons.Left && m_Image != null)
			{
				m_DragMode = onTracker ? DragModes.Tracker : m_AllowSelection ? DragModes.Selection : DragModes.Scroll;
				m_DragStart = e.Location;
				m_DragStartOffset = m_ScrollOffset;
				if (m_DragMode == DragModes.Tracker)
					ScrollToTrackerPoint(e.Location);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			switch (m_DragMode)
			{
				case DragModes.Scroll:
					ScrollOffset = new Point(m_DragStartOffset.X - (e.X - m_DragStart.X), m_DragStartOffset.Y - (e.Y - m_DragStart.Y));
					break;
				case DragModes.Tracker:
					ScrollToTrackerPoint(e.Location);
					break;
				case DragModes.Selection:
					PointF from = ToImage(m_DragStart), to = ToImage(e.Location);
					Selection = new Region(RectangleF.FromLTRB(Math.Min(from.X, to.X), Math.Min(from.Y, to.Y), Math.Max(from.X, to.X), Math.Max(from.Y, to.Y)));
					break;
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_DragMode = DragModes.None;
			base.OnMouseUp(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_ResampledImage != null)
					m_ResampledImage.Dispose();
				if (m_TrackerImage != null)
					m_TrackerImage.Dispose();
				m_ResampledImage = m_TrackerImage = null;
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
