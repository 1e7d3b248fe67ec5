// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    public class Sprite : IDisposable
    {
        public Sprite(Device device)
        {
        }

        public Matrix Transform { get; set; }

        public void Begin(SpriteFlags flags)
        {
        }

        public void Draw(Texture texture, Color4 color)
        {
        }

        public void End()
        {
        }

        public void Dispose()
        {
        }
    }
}
