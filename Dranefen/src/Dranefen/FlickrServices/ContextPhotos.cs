namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Contexto de una fotograf&#237;a: la anterior y la siguiente en un conjunto.
    /// </summary>
    public class ContextPhotos
    {
        public ContextPhotos(ContextPhoto prevPhoto, ContextPhoto nextPhoto)
        {
        }
    }
}
