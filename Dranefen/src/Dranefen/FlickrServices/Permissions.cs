namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Permisos de una fotograf&#237;a de Flickr.
    /// </summary>
    public class Permissions
    {
    }
}
