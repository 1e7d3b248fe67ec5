// Stand-in for the Flickr web service and its sign-in: what it keeps of a photo (<folder>/<id>.xml beside the file).
using System;

namespace FlickrService
{
    public class PhotoRecord
    {
        public string ID;
        public string Owner;
        public string Title;
        public string Description;
        public string FileName;
        public long Posted;
        public long LastUpdate;
        public DateTime Taken;
        public bool HasGeo;
    }
}
