namespace Dranefen.General {
    /// <summary>
    /// Names a local copy of a Flickr photo and the photo's ID, so that an edit can replace it
    /// </summary>
    public class UploadEventArgs : BitmapEventArgs {
        private readonly string flickrPhotoID;

        public UploadEventArgs(string sourcePath, string flickrPhotoID)
            : base(sourcePath) {
            this.flickrPhotoID = flickrPhotoID;
        }

        public string FlickrPhotoID {
            get { return flickrPhotoID; }
        }
    }
}
