using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;photos&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PhotosResponse : ResponseBase
    {
        [XmlElement("photos")]
        public Photos Photos;
    }
}
