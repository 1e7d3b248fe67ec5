using System.Drawing;
using System.Resources;

namespace Dranefen.Visions.Properties
{
    /// <summary>
    /// The main program's resources. The splash and logo images are blank placeholders; the string
    /// read under a hidden name is stored under that name, empty.
    /// </summary>
    internal class Resources
    {
        private static readonly ResourceManager s_ResourceManager =
            new ResourceManager("Dranefen.Visions.Properties.Resources", typeof(Resources).Assembly);

        internal static string EmptyString
        {
            get { return s_ResourceManager.GetString("EmptyString"); }
        }

        internal static string String_xEqE50sXxOJ0Io9t2LjUlQSeqC0QhYO2
        {
            get { return s_ResourceManager.GetString("String_xEqE50sXxOJ0Io9t2LjUlQSeqC0QhYO2"); }
        }

        internal static Bitmap GetSplashImage()
        {
            return (Bitmap)s_ResourceManager.GetObject("Splash");
        }

        internal static Bitmap GetLogoImage()
        {
            return (Bitmap)s_ResourceManager.GetObject("Logo");
        }
    }
}
