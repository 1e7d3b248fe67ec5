/*
 * Carries an image path and a FileEventType through an event. Both are set once in the constructor
 * and are only exposed read-only.
 */
using System;

namespace Dranefen.General {
    /// <summary>
    /// Tells what happened to an image file
    /// </summary>
    public class FileEventArgs : EventArgs {
        private readonly string imagePath;
        private readonly FileEventType fileEventType;

        /// <summary>
        /// Neither argument is checked, so ImagePath may be null.
        /// </summary>
        public FileEventArgs(string imagePath, FileEventType fileEventType) {
            this.imagePath = imagePath;
            this.fileEventType = fileEventType;
        }

        public string ImagePath {
            get { return imagePath; }
        }

        public FileEventType FileEventType {
            get { return fileEventType; }
        }
    }
}
