using SZtMR20BEwcdGof0ll;

namespace n0RGhJrj1taMv48UaP
{
	/// <summary>The scene of a showroom: holds the timeline that moves its items and cameras.</summary>
	public class OvaooPllS8EiQjxfSU
	{
		private wLrdhV7dF3CyvgDxX9 timeline;

		/// <summary>Sets the timeline the scene plays.</summary>
		public void x(wLrdhV7dF3CyvgDxX9 timeline)
		{
			this.timeline = timeline;
		}

		/// <summary>Gets the timeline the scene plays.</summary>
		public wLrdhV7dF3CyvgDxX9 Jo9VFKBgs()
		{
			return this.timeline;
		}
	}
}
