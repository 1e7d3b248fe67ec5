using System;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Excepci&#243;n lanzada cuando Flickr responde con un error.
    /// </summary>
    public class FlickrException : Exception
    {
        public FlickrException(ResponseError error)
            : base(error.Message)
        {
        }
    }
}
