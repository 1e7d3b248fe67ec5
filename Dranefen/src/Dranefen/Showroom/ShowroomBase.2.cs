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
            if (DesignMode || !(JO2mf57JDX && !y7CxCCtdg && string.IsNullOrEmpty(PZOtV0LcR)))    // Draw some info text
            {
                Rectangle rView = ClientRectangle;
                rView.Width -= 1;
                rView.Height -= 1;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                using (SolidBrush brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, rView);
                String text = String.Empty;

                if (!string.IsNullOrEmpty(PZOtV0LcR))
                {
                    text = PZOtV0LcR;
                }
                else
                {
                    if (DesignMode)
                        text = a.l("UwBoAG8AdwByAG8AbwBtACAAQwBvAG4AdAByAG8AbAAgACgARABlAHMAaQBnAG4AIABNAG8AZABlACkA");
                    else
                    {
                        if (y7CxCCtdg )
                            text = a.l("");
                        else
                        {
                            if (ASTm3tX0BO )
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
            if (!DesignMode && JO2mf57JDX && string.IsNullOrEmpty(PZOtV0LcR))
            {
                UpdateScene();
            }
        }

        protected override void OnParentChanged(System.EventArgs e)
        {
            bs = FindForm();

            base.OnParentChanged(e);
        }
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            if (JO2mf57JDX )
            {
                if ( null == bs )
                {
                    bs = FindForm();
                }
                // If the main form is minimized, just return
               if ( null != bs )
                {
                    Form mainForm = bs;
                    if ( mainForm.WindowState == FormWindowState.Minimized)
                        return;
                }

                if (y7CxCCtdg)
                    return;
                else
                {
                    // Check width/height so we don't blow up the aspect ratio calc.
                    if (Width == 0)
                    {
                        Width += 1;
                        return;
                    }

                    if (Height == 0)
                    {
                        Height += 1;
                        return;
                    }

                    float fAspect = ((float)Width / (float)Height);
                    if (Mv4A8UaPy != null)
                        CurrentCamera.AspectRatio = fAspect;

                    if (JBqKAIOlu != null)
                    {
                        JBqKAIOlu.BackBufferWidth = Width;
                        JBqKAIOlu.BackBufferHeight = Height;
                        cb();
                    }

                    X3NE3gtcJ();

                    // If we're in Idle style, then invalidate so we can render again
                    resizeIdleCommand.Touch();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (null != w55m2ShoVW)
                w55m2ShoVW.Abort(AbortMethods.OnlyCurrentCommand);
            if (null != fdiaoDxN56)
                fdiaoDxN56.Abort(AbortMethods.OnlyCurrentCommand);

            StopDrag();
            Stop();
            ca();

            // If we've loaded any volatile resources, than release them here since another device
            // may be used when reinitializing.
            Memory.DisposeObject(SvH8YfqMK);
            Memory.DisposeObject(reAa1Vrw0G);

            Memory.DisposeObject(jWFa0AZ4me);
            if (CV9arr2i7O != null)
            {
                foreach (Texture t in CV9arr2i7O)
                {
                    Memory.DisposeObject(t);
                }
            }

            Memory.DisposeObject(mVYaCU2Ztv);
            Memory.DisposeObject(bj);
  
            Memory.DisposeObject(bl);

            if (i8jadUTI3v != null && !i8jadUTI3v.Disposed)
                Memory.DisposeObject(i8jadUTI3v);
            Memory.DisposeObject(texture8);
            Memory.DisposeObject(texture9);
            Memory.DisposeObject(Q0Za8ETAV5);
            Memory.DisposeObject(tPiaImMx1y);
            Memory.DisposeObject(OC3aRfbLa4);
            Memory.DisposeObject(eYFaqxdRhH);
            Memory.DisposeObject(BTXaZuxlIg);
            Memory.DisposeObject(QxlawfcJJJ);
            Memory.DisposeObject(mepaP60Y6L);
            Memory.DisposeObject(yWYaJwF4m5);


            Memory.DisposeObject(Boards);

            if (kZnmLOfyvm != null)
            {
                foreach (KeyValuePair<int, TextureInfo> entry in kZnmLOfyvm)
                {
                    Memory.DisposeObject(entry.Value.GetInternalTexture());
                }
                kZnmLOfyvm.Clear();
                kZnmLOfyvm = null;
            }
            base.Dispose(disposing);
        }
        private Vector4 ToVector4(Vector3 vector)
        {
            float x = vector.X;
            float y = vector.Y;
            float z = vector.Z;
            float w = 1.0f;
            return new Vector4(x, y, z, w);
        }
        protected override void OnLeave(System.EventArgs e)
        {
            Thumbnail thumbnail = null;
            of0XllOva(thumbnail);
            base.OnLeave(e);
        }
        protected override void OnLostFocus(System.EventArgs e)
        {
            Thumbnail thumbnail = null;
            of0XllOva(thumbnail);
            base.OnLostFocus(e);
        }
        public void StopCameraSwing()
        {
            if (CurrentCamera.SwingEnabled)
            {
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
            Camera camera = Mv4A8UaPy.GetTimeline().Cameras.CurrentCamera;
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
            ASTm3tX0BO = true;
            InitializeDevice();                      // Set up the DirectX environment
            SetupDeviceStates();                     // Setup D3D states like blending, filters and lighting
            InitializeResources();
            InitializeScene();
            CreateBoardMesh();
            Start();

            ASTm3tX0BO = false;
            JO2mf57JDX = true;

            OnSizeChanged(EventArgs.Empty);
        }

        private void InitializeDevice()
        {
            SlimDX.Direct3D9.Direct3D.Initialize();

            pciaa9w0dh = SlimDX.Direct3D9.Direct3D.Adapters[adca5o2bAf]; // Set up our adapter

            Array msvalues = System.Enum.GetValues(typeof(SlimDX.Direct3D9.MultisampleType));
            for (int nAACount = 0; nAACount < msvalues.Length; nAACount++)
            {
                int adapterOrdinal = adca5o2bAf;
                if (SlimDX.Direct3D9.Direct3D.CheckDeviceMultisampleType(adapterOrdinal, SlimDX.Direct3D9.DeviceType.Hardware, SlimDX.Direct3D9.Format.D16, true, (MultisampleType)nAACount))
                    multisampleCapabilities.Add((SlimDX.Direct3D9.MultisampleType)nAACount);
            }

            SlimDX.Direct3D9.Capabilities adapterCaps = SlimDX.Direct3D9.Direct3D.GetDeviceCaps(adca5o2bAf, SlimDX.Direct3D9.DeviceType.Hardware);
            SlimDX.Direct3D9.CreateFlags dwBehaviorFlags = SlimDX.Direct3D9.CreateFlags.SoftwareVertexProcessing;
            if ((adapterCaps.DeviceCaps & SlimDX.Direct3D9.DeviceCaps.HWTransformAndLight) != 0)
                dwBehaviorFlags = SlimDX.Direct3D9.CreateFlags.HardwareVertexProcessing;
            if ((adapterCaps.DeviceCaps & SlimDX.Direct3D9.DeviceCaps.PureDevice) != 0)
            {
                dwBehaviorFlags |= SlimDX.Direct3D9.CreateFlags.PureDevice;
            }

            dwBehaviorFlags |= SlimDX.Direct3D9.CreateFlags.Multithreaded;

            JBqKAIOlu = new PresentParameters();
            JBqKAIOlu.DeviceWindowHandle = Handle;
            JBqKAIOlu.Windowed = true;
            JBqKAIOlu.SwapEffect = SlimDX.Direct3D9.SwapEffect.Discard;
            JBqKAIOlu.AutoDepthStencilFormat = SlimDX.Direct3D9.Format.D16;
            JBqKAIOlu.EnableAutoDepthStencil = true;
            JBqKAIOlu.PresentationInterval = SlimDX.Direct3D9.PresentInterval.Immediate;
            JBqKAIOlu.BackBufferWidth = Width;
            JBqKAIOlu.BackBufferHeight = Height;
            JBqKAIOlu.Multisample = MultisampleType.None;
            JBqKAIOlu.BackBufferFormat = pciaa9w0dh.CurrentDisplayMode.Format;

            SvH8YfqMK = new Device(adca5o2bAf, SlimDX.Direct3D9.DeviceType.Hardware, JBqKAIOlu.DeviceWindowHandle, dwBehaviorFlags, JBqKAIOlu);

            SlimDX.Direct3D9.Capabilities mDeviceCaps = SvH8YfqMK.Capabilities;
            if (mDeviceCaps.VertexShaderVersion >= new System.Version(2, 0))
            {
                if (mDeviceCaps.PixelShaderVersion >= new Version(2, 0))
                    gyLamIoHoA = true;
            }
        }
        private void SetupDeviceStates()
        {
            SlimDX.Direct3D9.Capabilities devCaps = SlimDX.Direct3D9.Direct3D.GetDeviceCaps(adca5o2bAf, SlimDX.Direct3D9.DeviceType.Hardware);

            SvH8YfqMK.SetRenderState<SlimDX.Direct3D9.Blend>(SlimDX.Direct3D9.RenderState.SourceBlend, SlimDX.Direct3D9.Blend.SourceAlpha);
            SvH8YfqMK.SetRenderState<SlimDX.Direct3D9.Blend>(SlimDX.Direct3D9.RenderState.DestinationBlend, SlimDX.Direct3D9.Blend.InverseSourceAlpha);
            SvH8YfqMK.SetRenderState(RenderState.AlphaBlendEnable, true);


            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MagAnisotropic) != 0)
            {
                SvH8YfqMK.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
                SvH8YfqMK.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
            }
            else if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MagLinear) != 0)
            {
                SvH8YfqMK.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                SvH8YfqMK.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MagFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MinAnisotropic) != 0)
            {
                SvH8YfqMK.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
                SvH8YfqMK.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Anisotropic);
            }
            else if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MinLinear) != 0)
            {
                SvH8YfqMK.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                SvH8YfqMK.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MinFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            if ((devCaps.TextureFilterCaps & SlimDX.Direct3D9.FilterCaps.MipLinear) != 0)
            {
                SvH8YfqMK.SetSamplerState(0, SlimDX.Direct3D9.SamplerState.MipFilter, SlimDX.Direct3D9.TextureFilter.Linear);
                SvH8YfqMK.SetSamplerState(1, SlimDX.Direct3D9.SamplerState.MipFilter, SlimDX.Direct3D9.TextureFilter.Linear);
            }

            // Setup a light
            UwRa46FAOA.Type = SlimDX.Direct3D9.LightType.Point;
            UwRa46FAOA.Ambient = new Color4(System.Drawing.Color.Black);
            UwRa46FAOA.Specular = new Color4(System.Drawing.Color.White);
            UwRa46FAOA.Diffuse = new Color4(System.Drawing.Color.White);
            UwRa46FAOA.Attenuation0 = 0.2f;
            UwRa46FAOA.Attenuation1 = 0.0f;
            UwRa46FAOA.Attenuation2 = 0.0f;
            UwRa46FAOA.Range = 10000.0f;
            SvH8YfqMK.SetLight(0, UwRa46FAOA);
        }
    }
}
