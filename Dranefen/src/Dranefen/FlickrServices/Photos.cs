namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Conjunto de fotograf&#237;as de Flickr.
    /// </summary>
    public class Photos
    {
    }
}
