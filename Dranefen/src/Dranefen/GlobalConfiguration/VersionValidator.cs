namespace Dranefen.GlobalConfiguration {
    /// <summary>
    /// Validates the global configuration before a program of the suite starts
    /// </summary>
    public static class VersionValidator {
        /// <summary>
        /// Returns whether the global configuration loads
        /// </summary>
        public static bool Validate() {
            return Dranefen.General.MainApplication.Configuration.LoadConfiguration();
        }
    }
}
