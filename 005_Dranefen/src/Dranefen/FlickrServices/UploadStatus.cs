using System.Xml;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Estado de la cuenta en Flickr de un usuario.
    /// </summary>
    public class UploadStatus
    {
        public bool IsPro;

        /// <summary>
        /// Lee el estado de la cuenta del elemento &lt;user ispro="..."&gt; de la respuesta.
        /// </summary>
        public static UploadStatus ParseFromXml(XmlElement element)
        {
            UploadStatus status = new UploadStatus();
            status.IsPro = element.GetAttribute("ispro") == "1";
            return status;
        }
    }
}
