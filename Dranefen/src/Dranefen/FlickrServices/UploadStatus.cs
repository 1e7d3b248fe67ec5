using System.Xml;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Estado de la cuenta en Flickr de un usuario.
    /// </summary>
    public class UploadStatus
    {
        /// <summary>
        /// Lee el estado de la cuenta del elemento &lt;user&gt; de la respuesta.
        /// </summary>
        public static UploadStatus ParseFromXml(XmlElement element)
        {
            return new UploadStatus();
        }
    }
}
