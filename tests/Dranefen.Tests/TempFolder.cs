using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Dranefen.Tests
{
    /// <summary>A folder under the system's temporary folder, deleted on dispose, with helpers that make images in it.</summary>
    public sealed class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dranefen-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        /// <summary>Writes a bitmap of the given size and colour, with a red top-left corner, and returns its path.</summary>
        public string Image(string name, int width, int height, Color color, ImageFormat format = null)
        {
            string path = File(name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                    g.FillRectangle(Brushes.Red, 0, 0, Math.Max(1, width / 8), Math.Max(1, height / 8));
                }
                bitmap.Save(path, format ?? ImageFormat.Jpeg);
            }
            return path;
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
