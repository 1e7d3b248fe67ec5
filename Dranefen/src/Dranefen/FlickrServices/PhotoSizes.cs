namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Tama&#241;os disponibles de una fotograf&#237;a de Flickr.
    /// </summary>
    public class PhotoSizes
    {
    }
}
