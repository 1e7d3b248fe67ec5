using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;perms&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PermissionsResponse : ResponseBase
    {
        [XmlElement("perms")]
        public Permissions Permissions;
    }
}
