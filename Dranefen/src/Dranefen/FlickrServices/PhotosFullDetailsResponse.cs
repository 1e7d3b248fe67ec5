using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;photo&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PhotosFullDetailsResponse : ResponseBase
    {
        [XmlElement("photo")]
        public FullPhotoDetails PhotoDetails;
    }
}
