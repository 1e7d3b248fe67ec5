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
			Timeline v = scene.GetTimeline();
			lock (timelineLock) {
				Camera currentCamera = v.Cameras.CurrentCamera;
				int now = v.Progress;
				if (now <= v.MaxProgress) {
					if (animationStartTick == 0) animationStartTick = Environment.TickCount;
					// running
					isAnimating = true;
					// update everything
					for (int ka = 0; ka < v.Timers.Count; ka++) {
						AnimationTimer scene = v.Timers.GetTimer(ka);
						if (scene == null || scene.Start > now) continue;

						// Tweens all items
						for (int kat = 0; kat < scene.Vertices.Count; kat++) {
							AnimationVertex x = scene.Vertices.GetSource(kat);
							// Dragged items are left untouched. Items with no next keyframe snap
							// to their own state.
							if (x.Next == null || x.Item.Dragged) {  // Don't update dragged item
								// Step 2: Finished moves, scales, rotates and fades: update the location directly
								if (!(x.Item.Dragged)) {
									x.Item.Position = x.State.Position;
									x.Item.Rotation = x.State.Rotation;
									x.Item.Scale = x.State.Scale;
									x.Item.Alpha = x.State.Alpha;
								}
							} else if (x.Next.GetTimer().Start >= now) {
								// Step 1: Tween towards the next state
								SlimDX.Vector3 orgPos = x.Next.State.Position;
								SlimDX.Vector3 orgRot = x.Next.State.Rotation;
								SlimDX.Vector3 orgScl = x.Next.State.Scale;
								short orgAlp = x.Next.State.Alpha;

								// Fraction of the way from this scene's start to the next
								// keyframe's scene start. With starts 100 and 200 and now 150,
								// this gives 0.5 before easing.
								float perc = (float)(now - scene.Start) / (x.Next.GetTimer().Start - scene.Start);

								Dranefen.General.Tween.TweenType ease;
								if (x.Ease != v.DefaultEase && x.Ease != Dranefen.General.Tween.TweenType.None && x.Ease != Dranefen.General.Tween.TweenType.Default) {
									ease = x.Ease;
								} else {
									ease = v.DefaultEase;
								}
								int power;
								if (x.EasePower != v.EasePower && x.EasePower != 0) {
									power = x.EasePower;
								} else {
									power = v.EasePower;
								}
								perc = Dranefen.General.Tween.Ease(ease, perc, power);

								if (x.State.Position != orgPos) x.Item.Position = x.State.Position + perc * (orgPos - x.State.Position);
								if (x.State.Rotation != orgRot) {
									Vector3 delta = orgRot - x.State.Rotation;
									switch (x.RotationDirection) {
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
									x.Item.Rotation = x.State.Rotation + perc * delta;
								}
								if (x.State.Scale != orgScl) x.Item.Scale = x.State.Scale + perc * (orgScl - x.State.Scale);
								x.Item.Alpha = (short)(x.State.Alpha + (orgAlp - x.State.Alpha) * perc);
							}

							// Step 3: Update World matrix
							x.Item.SetWorldMatrix();
						}
					}
					if (v.Progress != v.MaxProgress) {
						// Update to next frame.
						float deltat = Environment.TickCount - animationStartTick;
						// Progress follows wall-clock time. 2000 ms elapsed with fps = 25
						// gives 50.
						v.Progress = (int)((deltat * fps) / 1000f);
						// Clamp so the last frame is always drawn at exactly MaxProgress.
						if (v.Progress > v.MaxProgress) {
							v.Progress = v.MaxProgress;
						}
					} else {
						// Step past MaxProgress so the next call takes the stop branch.
						v.Progress++;
					}

					// Update happened. Draw once
					keepRendering = true;
				} else { // !(v.Progress <= v.MaxProgress)
					v.Rewind();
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
