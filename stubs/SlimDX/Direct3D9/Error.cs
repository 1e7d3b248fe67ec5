// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    // The Direct3D 9 codes for a lost device and for a device waiting to be reset.
    public static class Error
    {
        public static Result DeviceLost
        {
            get { return new Result(unchecked((int)0x88760868)); }
        }

        public static Result DeviceNotReset
        {
            get { return new Result(unchecked((int)0x88760869)); }
        }
    }

    // The stand-in never throws it.
    public class Direct3D9Exception : Exception
    {
        public Result ResultCode { get; }
    }
}
