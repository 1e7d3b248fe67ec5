// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;
using System.IO;

namespace SlimDX.Direct3D9
{
    // Takes any stream (even an empty one) and accepts every parameter; no shader runs.
    public class Effect : IDisposable
    {
        public static Effect FromStream(Device device, Stream stream, object preprocessorDefines, object includeFile, ShaderFlags flags, object pool)
        {
            return new Effect();
        }

        public string Technique { get; set; }

        public void SetValue<T>(string parameter, T value)
        {
        }

        // Returns the number of passes.
        public int Begin()
        {
            return 1;
        }

        public void BeginPass(int pass)
        {
        }

        public void EndPass()
        {
        }

        public void End()
        {
        }

        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }
    }
}
