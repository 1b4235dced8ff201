using System;
using System.IO;

namespace MM.CommandTypes {
}

namespace MM.Framework.Utils.Log {

    //************************************************************

    /// <summary>
    /// Common type of the loggers
    /// </summary>
    public interface LoggerBase {
        void Record(string source, string message);

        void Record(string source, Exception e);
    }

    //************************************************************

    /// <summary>
    /// Writes each entry as one line of a file and flushes it
    /// </summary>
    public sealed class Simple {
        private readonly StreamWriter _writer;

        /// <summary>
        /// Opens the file, begun anew unless append
        /// </summary>
        public Simple(string path, bool append) {
            _writer = new StreamWriter(path, append) { AutoFlush = true };
        }

        public void Write(string entry) {
            _writer.WriteLine(entry);
        }
    }
}

namespace MM.Framework.Utils.Resource {

    //************************************************************

    /// <summary>
    /// Folders of the application
    /// </summary>
    public static class AppPaths {
        /// <summary>
        /// The folder the application runs from
        /// </summary>
        public static string ApplicationFolder() {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
