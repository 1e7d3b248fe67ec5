namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the texts shown by the Flickr classes.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Gets the text shown for a token that belongs to no signed in user.
        /// </summary>
        public static string NotConnected
        {
            get { return "Not connected"; }
        }

        /// <summary>
        /// Gets the text shown when a non-Pro account attempts to replace a photo.
        /// </summary>
        public static string OnlyFlickrProCanReplacePhotos
        {
            get { return "Only Flickr Pro accounts can replace photos."; }
        }
    }
}
