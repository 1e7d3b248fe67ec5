namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Contexto de una fotograf&#237;a: la anterior y la siguiente en un conjunto.
    /// </summary>
    public class ContextPhotos
    {
        private ContextPhoto prevPhoto;
        private ContextPhoto nextPhoto;

        public ContextPhotos(ContextPhoto prevPhoto, ContextPhoto nextPhoto)
        {
            this.prevPhoto = prevPhoto;
            this.nextPhoto = nextPhoto;
        }

        public ContextPhoto PrevPhoto
        {
            get { return this.prevPhoto; }
        }

        public ContextPhoto NextPhoto
        {
            get { return this.nextPhoto; }
        }
    }
}
