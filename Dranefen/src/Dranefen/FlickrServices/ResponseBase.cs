using System.Xml;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr: el elemento &lt;rsp stat="..."&gt; con su error o con los elementos que contiene.
    /// </summary>
    [XmlRoot("rsp")]
    public class ResponseBase
    {
        [XmlAttribute("stat")]
        public ResponseStatus Status;

        [XmlElement("err")]
        public ResponseError Error;

        [XmlAnyElement]
        public XmlElement[] AllElements;
    }
}
