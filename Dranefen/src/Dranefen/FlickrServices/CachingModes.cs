namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Modo de cach&#233; de una petici&#243;n: None no la usa; Custom la guarda bajo la clave de su entidad.
    /// </summary>
    internal enum CachingModes
    {
        None,
        Custom
    }
}
