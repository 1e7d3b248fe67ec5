using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;groups&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PublicGroupsResponse : ResponseBase
    {
        [XmlElement("groups")]
        public PublicGroups PublicGroups;
    }
}
