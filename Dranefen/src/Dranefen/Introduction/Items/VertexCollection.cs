using System.Collections.Generic;
using te8QyFeKNIw5gsEZjO;
using Ym5vHgOIBRVP0nBpJO;

namespace Dranefen.Introduction.Items
{
	/// <summary>The vertices of an animation timer.</summary>
	public class VertexCollection
	{
		private readonly List<Ym5vHgOIBRVP0nBpJO.c> vertices = new List<Ym5vHgOIBRVP0nBpJO.c>();
		private readonly cO6JbOnOuoQIwtx4SM timer;

		internal VertexCollection(cO6JbOnOuoQIwtx4SM timer)
		{
			this.timer = timer;
		}

		public int Count { get { return this.vertices.Count; } }

		public void Enqueue(Ym5vHgOIBRVP0nBpJO.c vertex)
		{
			vertex.timer = this.timer;
			this.vertices.Add(vertex);
		}

		public Ym5vHgOIBRVP0nBpJO.c GetSource(int index)
		{
			return this.vertices[index];
		}
	}
}
