using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;auth&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class AuthResponse : ResponseBase
    {
        [XmlElement("auth")]
        public Auth Auth;
    }
}
