/*
 * Holds a timer's vertices in insertion order. Enqueue stamps each vertex with the owning timer so
 * that its GetTimer can return it.
 */
using System.Collections.Generic;

namespace Dranefen.Introduction.Items
{
	/// <summary>The vertices of an animation timer.</summary>
	public class VertexCollection
	{
		private readonly List<AnimationVertex> vertices = new List<AnimationVertex>();
		private readonly AnimationTimer timer;

		internal VertexCollection(AnimationTimer timer)
		{
			this.timer = timer;
		}

		public int Count { get { return this.vertices.Count; } }

		public void Enqueue(AnimationVertex vertex)
		{
			// Enqueuing the same vertex into another collection overwrites this with the later
			// timer.
			vertex.timer = this.timer;
			this.vertices.Add(vertex);
		}

		public AnimationVertex GetSource(int index)
		{
			return this.vertices[index];
		}
	}
}
