/*
 * Hosts a Direct3D 9 view inside a WinForms control and manages the device's lifetime. Initialize
 * creates the device for the chosen adapter, sets blending, filtering and a point light, builds
 * resources and the scene, then replays the resize logic. OnSizeChanged keeps the back buffer and
 * camera aspect in step with the control and resets the device on each real resize. OnPaint either
 * draws a status text or renders the scene. Dispose aborts the worker queues, stops activity and
 * releases every device resource and loaded texture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.General;
using Dranefen.General.Threading;

namespace Dranefen.Showroom
{
    public partial class ShowroomBase : Control, ITextureManager
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // The status text is drawn in design mode, before initialization, while the device is
            // lost, or after an error.
            if (DesignMode || !(initialized && !deviceLost && string.IsNullOrEmpty(errorMessage)))    // Draw some info text
            {
                Rectangle rView = ClientRectangle;
                // Shrinking by one pixel keeps the right and bottom edges inside the client area.
                rView.Width -= 1;
                rView.Height -= 1;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                using (SolidBrush brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, rView);
                String text = String.Empty;

                // The text is chosen by priority: an error message wins, then design mode, then a
                // lost device, then initialization in progress.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    text = errorMessage;
                }
                else
                {
                    if (DesignMode)
                        text = a.l("UwBoAG8AdwByAG8AbwBtACAAQwBvAG4AdAByAG8AbAAgACgARABlAHMAaQBnAG4AIABNAG8AZABlACkA");
                    else
                    {
                        if (deviceLost )
                            text = a.l("");
                        else
                        {
                            if (initializing )
                                text = a.l("");
                            else
                                text = a.l("");
                        }
                    }
                }
                using (SolidBrush brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(text, Font , brush, rView, format);
                format.Dispose();
            }
            // Rendering runs only outside the designer, after initialization and with no error;
            // this check does not look at deviceLost.
            if (!DesignMode && initialized && string.IsNullOrEmpty(errorMessage))
            {
                UpdateScene();
            }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            // The form is cached here so OnSizeChanged can check its window state without
            // searching each time; OnSizeChanged retries the lookup if this found none.
            parentForm = FindForm();

            base.OnParentChanged(e);
        }
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            // Before Initialize finishes there is no device or back buffer to resize, so nothing
            // happens.
            if (initialized )
            {
                if ( null == parentForm )
                {
                    parentForm = FindForm();
                }
                // If the main form is minimized, just return
               if ( null != parentForm )
                {
                    if ( parentForm.WindowState == FormWindowState.Minimized)
                        return;
                }

                if (deviceLost)
                    return;
                else
                {
                    // Check width/height so we don't blow up the aspect ratio calc.
                    if (Width == 0)
                    {
                        // Setting Width raises SizeChanged again, so this method re-enters with a
                        // nonzero width and finishes the work there.
                        Width += 1;
                        return;
                    }

                    if (Height == 0)
                    {
                        Height += 1;
                        return;
                    }

                    // The aspect ratio is width over height; for example, 800 by 600 gives 1.333.
                    float fAspect = ((float)Width / Height);
                    if (scene != null)
                        CurrentCamera.AspectRatio = fAspect;

                    // The back buffer must match the new client size before ResetDevice, or the
                    // image would be stretched to the old size.
                    if (presentParameters != null)
                    {
                        presentParameters.BackBufferWidth = Width;
                        presentParameters.BackBufferHeight = Height;
                        ResetDevice();
                    }

                    OnViewChanged();

                    // If we're in Idle style, then invalidate so we can render again
                    resizeIdleCommand.Touch();
                }
            }
        }
        /// <summary>
        /// The worker queues are aborted and dragging, the control's activity and callbacks are
        /// stopped before any resource is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (null != textureLoadQueue)
                textureLoadQueue.Abort(AbortMethods.OnlyCurrentCommand);
            if (null != previewQueue)
                previewQueue.Abort(AbortMethods.OnlyCurrentCommand);

            StopDrag();
            Stop();
            StopCallbacks();

            // If we've loaded any volatile resources, than release them here since another device
            // may be used when reinitializing.
            Memory.DisposeObject(device);
            Memory.DisposeObject(vertexBuffer);

            Memory.DisposeObject(skyBoxMesh);
            if (skyBoxTextures != null)
            {
                foreach (Texture t in skyBoxTextures)
                {
                    Memory.DisposeObject(t);
                }
            }

            Memory.DisposeObject(effect);
            Memory.DisposeObject(vertexDeclaration);
  
            Memory.DisposeObject(sprite);

            // The Disposed check means a preview texture already released elsewhere is not
            // released again.
            if (previewTexture != null && !previewTexture.Disposed)
                Memory.DisposeObject(previewTexture);
            Memory.DisposeObject(texture8);
            Memory.DisposeObject(texture9);
            Memory.DisposeObject(thumbnailMesh);
            Memory.DisposeObject(boardTexture);
            Memory.DisposeObject(texture4);
            Memory.DisposeObject(texture1);
            Memory.DisposeObject(texture2);
            Memory.DisposeObject(lassoTexture);
            Memory.DisposeObject(texture6);
            Memory.DisposeObject(selectionMarkTexture);


            Memory.DisposeObject(Boards);

            // After each loaded texture's internal texture is released, the dictionary is cleared
            // and set to null, so a second Dispose call skips this block.
            if (loadedTextures != null)
            {
                foreach (KeyValuePair<int, TextureInfo> entry in loadedTextures)
                {
                    Memory.DisposeObject(entry.Value.GetInternalTexture());
                }
                loadedTextures.Clear();
                loadedTextures = null;
            }
            base.Dispose(disposing);
        }
        private Vector4 ToVector4(Vector3 vector)
        {
            // W is 1 because the vector is treated as a point in homogeneous coordinates, so
            // translation in a 4x4 matrix applies to it.
            return new Vector4(vector.X, vector.Y, vector.Z, 1.0f);
        }
        protected override void OnLeave(System.EventArgs e)
        {
            // Passing null clears the hover highlight when the pointer or focus leaves the
            // control.
            SetHoverThumbnail(null);
            base.OnLeave(e);
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            SetHoverThumbnail(null);
            base.OnLostFocus(e);
        }
        public void StopCameraSwing()
        {
            if (CurrentCamera.SwingEnabled)
            {
                // The camera pose is read before swing is turned off and written back afterwards,
                // so the camera keeps the values read at that moment instead of whatever applies
                // once swing is disabled.
                Vector3 position = CurrentCamera.Position;
                Vector3 target = CurrentCamera.Target;
                Vector3 up = CurrentCamera.Up;
                CurrentCamera.SwingEnabled = false;
                CurrentCamera.Position = position;
                CurrentCamera.Target = target;
                CurrentCamera.Up = up;
                Boards.RepositionCamera();
                UpdateScene();
            }
        }
        public void ToggleCameraSwing()
        {
            // Turning swing off goes through StopCameraSwing so the pose is kept and the boards
            // reposition; turning it on only sets the flag and rerenders.
            Camera camera = scene.GetTimeline().Cameras.CurrentCamera;
            if (camera.SwingEnabled)
            {
                StopCameraSwing();
                return;
            }
            else
                camera.SwingEnabled = true;
            UpdateScene();
        }

        public void Initialize()
        {
            // The steps must run in this order: the device must exist before states and resources,
            // and the scene before the board mesh and Start.
            initializing = true;
            InitializeDevice();                      // Set up the DirectX environment
            SetupDeviceStates();                     // Setup D3D states like blending, filters and lighting
            InitializeResources();
            InitializeScene();
            CreateBoardMesh();
            Start();

            initializing = false;
            initialized = true;

            // This runs the resize logic once, now that initialized is true, so the back buffer,
            // camera aspect and view match the current size.
            OnSizeChanged(EventArgs.Empty);
        }

        private void InitializeDevice()
        {
            SlimDX.Direct3D9.Direct3D.Initialize();

            // adapterOrdinal must be a valid index into the adapter list, or this lookup fails.
            adapter = SlimDX.Direct3D9.Direct3D.Adapters[adapterOrdinal]; // Set up our adapter

            // Each loop index is cast to MultisampleType, so the values 0 through count minus 1
            // are tested against a D16 windowed hardware setup, and the supported ones are
            // collected.
            Array msvalues = System.Enum.GetValues(typeof(SlimDX.Direct3D9.MultisampleType));
            for (int nAACount = 0; nAACount < msvalues.Length; nAACount++)
            {
                if (SlimDX.Direct3D9.Direct3D.CheckDeviceMultisampleType(adapterOrdinal, SlimDX.Direct3D9.DeviceType.Hardware, SlimDX.Direct3D9.Format.D16, true, (MultisampleType)nAACount))
                    multisampleCapabilities.Add((SlimDX.Direct3D9.MultisampleType)nAACount);
            }

            SlimDX.Direct3D9.Capabilities adapterCaps = SlimDX.Direct3D9.Direct3D.GetDeviceCaps(adapterOrdinal, SlimDX.Direct3D9.DeviceType.Hardware);
            // Software vertex processing is the default; hardware processing is chosen when the
            // adapter reports hardware transform and lighting.
            SlimDX.Direct3D9.CreateFlags dwBehaviorFlags = SlimDX.Direct3D9.CreateFlags.SoftwareVertexProcessing;
            if ((adapterCaps.DeviceCaps & SlimDX.Direct3D9.DeviceCaps.HWTransformAndLight) != 0)
                dwBehaviorFlags = SlimDX.Direct3D9.CreateFlags.HardwareVertexProcessing;
            if ((adapterCaps.DeviceCaps & SlimDX.Direct3D9.DeviceCaps.PureDevice) != 0)
            {
                dwBehaviorFlags |= SlimDX.Direct3D9.CreateFlags.PureDevice;
            }

            // Multithreaded is always added so the device can be used from more than one thread.
            dwBehaviorFlags |= SlimDX.Direct3D9.CreateFlags.Multithreaded;

            presentParameters = new PresentParameters();
            presentParameters.DeviceWindowHandle = Handle;
            presentParameters.Windowed = true;
            // With Discard, the back buffer's contents are undefined after each Present, so every
            // frame must be drawn in full.
            presentParameters.SwapEffect = SlimDX.Direct3D9.SwapEffect.Discard;
            presentParameters.AutoDepthStencilFormat = SlimDX.Direct3D9.Format.D16;
            presentParameters.EnableAutoDepthStencil = true;
            // Immediate presents without waiting for vertical sync.
            presentParameters.PresentationInterval = SlimDX.Direct3D9.PresentInterval.Immediate;
            presentParameters.BackBufferWidth = Width;
            presentParameters.BackBufferHeight = Height;
            // The collected multisample capabilities are not applied here; the device starts
            // without anti-aliasing.
            presentParameters.Multisample = MultisampleType.None;
            // The back buffer uses the current desktop format, which a windowed device needs to
            // match.
            presentParameters.BackBufferFormat = adapter.CurrentDisplayMode.Format;

            device = new Device(adapterOrdinal, SlimDX.Direct3D9.DeviceType.Hardware, presentParameters.DeviceWindowHandle, dwBehaviorFlags, presentParameters);

            SlimDX.Direct3D9.Capabilities mDeviceCaps = device.Capabilities;
            // Shaders count as supported only when both the vertex and pixel shader versions are
            // at least 2.0.
            if (mDeviceCaps.VertexShaderVersion >= new System.Version(2, 0))
            {
                if (mDeviceCaps.PixelShaderVersion >= new Version(2, 0))
                    shadersSupported = true;
            }
        }
        private void SetupDeviceStates()
        {
            SlimDX.Direct3D9.Capabilities devCaps = SlimDX.Direct3D9.Direct3D.GetDeviceCaps(adapterOrdinal, SlimDX.Direct3D9.DeviceType.Hardware);

            // Blending uses source times alpha plus destination times one minus alpha; with an
            // alpha of 0.25, the result is 25 percent source and 75 percent destination.
            device.SetRenderState<SlimDX.Direct3D9.Blend>(SlimDX.Direct3D9.RenderState.SourceBlend, SlimDX.Direct3D9.Blend.SourceAlpha);
            device.SetRenderState<SlimDX.Direct3D9.Blend>(SlimDX.Direct3D9.RenderState.DestinationBlend, SlimDX.Direct3D9.Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.AlphaBlendEnable, true);


            // Samplers 0 and 1 get the same filters; anisotropic is preferred, linear is the
            // fallback, and if neither is reported the device default stays.
            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MagAnisotropic) != 0)
            {
                device.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
                device.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
            }
            else if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MagLinear) != 0)
            {
                device.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                device.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MinAnisotropic) != 0)
            {
                device.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
                device.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
            }
            else if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MinLinear) != 0)
            {
                device.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                device.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            // Linear filtering between mip levels is set only when reported; otherwise the device
            // default stays.
            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MipLinear) != 0)
            {
                device.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MipFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                device.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MipFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            // Setup a light
            light.Type = SlimDX.Direct3D9.LightType.Point;
            light.Ambient = new Color4(System.Drawing.Color.Black);
            light.Specular = new Color4(System.Drawing.Color.White);
            light.Diffuse = new Color4(System.Drawing.Color.White);
            // With only constant attenuation, Direct3D 9 scales the light by one divided by 0.2,
            // which is 5, at every distance within the 10000-unit range.
            light.Attenuation0 = 0.2f;
            light.Attenuation1 = 0.0f;
            light.Attenuation2 = 0.0f;
            light.Range = 10000.0f;
            device.SetLight(0, light);
        }
    }
}
