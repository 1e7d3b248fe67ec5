using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Pixels of a bitmap, locked as 32-bit ARGB for direct access.
    /// </summary>
    /// <remarks>
    /// The bitmap stays locked until the surface is disposed; disposing writes the pixels back.
    /// </remarks>
    public sealed class Surface : IDisposable
    {
        #region Fields

        Bitmap     bitmap;
        BitmapData data;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Surface"/> class.
        /// </summary>
        /// <param name="bitmap">Bitmap, whose pixels are accessed.</param>
        public Surface(Bitmap bitmap)
        {
            this.bitmap = bitmap;
            this.data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size),
                                        ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        }

        #region Public members

        /// <summary>
        /// Gets the width in pixels.
        /// </summary>
        public int Width
        {
            get { return this.data.Width; }
        }

        /// <summary>
        /// Gets the height in pixels.
        /// </summary>
        public int Height
        {
            get { return this.data.Height; }
        }

        /// <summary>
        /// Gets the rectangle of all pixels.
        /// </summary>
        public Rectangle Bounds
        {
            get { return new Rectangle(0, 0, this.data.Width, this.data.Height); }
        }

        /// <summary>
        /// Gets a pointer to the ARGB value of a pixel.
        /// </summary>
        public unsafe int* GetPixelPointerAsInt(int x, int y)
        {
            return (int*)((byte*)this.data.Scan0 + y * this.data.Stride) + x;
        }

        /// <summary>
        /// Unlocks the bitmap.
        /// </summary>
        public void Dispose()
        {
            if (this.data != null)
            {
                this.bitmap.UnlockBits(this.data);
                this.data = null;
            }
        }
        #endregion
    }
}
