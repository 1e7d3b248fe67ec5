using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Identificaci&#243;n de un usuario en Flickr: su token y el usuario al que pertenece.
    /// </summary>
    public class Auth
    {
        [XmlElement("token")]
        public string Token;

        [XmlElement("user")]
        public AuthUser User;
    }
}
