namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Fotograf&#237;a anterior o siguiente en un conjunto de Flickr.
    /// </summary>
    public class ContextPhoto
    {
    }
}
