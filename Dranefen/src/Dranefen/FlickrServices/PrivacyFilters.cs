namespace Dranefen.FlickrServices
{
    /// <summary>
    /// Filtro de privacidad de las b&#250;squedas de fotograf&#237;as.
    /// </summary>
    public enum PrivacyFilters
    {
        None
    }
}
