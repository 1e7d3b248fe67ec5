namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Grupos de Flickr de los que el usuario es miembro.
    /// </summary>
    public class MemberGroups
    {
    }
}
