using System.Collections.Generic;
using System.IO;

namespace Dranefen.General {
    /// <summary>
    /// Lists image files and hands lists of files between the programs of the suite
    /// </summary>
    public static class Files {
        /// <summary>
        /// Writes the paths into a new temporary file, one per line, and returns its path
        /// </summary>
        public static string SaveListToTemp(string[] files) {
            string listFile = Path.GetTempFileName();
            File.WriteAllLines(listFile, files);
            return listFile;
        }

        /// <summary>
        /// Reads the paths of a list written by SaveListToTemp; null when the list cannot be read
        /// </summary>
        public static string[] LoadListFromTemp(string listFile) {
            if (!File.Exists(listFile))
                return null;
            List<string> files = new List<string>();
            foreach (string line in File.ReadAllLines(listFile))
                if (line.Length > 0)
                    files.Add(line);
            return files.ToArray();
        }

        /// <summary>
        /// Lists the files of a folder that match any of the patterns, sorted by name
        /// </summary>
        public static List<string> ListFilesRaw(string path, string[] patterns, SearchOption searchOption) {
            List<string> files = new List<string>();
            foreach (string pattern in patterns)
                foreach (string file in Directory.GetFiles(path, pattern, searchOption))
                    if (!files.Contains(file))
                        files.Add(file);
            files.Sort();
            return files;
        }

        public static List<FilenameBuilder> ListFiles(string path, string[] patterns, SearchOption searchOption) {
            return ListFilesRaw(path, patterns, searchOption).ConvertAll<FilenameBuilder>(delegate(string file) { return new FilenameBuilder(file); });
        }
    }
}
