// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    public class VertexDeclaration : IDisposable
    {
        public VertexDeclaration(Device device, VertexElement[] elements)
        {
        }

        public void Dispose()
        {
        }
    }

    // One field of a vertex layout. Nothing is drawn, so the layout is not kept.
    public struct VertexElement
    {
        public VertexElement(int stream, int offset, DeclarationType type, DeclarationMethod method, DeclarationUsage usage, int usageIndex)
        {
        }

        public static VertexElement VertexDeclarationEnd
        {
            get { return new VertexElement(); }
        }
    }
}
