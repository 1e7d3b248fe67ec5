// Stand-in for the Flickr web service and its sign-in: an account of the stand-in.
namespace FlickrService
{
    internal class UserRecord
    {
        public string Token;
        public string NSID;
        public string UserName;

        /// <summary>
        /// An account is Pro when its user name contains "pro" (any case).
        /// </summary>
        public bool IsPro
        {
            get { return this.UserName.ToLowerInvariant().Contains("pro"); }
        }
    }
}
