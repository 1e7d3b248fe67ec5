using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using SlimDX;
using Dranefen.Showroom.Items;
using Dranefen.Introduction.Items;
using Dranefen.Introduction;

namespace Dranefen.Showroom {
	public partial class ShowroomBase : Control, ITextureManager {

		private void Render(object sender, EventArgs e) {
			const float twoPi = 6.2831855f;
			Timeline timeline = scene.GetTimeline();
			lock (timelineLock) {
				Camera currentCamera = timeline.Cameras.CurrentCamera;
				int now = timeline.Progress;
				if (now <= timeline.MaxProgress) {
					if (animationStartTick == 0) animationStartTick = Environment.TickCount;
					// running
					isAnimating = true;
					// update everything
					for (int timerIndex = 0; timerIndex < timeline.Timers.Count; timerIndex++) {
						AnimationTimer timer = timeline.Timers.GetTimer(timerIndex);
						if (timer == null || timer.Start > now) continue;

						// Tweens all items
						for (int vertexIndex = 0; vertexIndex < timer.Vertices.Count; vertexIndex++) {
							AnimationVertex vertex = timer.Vertices.GetSource(vertexIndex);
							// Dragged items are left untouched. Items with no next keyframe snap
							// to their own state.
							if (vertex.Next == null || vertex.Item.Dragged) {  // Don't update dragged item
								// Step 2: Finished moves, scales, rotates and fades: update the location directly
								if (!(vertex.Item.Dragged)) {
									vertex.Item.Position = vertex.State.Position;
									vertex.Item.Rotation = vertex.State.Rotation;
									vertex.Item.Scale = vertex.State.Scale;
									vertex.Item.Alpha = vertex.State.Alpha;
								}
							} else if (vertex.Next.GetTimer().Start >= now) {
								// Step 1: Tween towards the next state
								SlimDX.Vector3 orgPos = vertex.Next.State.Position;
								SlimDX.Vector3 orgRot = vertex.Next.State.Rotation;
								SlimDX.Vector3 orgScl = vertex.Next.State.Scale;
								short orgAlp = vertex.Next.State.Alpha;

								// Fraction of the way from this timer's start to the next
								// keyframe's timer start. With starts 100 and 200 and now 150,
								// this gives 0.5 before easing.
								float perc = (float)(now - timer.Start) / (vertex.Next.GetTimer().Start - timer.Start);

								Dranefen.General.Tween.TweenType ease;
								if (vertex.Ease != timeline.DefaultEase && vertex.Ease != Dranefen.General.Tween.TweenType.None && vertex.Ease != Dranefen.General.Tween.TweenType.Default) {
									ease = vertex.Ease;
								} else {
									ease = timeline.DefaultEase;
								}
								int power;
								if (vertex.EasePower != timeline.EasePower && vertex.EasePower != 0) {
									power = vertex.EasePower;
								} else {
									power = timeline.EasePower;
								}
								perc = Dranefen.General.Tween.Ease(ease, perc, power);

								if (vertex.State.Position != orgPos) vertex.Item.Position = vertex.State.Position + perc * (orgPos - vertex.State.Position);
								if (vertex.State.Rotation != orgRot) {
									Vector3 delta = orgRot - vertex.State.Rotation;
									switch (vertex.RotationDirection) {
										case AnimationVertex.Direction.Forward:
											// Forward always turns positively. A delta of -1
											// becomes 5.283.
											if (delta.X < 0f) delta.X = twoPi + delta.X;
											if (delta.Y < 0f) delta.Y = twoPi + delta.Y;
											if (delta.Z < 0f) delta.Z = twoPi + delta.Z;
											break;
										case AnimationVertex.Direction.Backward:
											// Backward always turns negatively. A delta of 1
											// becomes -5.283.
											if (delta.X > 0f) delta.X = -(twoPi - delta.X);
											if (delta.Y > 0f) delta.Y = -(twoPi - delta.Y);
											if (delta.Z > 0f) delta.Z = -(twoPi - delta.Z);
											break;
										default:
											// Wrap each delta to the shortest turn. A delta of 5.9
											// exceeds pi and becomes -(6.2832 - 5.9) = -0.383.
											delta.X = delta.X % twoPi;
											delta.Y = delta.Y % twoPi;
											delta.Z = delta.Z % twoPi;

											// This will stop the object from swinging crazily around. Relatively safe code.
											if (delta.X > Math.PI) delta.X = -(twoPi - delta.X);
											if (delta.X < -Math.PI) delta.X = twoPi + delta.X;
											if (delta.Y > Math.PI) delta.Y = -(twoPi - delta.Y);
											if (delta.Y < -Math.PI) delta.Y = twoPi + delta.Y;
											if (delta.Z > Math.PI) delta.Z = -(twoPi - delta.Z);
											if (delta.Z < -Math.PI) delta.Z = twoPi + delta.Z;
											break;
									}
									vertex.Item.Rotation = vertex.State.Rotation + perc * delta;
								}
								if (vertex.State.Scale != orgScl) vertex.Item.Scale = vertex.State.Scale + perc * (orgScl - vertex.State.Scale);
								vertex.Item.Alpha = (short)(vertex.State.Alpha + (orgAlp - vertex.State.Alpha) * perc);
							}

							// Step 3: Update World matrix
							vertex.Item.SetWorldMatrix();
						}
					}
					if (timeline.Progress != timeline.MaxProgress) {
						// Update to next frame.
						float deltat = Environment.TickCount - animationStartTick;
						// Progress follows wall-clock time. 2000 ms elapsed with fps = 25
						// gives 50.
						timeline.Progress = (int)((deltat * fps) / 1000f);
						// Clamp so the last frame is always drawn at exactly MaxProgress.
						if (timeline.Progress > timeline.MaxProgress) {
							timeline.Progress = timeline.MaxProgress;
						}
					} else {
						// Step past MaxProgress so the next call takes the stop branch.
						timeline.Progress++;
					}

					// Update happened. Draw once
					keepRendering = true;
				} else { // !(timeline.Progress <= timeline.MaxProgress)
					timeline.Rewind();
					// Zero restarts the clock on the next playback.
					animationStartTick = 0;
					isAnimating = false;

					// Keep redrawing while the camera swings, even after playback ends.
					if (!(currentCamera.SwingBaseDefinition.IsSwinging)) { // Only when the camera is not swinging we can stop
						keepRendering = false;
					} else {
						keepRendering = true;
					}
				}
			}
			RenderScene();
		}

		private void RenderLoop() {
			if (DesignMode) return;
			while (true) {
				if (Created && Visible && Enabled && keepRendering) {
					updateRequested = false;
					Invoke(new EventHandler(Render));
					Thread.Sleep(10);  // Between SlimDX and this system, we need to wait a little bit.
				} else if ((updateRequested || fullScreen || deviceLost) && IsHandleCreated) {
					updateRequested = false;
					Invoke(new EventHandler(Render));
					Thread.Sleep(10);  // Between SlimDX and this system, we need to wait a little bit.
				} else {
					// Block until UpdateScene signals, when there is nothing to draw.
					renderSignal.Reset();
					if (!updateRequested) renderSignal.WaitOne();
				}
			}
		}

		public void UpdateScene() {
			// Set the flag before signalling so the woken loop sees it.
			updateRequested = true;
			renderSignal.Set();
		}

		public void Start() {
			if (DesignMode) return;
			renderThread = new Thread(new ThreadStart(RenderLoop));
			renderThread.IsBackground = true;  // The render loop never keeps the program running.
			renderThread.Start();
		}

		public void Stop() {
			if (renderThread != null) renderThread.Abort();
		}

	}
}
