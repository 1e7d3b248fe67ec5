namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Orden de las b&#250;squedas de fotograf&#237;as.
    /// </summary>
    public enum SortingOrder
    {
        None
    }
}
