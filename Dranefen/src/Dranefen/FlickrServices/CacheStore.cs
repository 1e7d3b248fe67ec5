/*
 * Caches Flickr responses in a folder, keyed by entity type and ID. Two tables hold, for each key,
 * the cached item and the date of its call; they are filled and emptied together. The constructor
 * creates the folder and reloads the index file, keeping only entries whose cached file still
 * exists and that the item list accepts. StoreItem and Remove change the tables and the item list,
 * and Save rewrites the index from the tables, so changes persist only after Save.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Caching;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Cach&#233; de respuestas de Flickr en una carpeta, por tipo de entidad e ID. El &#237;ndice
    /// (clave, fecha de la llamada y petici&#243;n de cada entidad) se guarda con <see cref="Save"/>.
    /// </summary>
    internal class CacheStore
    {
        private const string IndexFileName = "cache.index";

        private string targetFolder;
        /// <summary>
        /// An entry reaches entities and calls only after TryAddItem on this list returns true.
        /// </summary>
        private CacheItemList items;
        private Hashtable entities = new Hashtable();
        private Hashtable calls = new Hashtable();

        public CacheStore(string targetFolder)
        {
            Directory.CreateDirectory(targetFolder);
            this.targetFolder = targetFolder;
            this.items = new CacheItemList(targetFolder);

            string indexFile = Path.Combine(targetFolder, IndexFileName);
            if (File.Exists(indexFile))
            {
                // Each line must hold the key, the call date in ticks and the URL, separated by
                // tabs; a shorter line or a non-numeric date throws.
                foreach (string line in File.ReadAllLines(indexFile))
                {
                    // clave, fecha de la llamada (ticks) y consulta, separadas por tabuladores
                    string[] parts = line.Split('\t');
                    // A line whose cached file is missing is dropped, and the next Save leaves it
                    // out of the index.
                    CacheItem item = CacheItem.Deserialize(targetFolder, parts[2]);
                    if (item != null && this.items.TryAddItem(item, false))
                    {
                        this.entities[parts[0]] = item;
                        // The stored ticks restore the original call date rather than the load
                        // time.
                        this.calls[parts[0]] = new CallDetails(new DateTime(long.Parse(parts[1])));
                    }
                }
            }
        }

        public string BuildEntityKey(EntityTypes entityType, string entityId)
        {
            // The enum member's name, an underscore and the ID; ID 42 gives the member name
            // followed by _42.
            return entityType.ToString() + "_" + entityId;
        }

        public CacheItem GetItem(string key)
        {
            // Null when the key is not cached.
            return (CacheItem)this.entities[key];
        }

        public CallDetails GetCallDetails(EntityTypes entityType, string entityId)
        {
            return (CallDetails)this.calls[this.BuildEntityKey(entityType, entityId)];
        }

        public void RemoveEntity(EntityTypes entityType, string entityId)
        {
            this.Remove(this.BuildEntityKey(entityType, entityId));
        }

        /// <summary>
        /// An existing key is kept when overwrite is false. With overwrite it is removed, file
        /// included, before TryAddItem runs, so a false return then leaves the key absent.
        /// </summary>
        public bool StoreItem(CacheItem item, bool overwrite, string key)
        {
            if (this.entities.ContainsKey(key))
            {
                if (!overwrite)
                {
                    return false;
                }
                this.Remove(key);
            }
            if (!this.items.TryAddItem(item, overwrite))
            {
                return false;
            }
            this.entities[key] = item;
            this.calls[key] = new CallDetails(DateTime.Now);
            return true;
        }

        /// <summary>
        /// Writes only the index file, one line per cached key, in the format the constructor
        /// reads.
        /// </summary>
        public void Save()
        {
            StringBuilder index = new StringBuilder();
            foreach (DictionaryEntry entry in this.entities)
            {
                CallDetails details = (CallDetails)this.calls[entry.Key];
                // Every key in entities also has an entry in calls, since both tables are filled
                // and emptied together.
                index.Append(entry.Key).Append('\t').Append(details.DateCalled.Ticks).Append('\t').Append(((CacheItem)entry.Value).Url).Append("\n");
            }
            File.WriteAllText(Path.Combine(this.targetFolder, IndexFileName), index.ToString());
        }

        /// <summary>
        /// An unknown key is harmless: the item is null, and removing a missing key from a
        /// Hashtable does nothing.
        /// </summary>
        private void Remove(string key)
        {
            CacheItem item = (CacheItem)this.entities[key];
            if (item != null)
            {
                this.items.RemoveItem(item);
                item.Delete(this.targetFolder);
            }
            this.entities.Remove(key);
            this.calls.Remove(key);
        }
    }
}
