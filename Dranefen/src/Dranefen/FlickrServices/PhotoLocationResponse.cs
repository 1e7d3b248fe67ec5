using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;location&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PhotoLocationResponse : ResponseBase
    {
        [XmlElement("location")]
        public PhotoLocation Location;
    }
}
