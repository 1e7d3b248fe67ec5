using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
	/// <summary>
	/// A borderless form that shows one bitmap at a given opacity. SetBitmap draws the bitmap at
	/// once, so the image shows even on a thread that pumps no messages.
	/// </summary>
	public class LayeredForm : Form
	{
		private Bitmap bitmap;

		public LayeredForm()
		{
			FormBorderStyle = FormBorderStyle.None;
		}

		public void SetBitmap(Bitmap bitmap, int opacity)
		{
			this.bitmap = bitmap;
			Opacity = opacity / 255.0;
			using (Graphics graphics = CreateGraphics())
			{
				graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (bitmap != null)
				e.Graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
			base.OnPaint(e);
		}
	}
}
