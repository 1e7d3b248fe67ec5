using Dranefen.Introduction.Items;

namespace te8QyFeKNIw5gsEZjO
{
	/// <summary>An animation timer: the vertices that start moving at one frame of a timeline.</summary>
	public class cO6JbOnOuoQIwtx4SM
	{
		private readonly VertexCollection vertices;

		public cO6JbOnOuoQIwtx4SM() : this(0)
		{
		}

		public cO6JbOnOuoQIwtx4SM(int start)
		{
			this.Start = start;
			this.vertices = new VertexCollection(this);
		}

		/// <summary>The frame the timer starts at.</summary>
		public int Start { get; set; }

		public VertexCollection Vertices { get { return this.vertices; } }
	}
}
