namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Geolocalizaci&#243;n de una fotograf&#237;a de Flickr.
    /// </summary>
    public class PhotoLocation
    {
    }
}
