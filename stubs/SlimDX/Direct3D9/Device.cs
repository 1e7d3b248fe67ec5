// Stand-in for the SlimDX renderer library: it draws nothing (its math is real).
using System;

namespace SlimDX.Direct3D9
{
    // Accepts every state and draw call and draws nothing.
    public class Device : IDisposable
    {
        private PresentParameters presentParameters;

        public Device(int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, PresentParameters presentParameters)
        {
            this.presentParameters = presentParameters;
        }

        public Capabilities Capabilities
        {
            get { return Direct3D.GetDeviceCaps(0, DeviceType.Hardware); }
        }

        // In bytes.
        public int AvailableTextureMemory
        {
            // Fixed at 256 MiB whatever the hardware, unlike the real property, which returns the
            // driver's estimate.
            get { return 256 * 1024 * 1024; }
        }

        // The whole back buffer, with the depth range 0..1. It follows the back buffer size that
        // the present parameters hold now.
        public Viewport Viewport
        {
            get
            {
                Viewport viewport = new Viewport();
                viewport.Width = presentParameters.BackBufferWidth;
                viewport.Height = presentParameters.BackBufferHeight;
                return viewport;
            }
        }

        public VertexDeclaration VertexDeclaration { get; set; }

        public VertexFormat VertexFormat { get; set; }

        public Material Material { get; set; }

        /// <summary>
        /// Always reports success, so this device is never lost; a real Direct3D 9 device returns
        /// the lost or not-reset codes in Error, for example after a full-screen window loses
        /// focus.
        /// </summary>
        public Result TestCooperativeLevel()
        {
            return new Result(0);
        }

        public void SetRenderState<T>(RenderState state, T value)
        {
        }

        public void SetSamplerState(int sampler, SamplerState type, TextureFilter textureFilter)
        {
        }

        public void SetTextureStageState(int stage, TextureStage type, TextureArgument textureArgument)
        {
        }

        public void SetTextureStageState(int stage, TextureStage type, TextureOperation textureOperation)
        {
        }

        public void SetLight(int index, Light light)
        {
        }

        public void SetTransform(TransformState state, Matrix value)
        {
        }

        public void SetStreamSource(int stream, VertexBuffer streamData, int offsetInBytes, int stride)
        {
        }

        public void SetTexture(int sampler, Texture texture)
        {
        }

        // Takes the new back buffer size and multisampling.
        public void Reset(PresentParameters presentParameters)
        {
            this.presentParameters = presentParameters;
        }

        public void DrawPrimitives(PrimitiveType primitiveType, int startIndex, int primitiveCount)
        {
        }

        public void Clear(ClearFlags clearFlags, Color4 color, float zdepth, int stencil)
        {
        }

        public void BeginScene()
        {
        }

        public void EndScene()
        {
        }

        public void Present()
        {
        }

        public void Dispose()
        {
        }
    }
}
