using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr con la fotograf&#237;a anterior y la siguiente de un conjunto.
    /// </summary>
    [XmlRoot("rsp")]
    public class ContextPhotosResponse : ResponseBase
    {
        [XmlElement("prevphoto")]
        public ContextPhoto PrevPhoto;

        [XmlElement("nextphoto")]
        public ContextPhoto NextPhoto;
    }
}
