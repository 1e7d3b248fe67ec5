// Stand-in for the Flickr web service and its sign-in: the uploaded photos, each stored in <folder> as <id><extension>
// with its record <id>.xml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace FlickrService
{
    internal class PhotoStore
    {
        private string folder;
        private XmlSerializer serializer = new XmlSerializer(typeof(PhotoRecord));
        private SortedDictionary<long, PhotoRecord> photos = new SortedDictionary<long, PhotoRecord>();

        public PhotoStore(string folder)
        {
            this.folder = folder;
            foreach (string file in Directory.GetFiles(folder, "*.xml"))
            {
                using (Stream stream = File.OpenRead(file))
                {
                    PhotoRecord record = (PhotoRecord)this.serializer.Deserialize(stream);
                    this.photos[long.Parse(record.ID)] = record;
                }
            }
        }

        public PhotoRecord Find(string id)
        {
            long number;
            PhotoRecord record;
            if (long.TryParse(id, out number) && this.photos.TryGetValue(number, out record))
            {
                return record;
            }
            return null;
        }

        public IEnumerable<PhotoRecord> All
        {
            get { return this.photos.Values; }
        }

        public string FilePath(string fileName)
        {
            return Path.Combine(this.folder, Path.GetFileName(fileName));
        }

        /// <summary>
        /// Stores a new photo of the owner and returns its record, or null when the data is not an image.
        /// </summary>
        public PhotoRecord Add(string owner, string title, string fileName, byte[] data)
        {
            long number = 1;
            foreach (long key in this.photos.Keys)
            {
                number = key + 1;
            }
            PhotoRecord record = new PhotoRecord();
            record.ID = number.ToString(CultureInfo.InvariantCulture);
            record.Owner = owner;
            record.Title = title ?? "";
            if (!this.Save(record, fileName, data))
            {
                return null;
            }
            this.photos[number] = record;
            return record;
        }

        /// <summary>
        /// Replaces the file of a photo; false when the data is not an image.
        /// </summary>
        public bool Replace(PhotoRecord record, string fileName, byte[] data)
        {
            string oldFile = record.FileName;
            if (!this.Save(record, fileName, data))
            {
                return false;
            }
            if (oldFile != record.FileName)
            {
                File.Delete(this.FilePath(oldFile));
            }
            return true;
        }

        private bool Save(PhotoRecord record, string fileName, byte[] data)
        {
            bool hasGeo = false;
            // read from a file: libgdiplus gives the EXIF tags of a file, not of a stream
            string upload = Path.Combine(this.folder, record.ID + ".upload");
            File.WriteAllBytes(upload, data);
            try
            {
                using (Image image = Image.FromFile(upload))
                {
                    // GPS latitude (0x0002) and longitude (0x0004) tags
                    int[] ids = image.PropertyIdList;
                    hasGeo = Array.IndexOf(ids, 0x0002) >= 0 && Array.IndexOf(ids, 0x0004) >= 0;
                }
            }
            catch (Exception)
            {
                File.Delete(upload);
                return false;
            }
            string extension = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            if (extension == "")
            {
                extension = ".jpg";
            }
            record.FileName = record.ID + extension;
            record.HasGeo = hasGeo;
            File.Delete(this.FilePath(record.FileName));
            File.Move(upload, this.FilePath(record.FileName));
            using (Stream stream = File.Create(Path.Combine(this.folder, record.ID + ".xml")))
            {
                this.serializer.Serialize(stream, record);
            }
            return true;
        }
    }
}
