/*
 * Models a left-handed perspective camera whose eye, look-at point and up vector are held by three
 * scene items, so boards can move them like any other item. Reading the eye or the up vector adds
 * a sway: a sine wave scaled per axis, applied while swinging is enabled. The target never sways.
 * The wave's phase advances only when UpdateSwing is called, and its starting value is zero, so
 * there is no sway before the first call.
 */
using System;
using SlimDX;
using Dranefen.Showroom.Items;

namespace Dranefen.Showroom
{
	/// <summary>
	/// A perspective camera looking from its position item at its target item. While swinging is
	/// enabled, the position and the up vector sway about their items.
	/// </summary>
	public class Camera
	{
		private readonly CameraItem positionItem = new CameraItem();
		private readonly CameraItem targetItem = new CameraItem();
		private readonly CameraItem upItem = new CameraItem();
		private readonly SwingDefinition swingBaseDefinition = new SwingDefinition();
		private float swingPhase;

		public float Fov { get; set; }
		public float AspectRatio { get; set; }
		public float NearPlaneZ { get; set; }
		public float FarPlaneZ { get; set; }
		public SwingDirectionType SwingDirection { get; set; }

		public CameraItem PositionItem { get { return this.positionItem; } }
		public CameraItem TargetItem { get { return this.targetItem; } }
		public CameraItem UpItem { get { return this.upItem; } }

		public SwingDefinition SwingBaseDefinition { get { return this.swingBaseDefinition; } }

		public bool SwingEnabled
		{
			get { return this.swingBaseDefinition.Enabled; }
			set { this.swingBaseDefinition.Enabled = value; }
		}

		public Vector3 Position
		{
			// Reading gives the swayed eye, but writing sets only the item, so a read right after
			// a write can differ from the written value by the sway.
			get { return this.positionItem.Position + Sway(this.swingBaseDefinition.Position); }
			set { this.positionItem.Position = value; }
		}

		public Vector3 Target
		{
			get { return this.targetItem.Position; }
			set { this.targetItem.Position = value; }
		}

		public Vector3 Up
		{
			get { return this.upItem.Position + Sway(this.swingBaseDefinition.Up); }
			set { this.upItem.Position = value; }
		}

		public Matrix ViewMatrix { get { return Matrix.LookAtLH(this.Position, this.Target, this.Up); } }

		public Matrix ProjectionMatrix { get { return Matrix.PerspectiveFovLH(this.Fov, this.AspectRatio, this.NearPlaneZ, this.FarPlaneZ); } }

		public Matrix GetViewMatrix()
		{
			return this.ViewMatrix;
		}

		/// <summary>Moves the swing on to the present time; called once a frame.</summary>
		public void UpdateSwing()
		{
			// TickCount counts milliseconds, so the phase is in seconds and one full
			// back-and-forth of the sway takes 2π seconds, about 6.3.
			this.swingPhase = Environment.TickCount / 1000f;
		}

		private Vector3 Sway(SwingVector vector)
		{
			if (!this.swingBaseDefinition.Enabled)
				return new Vector3();
			// Every axis of both vectors shares this one wave, so they sway in step; Inverted puts
			// an axis on the opposite side.
			float wave = (float)Math.Sin(this.swingPhase);
			return new Vector3(vector.X.Offset(wave), vector.Y.Offset(wave), vector.Z.Offset(wave));
		}

		public enum SwingDirectionType
		{
			Sin
		}

		/// <summary>How the position and the up vector of a camera swing.</summary>
		public class SwingDefinition
		{
			public readonly SwingVector Position = new SwingVector();
			public readonly SwingVector Up = new SwingVector();
			/// <summary>
			/// Internal, so outside code switches it through the camera's SwingEnabled. IsSwinging
			/// also needs at least one axis marked to swing.
			/// </summary>
			internal bool Enabled;

			public bool IsSwinging
			{
				get { return this.Enabled && (this.Position.IsSwinging || this.Up.IsSwinging); }
			}
		}

		public class SwingVector
		{
			public readonly SwingAxis X = new SwingAxis();
			public readonly SwingAxis Y = new SwingAxis();
			public readonly SwingAxis Z = new SwingAxis();

			internal bool IsSwinging { get { return this.X.Swinging || this.Y.Swinging || this.Z.Swinging; } }
		}

		public class SwingAxis
		{
			public bool Swinging;
			public bool Inverted;
			public float Force;

			internal float Offset(float wave)
			{
				if (!this.Swinging)
					return 0f;
				// For example, a wave of 0.5 with Force 2 gives 1, or -1 when Inverted, so the
				// offset always stays within plus or minus Force.
				return (this.Inverted ? -wave : wave) * this.Force;
			}
		}
	}
}
