using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr que contiene un elemento &lt;person&gt;.
    /// </summary>
    [XmlRoot("rsp")]
    public class PersonResponse : ResponseBase
    {
        [XmlElement("person")]
        public Person Person;
    }
}
