using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Resizes the picture to fit a size, or by a factor.
    /// </summary>
    public sealed class ResizeBatchAction : IBatchAction
    {
        #region Fields

        int   width;
        int   height;
        float factor;

        #endregion

        /// <summary>
        /// Resizes the picture, keeping its proportions, so that it fits <paramref name="width"/> x <paramref name="height"/>.
        /// </summary>
        public ResizeBatchAction(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Resizes both sides of the picture by <paramref name="factor"/>.
        /// </summary>
        public ResizeBatchAction(float factor)
        {
            this.factor = factor;
        }

        public Bitmap Apply(Bitmap image)
        {
            double scale = (this.factor > 0) ? this.factor
                                             : Math.Min((double)this.width / image.Width, (double)this.height / image.Height);
            Size size = new Size(Math.Max(1, (int)Math.Round(image.Width * scale)),
                                 Math.Max(1, (int)Math.Round(image.Height * scale)));

            Bitmap resized = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(resized))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Mirrored edges keep the border pixels from blending with nothing.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                g.DrawImage(image, new Rectangle(Point.Empty, size), 0, 0, image.Width, image.Height,
                            GraphicsUnit.Pixel, attributes);
            }
            return resized;
        }
    }
}
