// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX.Direct3D9
{
    // The screen rectangle a scene is drawn into: the stand-in's always starts at 0, 0 with the depth range 0..1.
    public struct Viewport
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
