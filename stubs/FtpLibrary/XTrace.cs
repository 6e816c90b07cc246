// Stand-in for the outside FTP library's trace output, with only the members the samples call.
using System.Collections.Generic;
using System.Diagnostics;

namespace ComponentPro.Diagnostics
{
    /// <summary>
    /// Where the FTP session's commands and replies are written.
    /// </summary>
    public static class XTrace
    {
        private static readonly List<TraceListener> _listeners = new List<TraceListener>();

        /// <summary>
        /// The listeners that receive each line.
        /// </summary>
        public static List<TraceListener> Listeners
        {
            get { return _listeners; }
        }

        /// <summary>
        /// Writes a line to every listener and flushes it, so the log is complete at any exit.
        /// </summary>
        internal static void WriteLine(string message)
        {
            foreach (TraceListener listener in _listeners)
            {
                listener.WriteLine(message);
                listener.Flush();
            }
        }
    }

    /// <summary>
    /// Writes trace lines to a file.
    /// </summary>
    public class UltimateTextWriterTraceListener : TextWriterTraceListener
    {
        /// <summary>
        /// Opens the listener on the given file.
        /// </summary>
        public UltimateTextWriterTraceListener(string fileName) : base(fileName)
        {
        }
    }
}
