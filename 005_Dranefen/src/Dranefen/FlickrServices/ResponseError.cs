using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Error devuelto por Flickr (elemento &lt;err code="..." msg="..."/&gt;).
    /// </summary>
    public class ResponseError
    {
        [XmlAttribute("code")]
        public int Code;

        [XmlAttribute("msg")]
        public string Message;
    }
}
