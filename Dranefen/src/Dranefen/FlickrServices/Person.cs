namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Informaci&#243;n p&#250;blica de un usuario de Flickr.
    /// </summary>
    public class Person
    {
    }
}
