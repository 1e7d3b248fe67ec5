using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Detalles completos de una foto de Flickr.
    /// </summary>
    [XmlRoot("photo")]
    public class FullPhotoDetails
    {
        [XmlAttribute("id")]
        public string ID;

        [XmlElement("dates")]
        public PhotoDates Dates = new PhotoDates();

        [XmlElement("originalurl")]
        public string OriginalUrl;
    }
}
