// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    public class VertexBuffer : IDisposable
    {
        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool)
        {
        }

        public DataStream Lock(int offset, int size, LockFlags flags)
        {
            return new DataStream();
        }

        public void Unlock()
        {
        }

        public void Dispose()
        {
        }
    }
}
