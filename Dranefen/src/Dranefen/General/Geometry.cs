/*
 * Tests point-in-rectangle with Rectangle.Contains, which counts the left and top edges as inside
 * but not the right and bottom.
 */
using System.Drawing;

namespace Dranefen.General {
    /// <summary>
    /// Provides geometry helpers
    /// </summary>
    public static class Geometry {
        public static bool IsPointInRectangle(Point point, Rectangle rectangle) {
            return rectangle.Contains(point);
        }
    }
}
