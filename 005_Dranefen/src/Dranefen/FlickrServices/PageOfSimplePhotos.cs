using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// P&#225;gina de un conjunto de fotograf&#237;as de Flickr.
    /// </summary>
    public class PageOfSimplePhotos
    {
        [XmlAttribute("page")]
        public long Page;

        [XmlAttribute("pages")]
        public long Pages;

        [XmlAttribute("perpage")]
        public long PerPage;

        [XmlAttribute("total")]
        public long Total;

        [XmlElement("photo")]
        public SimplePhoto[] Photos;
    }
}
