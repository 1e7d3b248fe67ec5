// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;
using System.IO;

namespace SlimDX.Direct3D9
{
    // Keeps only its size; the image data is not read.
    public class Texture : IDisposable
    {
        private SurfaceDescription description;

        public static Texture FromStream(Device device, Stream stream, int width, int height, int levelCount, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            Texture texture = new Texture();
            texture.description.Width = width;
            texture.description.Height = height;
            return texture;
        }

        public static Texture FromFile(Device device, string fileName)
        {
            return new Texture();
        }

        public bool Disposed { get; private set; }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return description;
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public struct SurfaceDescription
    {
        public int Width;
        public int Height;
    }
}
