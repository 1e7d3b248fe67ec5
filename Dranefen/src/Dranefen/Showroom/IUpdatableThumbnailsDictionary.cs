namespace Dranefen.Showroom
{
	/// <summary>The registry of thumbnails that the thumbnails keep up to date themselves.</summary>
	public interface IUpdatableThumbnailsDictionary
	{
		void Add(Thumbnail thumbnail);
		void Remove(Thumbnail thumbnail);
	}
}
