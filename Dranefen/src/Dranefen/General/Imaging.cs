using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Dranefen.General {
    /// <summary>
    /// Provides image helpers
    /// </summary>
    public static class Imaging {
        public static ImageCodecInfo GetCodecFromFormat(ImageFormat format) {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                if (codec.FormatID == format.Guid)
                    return codec;
            return null;
        }

        /// <summary>
        /// Returns the bits per pixel of the format, as text
        /// </summary>
        public static string GetPixelFormatString(PixelFormat format) {
            return Image.GetPixelFormatSize(format).ToString();
        }

        /// <summary>
        /// Turns the pixels of <paramref name="bounds"/> into a grey relief in place. Each pixel's relief is
        /// the brightness of the pixel <paramref name="size"/> up and left of it minus the one as far down and
        /// right, times <paramref name="emboss"/>, around mid grey; <paramref name="selection"/> is the share of
        /// the relief in the result (the rest is the pixel's own brightness). Alpha is kept, and black pixels
        /// stay black when <paramref name="preserveBlack"/> is set.
        /// </summary>
        public static void ApplyEmboss(Bitmap image, int size, float emboss, float selection, bool preserveBlack, Rectangle bounds) {
            bounds.Intersect(new Rectangle(Point.Empty, image.Size));
            using (Bitmap source = (Bitmap)image.Clone()) {
                for (int y = bounds.Top; y < bounds.Bottom; y++) {
                    for (int x = bounds.Left; x < bounds.Right; x++) {
                        Color pixel = source.GetPixel(x, y);
                        if (preserveBlack && pixel.R == 0 && pixel.G == 0 && pixel.B == 0)
                            continue;
                        float before = Brightness(source, Math.Max(bounds.Left, x - size), Math.Max(bounds.Top, y - size));
                        float after = Brightness(source, Math.Min(bounds.Right - 1, x + size), Math.Min(bounds.Bottom - 1, y + size));
                        float relief = 128 + (before - after) * emboss;
                        int grey = (int)Math.Max(0, Math.Min(255, Brightness(source, x, y) * (1 - selection) + relief * selection));
                        image.SetPixel(x, y, Color.FromArgb(pixel.A, grey, grey, grey));
                    }
                }
            }
        }

        private static float Brightness(Bitmap image, int x, int y) {
            Color pixel = image.GetPixel(x, y);
            return pixel.R * 0.299f + pixel.G * 0.587f + pixel.B * 0.114f;
        }
    }
}
