using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Recently used folders, the latest first.
    /// </summary>
    public class FilePathList
    {
        List<string> _paths = new List<string>();

        public int maxWidth;            // Pixel width of the longest path

        /// <summary>
        /// Puts path first, once (case ignored); a null or empty path adds nothing.
        /// </summary>
        public string[] updatePathList(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                int k = GetIndex(path);
                if (k >= 0)
                    _paths.RemoveAt(k);
                _paths.Insert(0, path);
                maxWidth = 0;
                foreach (string s in _paths)
                    maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(s, Control.DefaultFont).Width);
            }
            return _paths.ToArray();
        }

        public int GetIndex(string path)
        {
            return _paths.FindIndex(s => s.Equals(path, StringComparison.OrdinalIgnoreCase));
        }
    }
}
