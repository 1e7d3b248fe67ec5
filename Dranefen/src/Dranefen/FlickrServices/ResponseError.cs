using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Error devuelto por Flickr (elemento &lt;err msg="..."/&gt;).
    /// </summary>
    public class ResponseError
    {
        [XmlAttribute("msg")]
        public string Message;
    }
}
