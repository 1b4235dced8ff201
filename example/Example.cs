using System;
using MM.Framework.Utils.Log;

//************************************************************

/// <summary>
/// Records the source and message given as arguments through each logger
/// </summary>
public static class Example {
    public static void Main(string[] args) {
        string source = args.Length > 0 ? args[0] : null;
        string message = args.Length > 1 ? args[1] : null;
        foreach (LoggerBase logger in new LoggerBase[] { new ConsoleLogger(), new FileLogger(), new NullLogger() }) {
            logger.Record(source, message);
            logger.Record(source, new Exception(message));
        }
    }
}
