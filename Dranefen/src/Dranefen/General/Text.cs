using System.Globalization;

namespace Dranefen.General {
    /// <summary>
    /// Provides text helpers
    /// </summary>
    public static class Text {
        /// <summary>
        /// Returns the text with the first letter of each word in upper case and the others in lower case
        /// </summary>
        public static string ProperCase(string text) {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }
    }
}
