using SlimDX;
using Dranefen.Showroom;
using static Dranefen.General.Tween;

namespace Dranefen.Introduction
{
	/// <summary>An animation vertex: the state an item has at the start of its timer, and the vertex it moves to next.</summary>
	public class AnimationVertex
	{
		private readonly Item item;
		private readonly TransformState state;
		private readonly AnimationVertex next;
		internal AnimationTimer timer;

		public AnimationVertex(Item item, TransformState state) : this(item, state, null)
		{
		}

		public AnimationVertex(Item item, TransformState state, AnimationVertex next)
		{
			this.item = item;
			this.state = state;
			this.next = next;
		}

		public Item Item { get { return this.item; } }

		public TransformState State { get { return this.state; } }

		public AnimationVertex Next { get { return this.next; } }

		/// <summary>The easing towards the next vertex; None or Default use the timeline's.</summary>
		public TweenType Ease { get; set; }

		/// <summary>The power of the easing; 0 uses the timeline's.</summary>
		public int EasePower { get; set; }

		public Direction RotationDirection { get; set; }

		/// <summary>Gets the timer the vertex belongs to.</summary>
		public AnimationTimer GetTimer()
		{
			return this.timer;
		}

		/// <summary>How rotations turn towards the next vertex.</summary>
		public enum Direction
		{
			Shortest,
			Forward,
			Backward
		}

		/// <summary>The position, rotation, scale and opacity of an item.</summary>
		public class TransformState
		{
			public Vector3 Position;
			public Vector3 Rotation;
			public Vector3 Scale;
			public short Alpha;

			public TransformState(Vector3 position, Vector3 rotation) : this(position, rotation, new Vector3(1, 1, 1), 255)
			{
			}

			public TransformState(Vector3 position, Vector3 rotation, Vector3 scale, short alpha)
			{
				this.Position = position;
				this.Rotation = rotation;
				this.Scale = scale;
				this.Alpha = alpha;
			}
		}
	}
}
