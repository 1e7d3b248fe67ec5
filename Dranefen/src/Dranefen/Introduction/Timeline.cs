using System;
using Dranefen.Introduction.Items;
using Dranefen.Showroom.Items;
using static Dranefen.General.Tween;

namespace Dranefen.Introduction
{
	/// <summary>
	/// A timeline of animation timers, counted in frames: the showroom plays each timer from its
	/// start frame, easing every vertex towards the next one, until the last timer has started.
	/// </summary>
	public class Timeline
	{
		private readonly SceneCollection timers;
		private readonly CameraCollection cameras = new CameraCollection();
		private readonly ItemCollection items = new ItemCollection();

		public Timeline()
		{
			this.timers = new SceneCollection(this);
			this.MaxProgress = -1;
			this.EasePower = 1;
		}

		/// <summary>The cameras of the timeline.</summary>
		public CameraCollection Cameras { get { return this.cameras; } }

		/// <summary>The items the timeline shows.</summary>
		public ItemCollection Items { get { return this.items; } }

		/// <summary>The timers, played from their start frames.</summary>
		public SceneCollection Timers { get { return this.timers; } }

		public TweenType DefaultEase { get; set; }

		public int EasePower { get; set; }

		/// <summary>The frame being played.</summary>
		public int Progress { get; set; }

		/// <summary>The start frame of the last timer; playing ends after it.</summary>
		public int MaxProgress { get; set; }

		/// <summary>The frame a timer queued now starts at: the frame being played.</summary>
		public int AnimationTime { get { return Math.Min(this.Progress, this.MaxProgress + 1); } }

		/// <summary>Drops the played timers and rewinds, once playing has ended.</summary>
		public void Rewind()
		{
			this.timers.Clear();
			this.Progress = 0;
			this.MaxProgress = -1;
		}
	}
}
