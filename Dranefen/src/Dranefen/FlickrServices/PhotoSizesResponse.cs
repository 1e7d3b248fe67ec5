using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;sizes&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PhotoSizesResponse : ResponseBase
    {
        [XmlElement("sizes")]
        public PhotoSizes Sizes;
    }
}
