using System;
using System.Windows.Forms;
using MM.Framework.Utils.Log;
using MM.CommandTypes;
using MM.Framework.Utils.Resource;
using System.ServiceModel;

//************************************************************

/// <summary>
/// Outputs to Console
/// </summary>
public sealed class ConsoleLogger : LoggerBase {

    /// <summary>
    /// Constructor
    /// </summary>
    public ConsoleLogger()
    {}

    /// <summary>
    /// Log with standard logging level
    /// </summary>
    /// <param name="source">source that logs</param>
    /// <param name="message">message to log</param>
    public void Record(string source, string message) {
        // Null source or message is replaced by a fixed substitute rather than printed empty, so
        // every entry keeps the same prefix layout of timestamp, source and message.
        Console.WriteLine(StringDecoder.ce(-443097092) + DateTime.Now.ToString(StringDecoder.ce(-443097100)) + StringDecoder.ce(-443097140)
            + (source ?? StringDecoder.ce(-443097125)) + StringDecoder.ce(-443097173) + (message ?? StringDecoder.ce(-443097182)));
    }

    /// <summary>
    /// Log with exception logging level
    /// </summary>
    /// <param name="source">source that logs</param>
    /// <param name="e">exception to log</param>
    public void Record(string source, Exception e) {
        // A null exception writes nothing at all, unlike a null message, which still produces an
        // entry.
        if (e == null) {
            return;
        }

        // The exception is concatenated whole, so its full ToString text, including any stack
        // trace, goes on one WriteLine call.
        Console.WriteLine(StringDecoder.ce(-443097092) + DateTime.Now.ToString(StringDecoder.ce(-443097100)) + StringDecoder.ce(-443097140)
            + (source ?? StringDecoder.ce(-443097125)) + StringDecoder.ce(-443097173) + e);
    }
}

//************************************************************

internal sealed class LoggerSupport {
    /// <summary>
    /// Constructor
    /// </summary>
    public LoggerSupport()
    {}
}

//************************************************************

/// <summary>
/// Outputs to a log file.
/// </summary>
public sealed class FileLogger : LoggerBase {
    /// <summary>
    /// The file is opened once per process, shared by every FileLogger instance, and the append
    /// flag is false.
    /// </summary>
    private static readonly Simple _log = new Simple(
        System.IO.Path.Combine(AppPaths.ApplicationFolder(), StringDecoder.ce(-443097160)), /*append*/false);
    private static readonly object _logLock = new Object();

    /// <summary>
    /// Constructor
    /// </summary>
    public FileLogger()
    {}

    public void Record(string source, string message)
    {
        // All instances write through the one static file, so the shared lock keeps entries from
        // interleaving.
        lock (_logLock) {
            // Unlike ConsoleLogger, null source or message is not substituted here; string
            // concatenation treats null as empty.
            _log.Write(StringDecoder.ce(-443097092) + DateTime.Now.ToString(StringDecoder.ce(-443097100))
                + StringDecoder.ce(-443097140) + source + StringDecoder.ce(-443097173) + message);
        }
    }

    /// <summary>
    /// Log with exception logging level
    /// </summary>
    /// <param name="source">source that logs</param>
    /// <param name="e">exception to log</param>
    public void Record(string source, Exception e) {
        if (e == null) {
            return;
        }
        // Exceptions reuse the message path so they take the same lock and entry format.
        Record(source, e.ToString());
    }
}

//************************************************************

/// <summary>
/// Outputs to nowhere.
/// </summary>
public sealed class NullLogger : LoggerBase {

    /// <summary>
    /// Constructor
    /// </summary>
    public NullLogger()
    {}

    /// <summary>
    /// Deliberately discards every entry.
    /// </summary>
    public void Record(string source, string message) {
    }

    public void Record(string source, Exception e) {
    }
}
