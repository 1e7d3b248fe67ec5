// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    // Reports one adapter, showing 32-bit colour, with shader model 2.0 and the usual filters.
    public static class Direct3D
    {
        private static readonly AdapterInformation[] adapters = { new AdapterInformation() };

        public static AdapterInformation[] Adapters
        {
            get { return adapters; }
        }

        public static void Initialize()
        {
        }

        // Only the plain (no multisampling) mode is offered.
        public static bool CheckDeviceMultisampleType(int adapter, DeviceType deviceType, Format surfaceFormat, bool windowed, MultisampleType multisampleType)
        {
            return multisampleType == MultisampleType.None;
        }

        public static Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            // Every adapter and device type gets the same fixed caps, whereas Direct3D reads them
            // from the driver, so hardware without shader model 2.0 or anisotropic filtering would
            // report less.
            return new Capabilities();
        }
    }

    public class AdapterInformation
    {
        public DisplayMode CurrentDisplayMode
        {
            get { return new DisplayMode(Format.A8R8G8B8); }
        }
    }

    public struct DisplayMode
    {
        private readonly Format format;

        internal DisplayMode(Format format)
        {
            this.format = format;
        }

        public Format Format
        {
            get { return format; }
        }
    }

    public class Capabilities
    {
        public DeviceCaps DeviceCaps
        {
            get { return DeviceCaps.HWTransformAndLight; }
        }

        public FilterCaps TextureFilterCaps
        {
            get { return FilterCaps.MinLinear | FilterCaps.MinAnisotropic | FilterCaps.MipLinear | FilterCaps.MagLinear | FilterCaps.MagAnisotropic; }
        }

        public Version VertexShaderVersion
        {
            get { return new Version(2, 0); }
        }

        public Version PixelShaderVersion
        {
            get { return new Version(2, 0); }
        }
    }
}
