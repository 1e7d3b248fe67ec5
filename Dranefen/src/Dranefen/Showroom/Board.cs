using SlimDX.Direct3D9;
using Dranefen.Introduction;

namespace Dranefen.Showroom
{
	/// <summary>A board of the showroom: a panel holding a grid of thumbnails, shown one level of the grid at a time.</summary>
	public class Board : Item
	{
		private readonly BoardCollection boardCollection;
		private readonly ThumbnailCollection thumbnails;

		public Board(BoardCollection boardCollection)
		{
			this.boardCollection = boardCollection;
			this.thumbnails = new ThumbnailCollection(this);
			this.ThumbnailWidth = 1f;
			this.ThumbnailHeight = 1f;
			this.ThumbnailDepth = 0.05f;
			this.XSpacing = 0.2f;
		}

		public override ItemTypes Type { get { return ItemTypes.Board; } }

		public override int Index { get { return this.boardCollection.IndexOf(this); } }

		public ThumbnailCollection Thumbnails { get { return this.thumbnails; } }

		public BoardCollection BoardCollection { get { return this.boardCollection; } }

		public ShowroomBase Showroom { get { return this.boardCollection.Showroom; } }

		public Device Device { get { return this.boardCollection.Device; } }

		/// <summary>The timeline that animates the board's thumbnails.</summary>
		public Timeline Timeline { get { return this.boardCollection.Timeline; } }

		public PositioningTypes PositioningType { get; set; }

		/// <summary>The level of the grid shown; thumbnails of other levels are hidden.</summary>
		public int ThumbnailsLevel { get; set; }

		/// <summary>The last level that holds thumbnails.</summary>
		public int MaxThumbnailsLevel { get { return System.Math.Max(0, this.thumbnails.Count - 1) / (this.Columns * this.Rows); } }

		public string Title { get; set; }
		public string Subtitle { get; set; }

		/// <summary>What the board shows (a folder path or an album index), kept in the saved board states.</summary>
		public string Identifier { get; set; }

		public void SetThumbnailsLevel(int level)
		{
			this.SetThumbnailsLevel(level, true);
		}

		/// <summary>Shows another level of the grid, moving the thumbnails there or at once.</summary>
		public void SetThumbnailsLevel(int level, bool animate)
		{
			this.ThumbnailsLevel = System.Math.Max(0, System.Math.Min(this.MaxThumbnailsLevel, level));
			if (animate)
				this.thumbnails.Reposition();
			else
				this.thumbnails.RepositionWithoutAnimation();
		}

		public void NextThumbnailLevel()
		{
			this.SetThumbnailsLevel(this.ThumbnailsLevel + 1);
		}

		public void PreviousThumbnailLevel()
		{
			this.SetThumbnailsLevel(this.ThumbnailsLevel - 1);
		}

		public void Focus()
		{
			this.boardCollection.Focus(this);
		}

		public float ThumbnailWidth { get; set; }
		public float ThumbnailHeight { get; set; }
		public float ThumbnailDepth { get; set; }

		/// <summary>The space between neighbouring thumbnails.</summary>
		public float XSpacing { get; set; }

		/// <summary>The number of thumbnails that fit across the board.</summary>
		public int Columns { get { return System.Math.Max(1, (int)(this.boardCollection.BoardWidth / (this.ThumbnailWidth + this.XSpacing))); } }

		/// <summary>The number of thumbnails that fit down the board.</summary>
		public int Rows { get { return System.Math.Max(1, (int)(this.boardCollection.BoardHeight / (this.ThumbnailHeight + this.XSpacing))); } }

		public enum PositioningTypes
		{
			Board,
			Circle,
			Cards
		}
	}
}
