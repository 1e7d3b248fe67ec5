/*
 * Renders one frame of the showroom with Direct3D 9, and draws the sky box as part of that frame.
 * RenderScene skips the frame when the control is not initialized, an error has been recorded, or
 * the scene has no timeline. Otherwise it sets up either an effect or the fixed-function pipeline
 * and draws the sky box first. It then draws boards with their thumbnails, dragged items, the
 * lasso, the preview and the selection marks. Drawing runs under deviceLock, and Present runs
 * after the lock is released.
 */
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

			// Each of these early returns skips the whole frame, including Present.
			if (!initialized) {

				return;

			}

			// This is set below when Present fails with a code other than device loss, so after
			// that every call returns here.
			if (!string.IsNullOrEmpty(errorMessage)) {

				return;

			}

			var context = scene.GetTimeline();

			if (context == null) {

				return;

			}

			Camera camera = context.Cameras.CurrentCamera;

			// Recovery is attempted before any device call of this frame.
			if (deviceLost) {

				CheckDevice();

			}

			// Clear through EndScene all run under deviceLock, so other code that takes the same
			// lock cannot use the device mid-frame.
			System.Threading.Monitor.Enter(deviceLock);
			try {

				device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, (SlimDX.Color4)this.BackColor, 1.0f, 0);
				device.BeginScene();

				var viewPos = camera.Position;

				float ambient = 1.0f;

				this.CurrentCamera.UpdateSwing();

				// With shaders, state goes to the effect and pass 0 stays open until after the
				// selection marks. Without them, light 0 is placed at the camera and both texture
				// colour and alpha are modulated by the diffuse colour.
				if (shadersSupported) {

					device.VertexDeclaration = vertexDeclaration;
					effect.SetValue("RenderAmbient", ToVector4(viewPos));
					effect.SetValue(a.l("TABpAGcAaAB0AFAAbwB3AGUAcgA="), ambient);
					effect.SetValue(a.l("QwBhAG0AZQByAGEAVgBpAGUAdwBQAHIAbwBqAGUAYwB0AGkAbwBuAA=="), camera.ViewMatrix * camera.ProjectionMatrix);
					effect.SetValue(a.l("VABlAHgAdAB1AHIAZQBkAA=="), true);
					effect.Technique = a.l("UwBoAGEAZABvAHcAZQBkAFMAYwBlAG4AZQA=");
					effect.Begin();
					effect.BeginPass(0);

				} else {

					light.Position = viewPos;

					device.SetLight(0, light);

					device.SetTextureStageState(0, TextureStage.ColorArg0, TextureArgument.Diffuse);
					device.SetTextureStageState(0, TextureStage.ColorArg1, TextureArgument.Texture);
					device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.Modulate);

					device.SetTextureStageState(0, TextureStage.AlphaArg0, TextureArgument.Diffuse);
					device.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
					device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);

					device.SetTransform(TransformState.Projection, camera.ProjectionMatrix);
					device.SetTransform(TransformState.View, camera.ViewMatrix);

				}

				RenderSkyBox();

				// Boards and thumbnails draw from this one vertex buffer, bound as stream 0.
				device.VertexFormat = VertexFormat.Position | VertexFormat.Normal | VertexFormat.Texture1;
				device.SetStreamSource(0, vertexBuffer, 0, PositionNormalTexturedVertex.GetStride());

				for (int boardIndex = 0; boardIndex < this.Boards.Count; boardIndex++) {

					// The layout engine maps each loop index to a board, so draw order follows the
					// layout rather than the list order.
					Board board = this.Boards[this.Boards.CurrentLayoutEngine.GetIndex(boardIndex)];

					// Boards outside the timeline's items or fully transparent are skipped,
					// together with their thumbnails.
					if (context.Items.IsItemInList(board) == false || board.Alpha <= 0) {
						continue;
					}

					DrawBoard(board);

					for (int i = 0; i < board.Thumbnails.Count; i++) {
						var thumbnail = board.Thumbnails[i];
						// Dragged thumbnails are left out here and drawn after every board, so
						// they appear on top.
						if (thumbnail.Alpha > 0 && !thumbnail.Dragged) {
							DrawThumbnail(thumbnail);
						}
					}
				}

				for (int i = 0; i < this.DraggedItems.Count; i++) {
					DrawThumbnail(this.DraggedItems[i]);
				}

				DrawLasso();

				DrawPreview();

				DrawSelectionMarks();

				// Closes the pass opened before the sky box.
				if (shadersSupported) {

					effect.EndPass();
					effect.End();

				}

				device.EndScene();

			} finally {
				System.Threading.Monitor.Exit(deviceLock);
			}

			try {

				device.Present();

			} catch (Direct3D9Exception dxEx) {

				// Lost or not-reset devices go to CheckDevice. Other Direct3D errors are stored
				// and the control is repainted, which stops later frames at the errorMessage
				// check.
				if (dxEx.ResultCode == Error.DeviceLost || dxEx.ResultCode == Error.DeviceNotReset) {

					CheckDevice();

				} else {

					errorMessage = dxEx.Message;
					this.Invalidate();

				}

			} catch (Exception) {

				CheckDevice();

			}

		}

		private void RenderSkyBox() {

			if (!ShowSkyBox) {

				return;

			}

			if (skyBoxMesh == null) {

				LoadMesh();

			}

			// Depth compare Always keeps the sky box from being rejected by the depth test.
			device.SetRenderState(RenderState.ZFunc, Compare.Always);
			// Uniform scale of 60. The fixed-function path also rotates the box by -90 degrees
			// about Y.
			Matrix scaling = Matrix.Scaling(60, 60, 60);

			if (shadersSupported) {
				effect.SetValue("World", false);
				effect.SetValue(a.l("VwBvAHIAbABkAA=="), scaling);
			} else {
				device.SetTransform(TransformState.World, Matrix.RotationY((float)(-Math.PI / 2.0)) * scaling);

				device.SetTextureStageState(0, TextureStage.ColorArg1, TextureArgument.Texture);
				device.SetTextureStageState(0, TextureStage.ColorOperation, TextureOperation.SelectArg1);
				// Lighting is off, so SelectArg1 shows the texture colour unchanged.
				device.SetRenderState(RenderState.Lighting, false);
			}

			for (int i = 0; i < skyBoxMaterials.Length; i++) {

				Texture tex = null;

				// Subsets 0 and 5 take the first texture and 1 to 4 take the second. Any other
				// index leaves tex null.
				switch (i) {

					case 0:
					case 5:

						tex = skyBoxTextures[0];
						break;

					case 1:
					case 2:
					case 3:
					case 4:

						tex = skyBoxTextures[1];

						break;

				}

				if (shadersSupported) {

					effect.SetValue(a.l("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), tex);
					// Needed so values changed inside an active pass reach the next draw call.
					effect.CommitChanges();

				} else {

					device.Material = skyBoxMaterials[i];
					device.SetTexture(0, tex);

				}

				skyBoxMesh.DrawSubset(i);

			}

			if (shadersSupported) {

				effect.SetValue("World", true);

			} else {

				device.SetRenderState(RenderState.Lighting, true);

			}

			// Restores normal depth testing, and lighting above, so the boards drawn next are
			// depth-tested and lit.
			device.SetRenderState(RenderState.ZFunc, Compare.LessEqual);

		}

		#endregion

	}
}
