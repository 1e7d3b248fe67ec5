namespace Dranefen.General {
    /// <summary>
    /// A file name that converts to its full path
    /// </summary>
    public class FilenameBuilder {
        private readonly string fullName;

        public FilenameBuilder(string fullName) {
            this.fullName = fullName;
        }

        public static explicit operator string(FilenameBuilder filename) {
            return filename.fullName;
        }
    }
}
