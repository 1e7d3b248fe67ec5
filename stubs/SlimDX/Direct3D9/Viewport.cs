// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX.Direct3D9
{
    // The screen rectangle a scene is drawn into, and its depth range.
    public struct Viewport
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float MinZ { get; set; }
        public float MaxZ { get; set; }
    }
}
