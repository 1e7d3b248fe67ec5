using SlimDX;

namespace Dranefen.Showroom
{
	public sealed partial class Thumbnail
	{
		/// <summary>The centre of the grid cell (column bX, row bY) on the board's front. Other levels than the one shown lie behind it, one thumbnail height per level.</summary>
		private Vector3 GetPosition(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			Board board = this.Board;
			float cellWidth = this.BoardCollection.BoardWidth / board.Columns;
			float cellHeight = this.BoardCollection.BoardHeight / board.Rows;
			float front = (this.BoardCollection.BoardDepth + board.ThumbnailDepth) / 2;
			return new Vector3(
				-this.BoardCollection.BoardWidth / 2 + cellWidth * (bX + 0.5f),
				this.BoardCollection.BoardHeight / 2 - cellHeight * (bY + 0.5f),
				front + (board.ThumbnailsLevel - bZ) * board.ThumbnailHeight);
		}

		/// <summary>Where a thumbnail passes while it fades out: its place pushed back behind the board.</summary>
		private Vector3 GetHiddenPosition(Thumbnail thumbnail, int bX, int bY, int bZ)
		{
			Vector3 position = this.GetPosition(thumbnail, bX, bY, bZ);
			position.Z -= this.BoardCollection.BoardDepth + this.Board.ThumbnailHeight;
			return position;
		}

		/// <summary>Works out the texture size for the thumbnail's size on screen again, and queues a new texture when that size changed or none is loaded.</summary>
		internal void RefreshTexture()
		{
			this.UpdateScale();
			if (this.Texture == null || this.textureQuality != this.inSceneTextureQuality)
				this.LoadTextureAsync();
		}
	}
}
