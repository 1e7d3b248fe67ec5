using System;
using System.Collections;
using System.Collections.Generic;

namespace Dranefen.Showroom
{
	/// <summary>The thumbnails of a board, in grid order.</summary>
	public class ThumbnailCollection : IEnumerable<Thumbnail>
	{
		private readonly List<Thumbnail> thumbnails = new List<Thumbnail>();
		private readonly Board board;
		private bool animationSuspended;

		public ThumbnailCollection(Board board)
		{
			this.board = board;
			this.ItemSelectionChangedNotifying = true;
		}

		public Board Board { get { return this.board; } }

		public ShowroomBase Showroom { get { return this.board.Showroom; } }

		public int Count { get { return this.thumbnails.Count; } }

		public Thumbnail this[int index] { get { return this.thumbnails[index]; } }

		/// <summary>Whether selecting a thumbnail raises the showroom's selection change.</summary>
		public bool ItemSelectionChangedNotifying { get; set; }

		/// <summary>Whether thumbnails move straight to their places; also while the showroom has no scene to animate them.</summary>
		public bool AnimationSuspended { get { return this.animationSuspended || this.board.Timeline == null; } }

		public int IndexOf(Thumbnail thumbnail)
		{
			return this.thumbnails.IndexOf(thumbnail);
		}

		/// <summary>Inserts the thumbnail at the index (at the end for -1) and lays the board out again.</summary>
		public void Add(Thumbnail thumbnail, int index)
		{
			if (index < 0 || index > this.thumbnails.Count)
				index = this.thumbnails.Count;
			this.thumbnails.Insert(index, thumbnail);
			this.Reposition();
		}

		public void Remove(Thumbnail thumbnail)
		{
			if (this.thumbnails.Remove(thumbnail))
				this.Reposition();
		}

		public void SuspendAnimation()
		{
			this.animationSuspended = true;
		}

		public void ResumeAnimation()
		{
			this.animationSuspended = false;
		}

		/// <summary>Moves every thumbnail to its place in the grid.</summary>
		public void Reposition()
		{
			foreach (Thumbnail thumbnail in this.thumbnails.ToArray())
				thumbnail.Reposition();
			this.Showroom.UpdateScene();
		}

		public void RepositionWithoutAnimation()
		{
			bool suspended = this.animationSuspended;
			this.animationSuspended = true;
			this.Reposition();
			this.animationSuspended = suspended;
		}

		public void Sort(Comparison<Thumbnail> comparison)
		{
			this.thumbnails.Sort(comparison);
			this.Reposition();
		}

		public void SelectAll()
		{
			foreach (Thumbnail thumbnail in this.thumbnails)
				thumbnail.Select();
		}

		public void ClearSelection()
		{
			foreach (Thumbnail thumbnail in this.thumbnails)
				thumbnail.Deselect();
		}

		public bool ContainsSelectedThumbnails()
		{
			return this.thumbnails.Exists(delegate(Thumbnail thumbnail) { return thumbnail.Selected; });
		}

		public IEnumerator<Thumbnail> GetEnumerator()
		{
			return this.thumbnails.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
