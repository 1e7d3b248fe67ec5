using System.Drawing;

namespace Dranefen.General {
    /// <summary>
    /// Provides color drawing helpers
    /// </summary>
    public static class Drawing {
        /// <summary>
        /// Returns the solid color seen when color is drawn with the given alpha over background
        /// </summary>
        public static Color ColorTransparentToSolid(Color color, int alpha, Color background) {
            return Color.FromArgb(
                (color.R * alpha + background.R * (255 - alpha)) / 255,
                (color.G * alpha + background.G * (255 - alpha)) / 255,
                (color.B * alpha + background.B * (255 - alpha)) / 255);
        }
    }
}
