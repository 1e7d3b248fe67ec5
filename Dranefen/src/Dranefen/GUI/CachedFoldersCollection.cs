#region Using directives

using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

#endregion

namespace Dranefen.GUI
{
    /// <summary>
    /// This class caches FolderData per folder and pattern set. Each entry may also have a file
    /// under the cache folder.
    /// </summary>
    public partial class CachedFoldersCollection
    {
        private Dictionary<FolderKey, FolderData> m_CachedFolders = new Dictionary<FolderKey, FolderData>();
        /// <summary>
        /// This second map goes from a key's hash code to the first FolderKey built with that hash.
        /// GetKey uses it to hand back that same key instance for an equal key.
        /// </summary>
        private Dictionary<int, FolderKey> m_KeysByHash = new Dictionary<int, FolderKey>();
        private string m_cacheFolder;
        private object m_syncRoot = new object();

        public CachedFoldersCollection(string cacheFolder)
        {
            m_cacheFolder = cacheFolder;
        }

        /// <summary>
        /// Any existing entry and its file are removed before the fresh data is added. AddToCache
        /// skips keys that are already present, so without this removal the stale entry would
        /// remain. The incoming data argument is ignored.
        /// </summary>
        private FolderData Load(string folder, string[] patterns, FolderKey key, string fileName, FolderData data)
        {
            data = GetCachedFolder(folder, patterns);
            DeleteFromCache(key, fileName);
            data.SetFileName(fileName);
            AddToCache(key, data);
            return data;
        }

        private void Delete(FolderKey key)
        {
            string fileName = Path.Combine(m_cacheFolder, key.GetFileName());
            DeleteFromCache(key, fileName);
        }

        private void DeleteFromCache(FolderKey key, string fileName)
        {
            if (m_CachedFolders.ContainsKey(key))
            {
                m_CachedFolders.Remove(key);
                // This also drops the hash-to-key mapping, so the next GetKey registers a new key
                // instance.
                m_KeysByHash.Remove(key.GetHashCode());
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
        }
        
        private void AddToCache(FolderKey key, FolderData value)
        {
            if (!m_CachedFolders.ContainsKey(key))
            {
                m_CachedFolders.Add(key, value);
            }
        }

        private FolderKey GetKey(string folder, string[] patterns)
        {
            FolderKey key = new FolderKey(folder, patterns);
            int hashCode = key.GetHashCode();
            // A key with the hash code of a registered but different key (other folder or
            // patterns) stays its own key.
            if (!m_KeysByHash.ContainsKey(hashCode))
            {
                m_KeysByHash.Add(hashCode, key);
            }
            else if (m_KeysByHash[hashCode].Equals(key))
                key = m_KeysByHash[hashCode];
            return key;
        }
        
        protected virtual FolderData GetCachedFolder(string path, string[] patterns)
        {
            return new FolderData(path, patterns);
        }

		protected virtual XmlSerializer GetSerializer()
		{
			return new XmlSerializer(typeof(FolderData));
		}
	}
}
