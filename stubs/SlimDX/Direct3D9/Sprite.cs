// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    public class Sprite : IDisposable
    {
        public Sprite(Device device)
        {
        }

        public void Dispose()
        {
        }
    }
}
