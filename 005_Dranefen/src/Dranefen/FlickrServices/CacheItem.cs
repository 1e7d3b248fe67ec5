using System;
using System.IO;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Respuesta de Flickr guardada en la cach&#233;.
    /// </summary>
    internal class CacheItem
    {
        public string Url;
        public string Data;

        public CacheItem(string url, string data)
        {
            this.Url = url;
            this.Data = data;
        }

        public bool Serialize(string targetFolder)
        {
            try
            {
                File.WriteAllText(Path.Combine(targetFolder, Formatting.Helpers.ComputeMd5Hex(this.Url) + Formatting.Helpers.CacheExtension), this.Data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
