using System;

namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Excepci&#243;n lanzada cuando Flickr responde con un error.
    /// </summary>
    public class FlickrException : Exception
    {
        private ResponseError error;

        public FlickrException(ResponseError error)
            : base(error.Message)
        {
            this.error = error;
        }

        /// <summary>
        /// Error devuelto por Flickr (c&#243;digo y mensaje).
        /// </summary>
        public ResponseError Error
        {
            get { return this.error; }
        }
    }
}
