using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dranefen.General {
    /// <summary>
    /// Provides conversion helpers
    /// </summary>
    public static class Conversions {
        /// <summary>
        /// Returns the outline of a bitmap as a path of one rectangle per run of pixels in a row:
        /// with TransparencyMode.ColorKeyTransparent the pixels of the key color are left out,
        /// with ColorKeyOpaque only they are taken. The path is moved by offset.
        /// </summary>
        public static GraphicsPath BitmapToRegion(Bitmap bitmap, Color key, TransparencyMode mode, Point offset) {
            GraphicsPath path = new GraphicsPath();
            int keyArgb = key.ToArgb();
            for (int y = 0; y < bitmap.Height; y++) {
                int start = -1;
                for (int x = 0; x <= bitmap.Width; x++) {
                    bool taken = false;
                    if (x < bitmap.Width) {
                        bool isKey = bitmap.GetPixel(x, y).ToArgb() == keyArgb;
                        taken = (mode == TransparencyMode.ColorKeyOpaque) ? isKey : !isKey;
                    }
                    if (taken && start < 0) {
                        start = x;
                    } else if (!taken && start >= 0) {
                        path.AddRectangle(new Rectangle(offset.X + start, offset.Y + y, x - start, 1));
                        start = -1;
                    }
                }
            }
            return path;
        }

        public static Color ColorFromString(string value) {
            return (Color)new ColorConverter().ConvertFromInvariantString(value);
        }
    }
}
