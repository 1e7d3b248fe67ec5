using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;groups&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class MemberGroupsResponse : ResponseBase
    {
        [XmlElement("groups")]
        public MemberGroups Groups;
    }
}
