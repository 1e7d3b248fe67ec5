// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System.Drawing;

namespace SlimDX
{
    // A colour with components from 0 to 1.
    public struct Color4
    {
        public float Alpha;
        public float Red;
        public float Green;
        public float Blue;

        public Color4(Color color)
        {
            Alpha = color.A / 255f;
            Red = color.R / 255f;
            Green = color.G / 255f;
            Blue = color.B / 255f;
        }

        public static explicit operator Color4(Color color)
        {
            return new Color4(color);
        }
    }
}
