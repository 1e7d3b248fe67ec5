// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX.Direct3D9
{
    // Only handed to the device, which draws nothing, so it carries no colours.
    public struct Material
    {
    }
}

namespace SlimDX.Direct3D9
{
    // A material of a loaded mesh and the file name of its texture.
    public struct ExtendedMaterial
    {
        public Material MaterialD3D { get; set; }
        public string TextureFileName { get; set; }
    }
}
