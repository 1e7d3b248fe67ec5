namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Tipo de entidad bajo el que se guarda una respuesta en la cach&#233;.
    /// </summary>
    internal enum EntityTypes
    {
        PhotoFullDetails,
        PhotoTags,
        PhotoComments,
        PhotoExif,
        PhotoPerms,
        PhotoContexts,
        PhotoContent,
        PhotoFavorites,
        PhotoLocation,
        PhotoSizes,
        PhotosUntagged,
        PhotosNotInSet,
        PhotoRecent,
        PhotosWithGeoData
    }
}
