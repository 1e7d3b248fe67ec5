/*
 * Sealed class whose factory method simply returns a new instance.
 */
namespace Dranefen.Update
{
    public sealed class ApplicationLocations
    {
        public static ApplicationLocations FromRunningApplication()
        {
            return new ApplicationLocations();
        }
    }
}
