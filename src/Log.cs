using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// Log file of a run. Lines written while no log is open are not kept.
    /// </summary>
    public class Log
    {
        StreamWriter _writer;
        string _filePath;

        /// <summary>
        /// Creates folder\fileName with the extension .log and writes the header line.
        /// </summary>
        public void Open(string folder, string fileName, string header)
        {
            Close(false);
            _filePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + ".log");
            _writer = new StreamWriter(_filePath, false);
            _writer.WriteLine(header);
        }

        public void WriteLine(string text)
        {
            if (_writer != null)
                _writer.WriteLine(text);
        }

        /// <summary>
        /// Closes the log if it is open and, with show, shows its text.
        /// </summary>
        public void Close(bool show)
        {
            if (_writer == null)
                return;
            _writer.Close();
            _writer = null;
            if (show)
                MessageBox.Show(File.ReadAllText(_filePath), Path.GetFileName(_filePath));
        }
    }
}
