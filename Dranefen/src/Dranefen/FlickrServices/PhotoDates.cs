using System;
using System.Xml.Serialization;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Fechas de una foto de Flickr.
    /// </summary>
    public class PhotoDates
    {
        [XmlAttribute("lastupdate")]
        public string RawLastUpdate;

        [XmlIgnore]
        public DateTime LastUpdate
        {
            get { return Formatting.Helpers.ParseUnixTimestamp(this.RawLastUpdate); }
        }
    }
}
