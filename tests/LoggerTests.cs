/*
 * Tests the loggers by what they write: ConsoleLogger and NullLogger through a StringWriter
 * swapped in for Console.Out, FileLogger by reading its log file back from the application folder.
 * FileLoggerTests seeds that file in its static constructor so that stale content can be detected.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MM.Framework.Utils.Resource;
using Xunit;

//************************************************************

/// <summary>
/// ConsoleLogger and NullLogger, in one class since both swap Console.Out
/// </summary>
public sealed class ConsoleLoggerTests {
    /// <summary>
    /// Runs the action with Console.Out redirected, then restores the previous writer so later
    /// tests print normally.
    /// </summary>
    private static string Capture(Action log) {
        TextWriter old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        log();
        Console.SetOut(old);
        return output.ToString();
    }

    [Fact]
    public void WritesSourceAndMessageAsOneLine() {
        string text = Capture(() => new ConsoleLogger().Record("app", "hello world"));
        // The whole output must be a single line holding "app" before "hello world" and ending in
        // \n or \r\n, so "[app] hello world\r\n" passes.
        Assert.Matches("^[^\n]*app[^\n]*hello world\r?\n$", text);
    }

    [Fact]
    public void NullSourceOrMessageGivesTheSubstitute() {
        string text = Capture(() => new ConsoleLogger().Record(null, (string)null));
        Assert.Contains(StringDecoder.ce(-443097125), text);
        Assert.Contains(StringDecoder.ce(-443097182), text);
    }

    [Fact]
    public void ExceptionEntryCarriesItsTextAndNullWritesNothing() {
        var e = new InvalidOperationException("boom");
        Assert.Contains(e.ToString(), Capture(() => new ConsoleLogger().Record("app", e)));
        // A null exception must produce no output at all, not even an empty line.
        Assert.Empty(Capture(() => new ConsoleLogger().Record("app", (Exception)null)));
    }

    [Fact]
    public void NullLoggerWritesNothing() {
        Assert.Empty(Capture(() => {
            new NullLogger().Record("app", "hello world");
            new NullLogger().Record("app", new Exception("boom"));
        }));
    }
}

//************************************************************

/// <summary>
/// FileLogger, through the one log file of the process
/// </summary>
public sealed class FileLoggerTests {
    /// <summary>
    /// The file name comes from StringDecoder.ce and is combined with the application folder.
    /// </summary>
    private static readonly string LogPath = Path.Combine(AppPaths.ApplicationFolder(), StringDecoder.ce(-443097160));

    /// <summary>
    /// Leaves an entry of an earlier run before any FileLogger opens the file
    /// </summary>
    static FileLoggerTests() {
        // The static constructor runs before this class's first test, so the line is already there
        // when a FileLogger first writes.
        File.WriteAllText(LogPath, "earlier run\n");
    }

    [Fact]
    public void InstancesShareOneFileBegunAnew() {
        new FileLogger().Record("first", "one");
        new FileLogger().Record("second", new Exception("two"));
        string[] lines = File.ReadAllLines(LogPath);
        Assert.DoesNotContain("earlier run", lines);
        Assert.Single(lines, l => l.Contains("first") && l.EndsWith("one"));
        Assert.Single(lines, l => l.Contains("second") && l.EndsWith("two"));
    }

    [Fact]
    public void EntriesFromSeveralThreadsStayWholeLines() {
        // Eight threads start together at the barrier; thread t records i = t, t+8, … below 400,
        // so each index 0 to 399 is written exactly once. The 1000-character padding makes
        // interleaved writes show up as broken lines.
        string padding = new string('.', 1000);
        var start = new Barrier(8);
        Thread[] threads = Enumerable.Range(0, 8).Select(t => new Thread(() => {
            start.SignalAndWait();
            for (int i = t; i < 400; i += 8) {
                new FileLogger().Record("thread", i + padding);
            }
        })).ToArray();
        Array.ForEach(threads, t => t.Start());
        Array.ForEach(threads, t => t.Join());
        string[] lines = File.ReadAllLines(LogPath);
        Assert.Equal(400, lines.Count(l => l.Contains("thread")));
        for (int i = 0; i < 400; i++) {
            // Each entry must end with the source, the separator from StringDecoder.ce, its index
            // and the padding, and appear exactly once.
            Assert.Single(lines, l => l.EndsWith("thread" + StringDecoder.ce(-443097173) + i + padding));
        }
    }

    [Fact]
    public void NullExceptionAddsNothing() {
        new FileLogger().Record("app", "before");
        // Counting lines before and after shows whether the null exception added a line.
        int count = File.ReadAllLines(LogPath).Length;
        new FileLogger().Record("app", (Exception)null);
        Assert.Equal(count, File.ReadAllLines(LogPath).Length);
    }
}
