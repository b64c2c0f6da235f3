using System;
using System.Diagnostics;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// Run log: a text file beside the input, named after it with the extension .log. Each line
    /// is written through at once.
    /// </summary>
    public class Log
    {
        private StreamWriter _sw;
        private string _filePath;

        public void Open(string folder, string fileName, string header)
        {
            Close(false);
            _filePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileName) + ".log");
            _sw = new StreamWriter(new FileStream(_filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            _sw.AutoFlush = true;
            WriteLine(header + " on " + DateTime.Now.ToString());
        }

        public bool IsOpen()
        {
            return _sw != null;
        }

        /// <summary>
        /// Writes a line when the log is open; does nothing otherwise.
        /// </summary>
        public void WriteLine(string text)
        {
            if (_sw != null)
                _sw.WriteLine(text);
        }

        public void Close(bool okDisplay)
        {
            if (_sw == null)
                return;
            _sw.Close();
            _sw = null;
            if (okDisplay)
                Display();
        }

        /// <summary>
        /// Opens the log written so far with the desktop's program for it, without waiting; where
        /// there is none, nothing happens.
        /// </summary>
        public void Display()
        {
            if (_filePath == null)
                return;
            try
            {
                Process.Start(new ProcessStartInfo(_filePath) { UseShellExecute = true });
            }
            catch
            {
                // No program is registered for the file.
            }
        }
    }
}
