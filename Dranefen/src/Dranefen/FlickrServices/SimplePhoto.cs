using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Fotograf&#237;a de una p&#225;gina de fotograf&#237;as de Flickr (&lt;photo id title&gt;).
    /// </summary>
    public class SimplePhoto
    {
        [XmlAttribute("id")]
        public string ID;

        [XmlAttribute("title")]
        public string Title;
    }
}
