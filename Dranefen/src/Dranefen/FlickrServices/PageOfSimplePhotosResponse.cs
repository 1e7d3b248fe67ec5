using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;photos&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PageOfSimplePhotosResponse : ResponseBase
    {
        [XmlElement("photos")]
        public PageOfSimplePhotos Photos;
    }
}
