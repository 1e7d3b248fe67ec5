using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// P&#225;gina de un conjunto de fotograf&#237;as de Flickr.
    /// </summary>
    public class PageOfSimplePhotos
    {
        [XmlElement("photo")]
        public SimplePhoto[] Photos;
    }
}
