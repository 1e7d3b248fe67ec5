using Dranefen.Introduction.Items;

namespace Dranefen.Introduction
{
	/// <summary>An animation timer: the vertices that start moving at one frame of a timeline.</summary>
	public class AnimationTimer
	{
		private readonly VertexCollection vertices;

		public AnimationTimer() : this(0)
		{
		}

		public AnimationTimer(int start)
		{
			this.Start = start;
			this.vertices = new VertexCollection(this);
		}

		/// <summary>The frame the timer starts at.</summary>
		public int Start { get; set; }

		public VertexCollection Vertices { get { return this.vertices; } }
	}
}
