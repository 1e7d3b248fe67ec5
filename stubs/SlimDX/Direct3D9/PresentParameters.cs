// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    public class PresentParameters
    {
        public IntPtr DeviceWindowHandle { get; set; }
        public bool Windowed { get; set; }
        public SwapEffect SwapEffect { get; set; }
        public Format AutoDepthStencilFormat { get; set; }
        public bool EnableAutoDepthStencil { get; set; }
        public PresentInterval PresentationInterval { get; set; }
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public MultisampleType Multisample { get; set; }
        public Format BackBufferFormat { get; set; }
    }
}
