// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System.Drawing;

namespace SlimDX
{
    // A colour: the stand-in draws nothing, so it carries none.
    public struct Color4
    {
        public Color4(Color color)
        {
        }

        public static explicit operator Color4(Color color)
        {
            return new Color4(color);
        }
    }
}
