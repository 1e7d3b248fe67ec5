using System;

namespace Dranefen.General {
    /// <summary>
    /// Names the image file a panel asks the host to act on (e.g. to edit it)
    /// </summary>
    public class BitmapEventArgs : EventArgs {
        private readonly string sourcePath;

        public BitmapEventArgs(string sourcePath) {
            this.sourcePath = sourcePath;
        }

        public string SourcePath {
            get { return sourcePath; }
        }
    }
}
