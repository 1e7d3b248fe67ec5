/*
 * Builds the showroom's animated camera scene and manages the Direct3D 9 device's lifecycle for
 * the control. InitializeScene creates a Scene whose Timeline holds one Camera and two queued
 * AnimationTimers that move its position and target. ReleaseResources disposes the device and the
 * effect, sprite, meshes and textures held in fields, inside deviceLock. CheckDevice polls the
 * device's cooperative level to record loss or trigger a reset, and RaiseNotification fires the
 * notification delegate.
 */
using System;
using System.Windows.Forms;
using Dranefen.Introduction;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.General;
using static Dranefen.General.Tween;

namespace Dranefen.Showroom
{
	public partial class ShowroomBase : Control, ITextureManager
	{
		private void InitializeScene()
		{
			this.scene = new Scene();
			Timeline timeline = new Timeline();
			timeline.DefaultEase = TweenType.InOut;
			timeline.EasePower = 4;
			this.scene.SetTimeline(timeline);
			Camera camera = new Camera();
			// PI/4 radians is a 45 degree field of view.
			camera.Fov = (float)Math.PI / 4f;
			// Taken from the control's size at this call, so 800 by 600 gives about 1.333; a
			// Height of zero yields an infinite or NaN float, not an exception.
			camera.AspectRatio = (float)Width / (float)Height;
			camera.NearPlaneZ = 1f;
			camera.FarPlaneZ = 10000f;
			camera.UpItem.Position = new Vector3(0f, 1f, 0f);
			camera.SwingBaseDefinition.Position.X.Swinging = true;
			camera.SwingBaseDefinition.Position.X.Inverted = true;
			camera.SwingBaseDefinition.Position.X.Force = 0.2f;
			camera.SwingBaseDefinition.Position.Y.Swinging = true;
			camera.SwingBaseDefinition.Position.Y.Force = 0.4f;
			camera.SwingBaseDefinition.Up.X.Swinging = true;
			camera.SwingBaseDefinition.Up.X.Force = 0.01f;
			camera.SwingDirection = Camera.SwingDirectionType.Sin;
			scene.GetTimeline().Cameras.SetCurrentCamera(camera);
			// These are the same items the vertices below are built on.
			timeline.Items.Add(camera.PositionItem);
			timeline.Items.Add(camera.TargetItem);
			AnimationTimer introTrack = new AnimationTimer();
			AnimationTimer closeUpTrack = new AnimationTimer();
			AnimationVertex closeUpMove = new AnimationVertex(camera.PositionItem, new AnimationVertex.TransformState(new Vector3(0f, 0f, 10f), default(Vector3)));
			AnimationVertex distantMove = new AnimationVertex(camera.PositionItem, new AnimationVertex.TransformState(new Vector3(0f, 0f, 80f), default(Vector3)), closeUpMove);
			AnimationVertex targetMove = new AnimationVertex(camera.TargetItem, new AnimationVertex.TransformState(default(Vector3), default(Vector3)));
			// Vertices run in queue order: the intro track moves the camera position to z = 80 and
			// the target to the origin.
			introTrack.Start = 0;
			introTrack.Vertices.Enqueue(distantMove);
			introTrack.Vertices.Enqueue(targetMove);
			// The second track starts at 25 and brings the camera in to z = 10.
			closeUpTrack.Start = 25;
			closeUpTrack.Vertices.Enqueue(closeUpMove);
			timeline.Timers.Enqueue(introTrack);
			timeline.Timers.Enqueue(closeUpTrack);
		}

		private void ReleaseResources()
		{
			// Holding deviceLock keeps disposal from interleaving with other code that locks the
			// same object.
			lock (deviceLock)
			{
				if (device != null)
				{
					device.Dispose();
				}
				if (effect != null)
				{
					effect.Dispose();
				}
				if (sprite != null)
				{
					sprite.Dispose();
				}
				if (skyBoxMesh != null)
				{
					skyBoxMesh.Dispose();
				}
				if (texture1 != null)
				{
					texture1.Dispose();
				}
				if (texture2 != null)
				{
					texture2.Dispose();
				}
				if (boardTexture != null)
				{
					boardTexture.Dispose();
				}
				if (texture4 != null)
				{
					texture4.Dispose();
				}
				if (lassoTexture != null)
				{
					lassoTexture.Dispose();
				}
				if (texture6 != null)
				{
					texture6.Dispose();
				}
				if (selectionMarkTexture != null)
				{
					selectionMarkTexture.Dispose();
				}
				if (thumbnailMesh != null)
				{
					thumbnailMesh.Dispose();
				}
			}
		}

		private void CheckDevice()
		{
			// Cleared on every call, so a device that has recovered stops being reported as lost.
			deviceLost = false;
			// device must not be null here, unlike in ReleaseResources, where it is
			// null-checked.
			Result result = device.TestCooperativeLevel();
			if (result.IsFailure)
			{
				if (result == Error.DeviceLost)
				{
					deviceLost = true;
				}
				else
				{
					// DeviceNotReset means the device can be reset now; any other failure leaves
					// deviceLost false and does nothing.
					if (result == Error.DeviceNotReset)
					{
						ResetDevice();
					}
				}
			}
		}

		private void RaiseNotification()
		{
			// Passes this control as the sender and no event data.
			notification(this, EventArgs.Empty);
		}
	}
}
