/*
 * Holds CacheItem objects in a CollectionBase list that can be read and written by position or by
 * Url. An item is stored only after it serializes itself into the folder given to the constructor.
 * Add and remove match items by object equality through List.Contains, while Url lookups scan the
 * list and compare Url strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dranefen.FlickrServices;

namespace Caching
{
    internal class CacheItemList : CollectionBase
    {
        private string _targetFolder;

        /// <summary>
        /// The folder is kept only so that each TryAddItem call can pass it to CacheItem.Serialize.
        /// </summary>
        public CacheItemList(string targetFolder)
        {
            _targetFolder = targetFolder;
        }

        public bool ContainsUrl(string url)
        {
            int index;
            bool contains;
            // Any exception thrown while scanning is reported as not contained, so this method
            // never throws.
            try
            {
                index = this.IndexOfUrl(url);
                contains = index >= 0;
            }
            catch
            {
                contains = false;
            }
            return contains;
        }

        /// <summary>
        /// With overwrite false, a duplicate returns false before serializing. With overwrite true,
        /// the old entry is removed first, so a failed Serialize leaves neither copy in the list.
        /// </summary>
        public bool TryAddItem(CacheItem item, bool overwrite)
        {
            bool contains = this.List.Contains(item);
            if (overwrite && contains)
            {
                this.RemoveItem(item);
            }
            if (!overwrite && contains)
            {
                return false;
            }
            if (item.Serialize(this._targetFolder))
            {
                this.List.Add(item);
                return true;
            }
            return false;
        }

        public bool RemoveItem(CacheItem item)
        {
            if (!this.List.Contains(item))
            {
                return false;
            }
            this.List.Remove(item);
            return true;
        }

        /// <summary>
        /// An index outside 0 to Count-1 makes CollectionBase throw ArgumentOutOfRangeException.
        /// </summary>
        public CacheItem GetItemAt(int index)
        {
            return (CacheItem)this.List[index];
        }
        
        /// <summary>
        /// Unlike TryAddItem, this replaces the entry without calling Serialize.
        /// </summary>
        public void SetItemAt(int index, CacheItem value)
        {
            this.List[index] = value;
        }
        
        /// <summary>
        /// An unknown url gives index -1, and the list indexer then throws
        /// ArgumentOutOfRangeException. The same holds for SetItemByUrl.
        /// </summary>
        public CacheItem GetItemByUrl(string url)
        {
            return (CacheItem)this.List[this.IndexOfUrl(url)];
        }
        
        public void SetItemByUrl(string url, CacheItem value)
        {
            this.List[this.IndexOfUrl(url)] = value;
        }
        
        /// <summary>
        /// Returns the first position whose Url equals url under ordinal, case-sensitive string
        /// equality, or -1 when none does.
        /// </summary>
        private int IndexOfUrl(string url)
        {
            CacheItem item = null;
            for (int i = 0; i < this.List.Count; i++)
            {
                item = (CacheItem)this.List[i];
                if (item.Url == url)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
