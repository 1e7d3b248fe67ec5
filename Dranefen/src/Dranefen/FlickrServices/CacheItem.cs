/*
 * Keeps one cached Flickr response, the request URL and its text, and stores it as a file in a
 * folder whose path is built from that URL.
 */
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

        /// <summary>
        /// Returns false on an IOException; other exceptions from the write propagate.
        /// </summary>
        public bool Serialize(string targetFolder)
        {
            try
            {
                File.WriteAllText(GetFilePath(targetFolder, this.Url), this.Data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no file exists for the URL.
        /// </summary>
        public static CacheItem Deserialize(string targetFolder, string url)
        {
            string path = GetFilePath(targetFolder, url);
            if (!File.Exists(path))
            {
                return null;
            }
            return new CacheItem(url, File.ReadAllText(path));
        }

        public void Delete(string targetFolder)
        {
            File.Delete(GetFilePath(targetFolder, this.Url));
        }

        /// <summary>
        /// Serialize, Deserialize and Delete all build their path here, so the same folder and URL
        /// reach the same file.
        /// </summary>
        private static string GetFilePath(string targetFolder, string url)
        {
            return Path.Combine(targetFolder, Formatting.Helpers.ComputeMd5Hex(url) + Formatting.Helpers.CacheExtension);
        }
    }
}
