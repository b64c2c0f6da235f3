using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Choices of a path combo box: a folder followed by each of its parent folders.
    /// </summary>
    public class FilePathList
    {
        private string[] _paths = new string[0];
        /// <summary>
        /// Width in pixels of the longest entry of the last list.
        /// </summary>
        public int maxWidth;

        /// <summary>
        /// Returns the folder followed by each of its parent folders, or an empty array when the
        /// folder does not exist.
        /// </summary>
        public string[] updatePathList(string folder)
        {
            List<string> paths = new List<string>();
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                for (DirectoryInfo di = new DirectoryInfo(folder); di != null; di = di.Parent)
                    paths.Add(di.FullName);
            _paths = paths.ToArray();
            maxWidth = 0;
            foreach (string path in _paths)
                maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(path, Control.DefaultFont).Width);
            return _paths;
        }

        /// <summary>
        /// Index of the path in the last list, -1 when absent.
        /// </summary>
        public int GetIndex(string path)
        {
            return Array.IndexOf(_paths, path);
        }
    }
}
