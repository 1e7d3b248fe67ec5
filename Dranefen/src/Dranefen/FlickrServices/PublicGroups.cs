namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Grupos p&#250;blicos de un usuario de Flickr.
    /// </summary>
    public class PublicGroups
    {
    }
}
