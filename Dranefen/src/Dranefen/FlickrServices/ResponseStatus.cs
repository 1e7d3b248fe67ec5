using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Estado de una respuesta de Flickr (atributo stat de &lt;rsp&gt;).
    /// </summary>
    public enum ResponseStatus
    {
        [XmlEnum("ok")]
        OK,
        [XmlEnum("fail")]
        Failed
    }
}
