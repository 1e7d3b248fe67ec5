// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
namespace SlimDX.Direct3D9
{
    // Only handed to the device, which draws nothing, so it carries no colours.
    public struct Material
    {
    }
}
