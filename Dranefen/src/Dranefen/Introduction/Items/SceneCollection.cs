using System;
using System.Collections.Generic;
using SZtMR20BEwcdGof0ll;
using te8QyFeKNIw5gsEZjO;

namespace Dranefen.Introduction.Items
{
	/// <summary>The timers of a timeline. Timers may be queued from any thread.</summary>
	public class SceneCollection
	{
		private readonly List<cO6JbOnOuoQIwtx4SM> timers = new List<cO6JbOnOuoQIwtx4SM>();
		private readonly wLrdhV7dF3CyvgDxX9 timeline;

		internal SceneCollection(wLrdhV7dF3CyvgDxX9 timeline)
		{
			this.timeline = timeline;
		}

		public int Count { get { lock (this.timers) return this.timers.Count; } }

		/// <summary>Adds a timer; the timeline then plays at least until the timer's start.</summary>
		public void Enqueue(cO6JbOnOuoQIwtx4SM timer)
		{
			lock (this.timers)
			{
				this.timers.Add(timer);
				this.timeline.MaxProgress = Math.Max(this.timeline.MaxProgress, timer.Start);
			}
		}

		public cO6JbOnOuoQIwtx4SM GetScene(int index)
		{
			lock (this.timers) return this.timers[index];
		}

		internal void Clear()
		{
			lock (this.timers) this.timers.Clear();
		}
	}
}
