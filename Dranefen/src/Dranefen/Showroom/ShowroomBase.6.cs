using System;
using SlimDX;
using SlimDX.Direct3D9;
using System.Windows.Forms;
using Dranefen.General;
using System.Threading;
using Dranefen.Showroom.Rendering;

namespace Dranefen.Showroom {
	public partial class ShowroomBase : Control, ITextureManager {

		#region Methods

		private void RenderScene() {

			if (!JO2mf57JDX) {

				return;

			}

			if (!string.IsNullOrEmpty(PZOtV0LcR)) {

				return;

			}

			var context = Mv4A8UaPy.GetTimeline();

			if (context == null) {

				return;

			}

			Camera camera = context.Cameras.CurrentCamera;

			if (y7CxCCtdg) {

				NFEsPdkDP();

			}

			System.Threading.Monitor.Enter(HMVm1AGe4m);
			try {

				SvH8YfqMK.Clear(ClearFlags.Target | ClearFlags.ZBuffer, (SlimDX.Color4)this.BackColor, 1.0f, 0);
				SvH8YfqMK.BeginScene();

				var viewPos = camera.Position;

				float ambient = 1.0f;

				this.CurrentCamera.UpdateSwing();

				if (gyLamIoHoA) {

					SvH8YfqMK.VertexDeclaration = bj;
					mVYaCU2Ztv.SetValue("RenderAmbient", ToVector4(viewPos));
					mVYaCU2Ztv.SetValue(a.l("TABpAGcAaAB0AFAAbwB3AGUAcgA="), ambient);
					mVYaCU2Ztv.SetValue(a.l("QwBhAG0AZQByAGEAVgBpAGUAdwBQAHIAbwBqAGUAYwB0AGkAbwBuAA=="), camera.ViewMatrix * camera.ProjectionMatrix);
					mVYaCU2Ztv.SetValue(a.l("VABlAHgAdAB1AHIAZQBkAA=="), true);
					mVYaCU2Ztv.Technique = a.l("UwBoAGEAZABvAHcAZQBkAFMAYwBlAG4AZQA=");
					mVYaCU2Ztv.Begin();
					mVYaCU2Ztv.BeginPass(0);

				} else {

					UwRa46FAOA.Position = viewPos;

					SvH8YfqMK.SetLight(0, UwRa46FAOA);

					SvH8YfqMK.SetTextureStageState(0, TextureStage.ColorArg0, TextureArgument.Diffuse);
					SvH8YfqMK.SetTextureStageState(0, TextureStage.ColorArg1, TextureArgument.Texture);
					SvH8YfqMK.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

					SvH8YfqMK.SetTextureStageState(0, TextureStage.AlphaArg0, TextureArgument.Diffuse);
					SvH8YfqMK.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
					SvH8YfqMK.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);

					SvH8YfqMK.SetTransform(TransformState.Projection, camera.ProjectionMatrix);
					SvH8YfqMK.SetTransform(TransformState.View, camera.ViewMatrix);

				}

				RenderSkyBox();

				SvH8YfqMK.VertexFormat = VertexFormat.Position | VertexFormat.Normal | VertexFormat.Texture1;
				SvH8YfqMK.SetStreamSource(0, reAa1Vrw0G, 0, PositionNormalTexturedVertex.GetStride());

				for (int boardIndex = 0; boardIndex < this.Boards.Count; boardIndex++) {

					Board board = this.Boards[this.Boards.CurrentLayoutEngine.GetIndex(boardIndex)];

					if (context.Items.IsItemInList(board) == false || board.Alpha <= 0) {
						continue;
					}

					UNflGARP8(board);

					for (int i = 0; i < board.Thumbnails.Count; i++) {
						var thumbnail = board.Thumbnails[i];
						if (thumbnail.Alpha > 0 && !thumbnail.Dragged) {
							reXrtbiPU(thumbnail);
						}
					}
				}

				for (int i = 0; i < this.DraggedItems.Count; i++) {
					reXrtbiPU(this.DraggedItems[i]);
				}

				TgdvhhPI0();

				cc();

				B7gCNK45p();

				if (gyLamIoHoA) {

					mVYaCU2Ztv.EndPass();
					mVYaCU2Ztv.End();

				}

				SvH8YfqMK.EndScene();

			} finally {
				System.Threading.Monitor.Exit(HMVm1AGe4m);
			}

			try {

				SvH8YfqMK.Present();

			} catch (Direct3D9Exception dxEx) {

				if (dxEx.ResultCode == Error.DeviceLost || dxEx.ResultCode == Error.DeviceNotReset) {

					NFEsPdkDP();

				} else {

					PZOtV0LcR = dxEx.Message;
					this.Invalidate();

				}

			} catch (Exception) {

				NFEsPdkDP();

			}

		}

		private void RenderSkyBox() {

			if (!ShowSkyBox) {

				return;

			}

			if (jWFa0AZ4me == null) {

				LoadMesh();

			}

			SvH8YfqMK.SetRenderState(RenderState.ZFunc, Compare.Always);
			Matrix scaling = Matrix.Scaling(60, 60, 60);

			if (gyLamIoHoA) {
				mVYaCU2Ztv.SetValue("World", false);
				mVYaCU2Ztv.SetValue(a.l("VwBvAHIAbABkAA=="), scaling);
			} else {
				SvH8YfqMK.SetTransform(TransformState.World, Matrix.RotationY((float)(-Math.PI / 2.0)) * scaling);

				SvH8YfqMK.SetTextureStageState(0, TextureStage.ColorArg1, TextureArgument.Texture);
				SvH8YfqMK.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
				SvH8YfqMK.SetRenderState(RenderState.Lighting, false);
			}

			for (int i = 0; i < okRalgC74F.Length; i++) {

				Texture tex = null;

				switch (i) {

					case 0:
					case 5:

						tex = CV9arr2i7O[0];
						break;

					case 1:
					case 2:
					case 3:
					case 4:

						tex = CV9arr2i7O[1];

						break;

				}

				if (gyLamIoHoA) {

					mVYaCU2Ztv.SetValue(a.l("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), tex);
					mVYaCU2Ztv.CommitChanges();

				} else {

					SvH8YfqMK.Material = okRalgC74F[i];
					SvH8YfqMK.SetTexture(0, tex);

				}

				jWFa0AZ4me.DrawSubset(i);

			}

			if (gyLamIoHoA) {

				mVYaCU2Ztv.SetValue("World", true);

			} else {

				SvH8YfqMK.SetRenderState(RenderState.Lighting, true);

			}

			SvH8YfqMK.SetRenderState(RenderState.ZFunc, Compare.LessEqual);

		}

		#endregion

	}
}
