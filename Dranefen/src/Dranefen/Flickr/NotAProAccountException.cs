#region Using Directives
using System;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines an exception that arises when a non-Pro account attempts to use a Flickr Pro service.
    /// </summary>
    public class NotAProAccountException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotAProAccountException"/> class.
        /// </summary>
        public NotAProAccountException()
            : base(Strings.OnlyFlickrProCanReplacePhotos)
        {
        }
    }
}
