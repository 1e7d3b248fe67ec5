using System.Xml.Serialization;
using System.IO;

namespace Dranefen.GUI
{
    public partial class CachedFoldersCollection
    {
        /// <summary>
        /// Gets the data of a folder: from memory, else from its cache file while the folder has
        /// not changed since, else read from disk. Null when the folder does not exist.
        /// </summary>
        public FolderData GetFolderData(string folder, string[] patterns)
        {
            if (!Directory.Exists(folder))
                return null;
            lock (m_syncRoot)
            {
                FolderKey key = GetKey(folder, patterns);
                FolderData data;
                if (m_CachedFolders.TryGetValue(key, out data))
                    return data;
                string fileName = Path.Combine(m_cacheFolder, key.GetFileName());
                if (File.Exists(fileName) && File.GetLastWriteTimeUtc(fileName) >= Directory.GetLastWriteTimeUtc(folder))
                {
                    using (FileStream stream = File.OpenRead(fileName))
                        data = GetSerializer().Deserialize(stream) as FolderData;
                    data.SetFileName(fileName);
                    AddToCache(key, data);
                    return data;
                }
                return Load(folder, patterns, key, fileName, data);
            }
        }

        /// <summary>
        /// Writes every folder data in memory to its cache file.
        /// </summary>
        public void Save()
        {
            lock (m_syncRoot)
            {
                XmlSerializer serializer = GetSerializer();
                foreach (FolderData data in m_CachedFolders.Values)
                    using (FileStream stream = File.Create(data.fileName))
                        serializer.Serialize(stream, data);
            }
        }

        /// <summary>
        /// Deletes the cache files of folders that no longer exist.
        /// </summary>
        public void Compact()
        {
            lock (m_syncRoot)
            {
                XmlSerializer serializer = GetSerializer();
                foreach (string fileName in Directory.GetFiles(m_cacheFolder, "*.xml"))
                {
                    FolderData data;
                    using (FileStream stream = File.OpenRead(fileName))
                        data = serializer.Deserialize(stream) as FolderData;
                    if (!Directory.Exists(data.Path))
                        File.Delete(fileName);
                }
            }
        }
    }
}
