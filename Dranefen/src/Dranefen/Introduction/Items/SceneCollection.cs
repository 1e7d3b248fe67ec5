using System;
using System.Collections.Generic;

namespace Dranefen.Introduction.Items
{
	/// <summary>The timers of a timeline. Timers may be queued from any thread.</summary>
	public class SceneCollection
	{
		private readonly List<AnimationTimer> timers = new List<AnimationTimer>();
		private readonly Timeline timeline;

		internal SceneCollection(Timeline timeline)
		{
			this.timeline = timeline;
		}

		public int Count { get { lock (this.timers) return this.timers.Count; } }

		/// <summary>Adds a timer; the timeline then plays at least until the timer's start.</summary>
		public void Enqueue(AnimationTimer timer)
		{
			lock (this.timers)
			{
				this.timers.Add(timer);
				this.timeline.MaxProgress = Math.Max(this.timeline.MaxProgress, timer.Start);
			}
		}

		public AnimationTimer GetTimer(int index)
		{
			lock (this.timers) return this.timers[index];
		}

		internal void Clear()
		{
			lock (this.timers) this.timers.Clear();
		}
	}
}
