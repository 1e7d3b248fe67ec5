
namespace Dranefen.Introduction
{
	/// <summary>The scene of a showroom: holds the timeline that moves its items and cameras.</summary>
	public class Scene
	{
		private Timeline timeline;

		/// <summary>Sets the timeline the scene plays.</summary>
		public void SetTimeline(Timeline timeline)
		{
			this.timeline = timeline;
		}

		/// <summary>Gets the timeline the scene plays.</summary>
		public Timeline GetTimeline()
		{
			return this.timeline;
		}
	}
}
