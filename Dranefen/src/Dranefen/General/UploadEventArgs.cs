namespace Dranefen.General {
    /// <summary>
    /// Names a local copy of a Flickr photo, the photo's ID and its title, so that an edit can replace it
    /// </summary>
    public class UploadEventArgs : BitmapEventArgs {
        private readonly string flickrPhotoID;
        private readonly string title;

        public UploadEventArgs(string sourcePath, string flickrPhotoID, string title)
            : base(sourcePath) {
            this.flickrPhotoID = flickrPhotoID;
            this.title = title;
        }

        public string FlickrPhotoID {
            get { return flickrPhotoID; }
        }

        public string Title {
            get { return title; }
        }
    }
}
