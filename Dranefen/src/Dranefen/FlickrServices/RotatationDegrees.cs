namespace Dranefen.FlickrServices
{
    /// <summary>
    /// &#193;ngulo de rotaci&#243;n de una fotograf&#237;a.
    /// </summary>
    public enum RotatationDegrees
    {
    }
}
