using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Usuario de Flickr al que pertenece un token.
    /// </summary>
    public class AuthUser
    {
        [XmlAttribute("nsid")]
        public string ID;

        [XmlAttribute("username")]
        public string UserName;

        [XmlAttribute("ispro")]
        public bool IsPro;
    }
}
