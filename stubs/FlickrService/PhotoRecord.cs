// Stand-in for the Flickr web service and its sign-in: what it keeps of a photo (<folder>/<id>.xml beside the file).
namespace FlickrService
{
    public class PhotoRecord
    {
        public string ID;
        public string Owner;
        public string Title;
        public string FileName;
        public bool HasGeo;
    }
}
