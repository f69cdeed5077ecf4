// Stand-in for the logging part of the print library (iPrint.Common.Logging), which can't be had
// here: it appends timestamped lines to a log file under the user's local application data folder.
using System;
using System.IO;

namespace iPrint.Common.Logging
{
    public static class Logger
    {
        private static readonly object _lock = new object();
        private static string _logFile;

        public static void StartLogger(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
            Directory.CreateDirectory(folder);
            _logFile = Path.Combine(folder, name + ".log");
        }

        public static void Debug(string format, params object[] args)
        {
            Write("DEBUG", string.Format(format, args));
        }

        public static void Info(string format, params object[] args)
        {
            Write("INFO", string.Format(format, args));
        }

        public static void Error(string format, params object[] args)
        {
            Write("ERROR", string.Format(format, args));
        }

        public static void Error(Exception exception, string format, params object[] args)
        {
            Write("ERROR", string.Format(format, args) + " " + exception);
        }

        private static void Write(string level, string message)
        {
            if (_logFile == null)
            {
                return;
            }
            lock (_lock)
            {
                File.AppendAllText(_logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, level, message, Environment.NewLine));
            }
        }
    }
}
