/*
 * Runs the built ApiServer and AndroidHost programs under dotnet as child processes and talks to
 * them over their standard streams. A background thread queues each stdout line. ApiServer reads
 * its address and SMS lines from that queue, while Phone writes one command per line and collects
 * the screen between the host's marker lines. The phone's stderr feeds its log, which WaitLog
 * polls. Tests in the assembly run one after another.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text.Json.Nodes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MibeNor.Tests;

// Starts the built stand-ins as separate processes: the API server and the phone running the app.
static class Built
{
    static readonly string Root = FindRoot();
    static readonly string Configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
    public static string Seed => Path.Combine(Root, "stubs", "ApiServer", "seed.json");

    static string FindRoot()
    {
        // Climbs until a folder holds MibeNor.sln; with none up the tree, the walk reaches a null
        // parent and throws.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "MibeNor.sln"))) dir = dir.Parent!;
        return dir.FullName;
    }

    public static Process Start(string project, string arguments, Dictionary<string, string> environment = null, Action<string> log = null)
    {
        var dll = Path.Combine(Root, "stubs", project, "bin", Configuration, "net10.0", project + ".dll");
        var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {arguments}")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            WorkingDirectory = Path.GetDirectoryName(dll)!,
        };
        foreach (var (key, value) in environment ?? new()) info.Environment[key] = value;
        var process = Process.Start(info)!;
        // Reading stderr asynchronously keeps the child from blocking on a full pipe; with no
        // callback, the lines are dropped.
        process.ErrorDataReceived += (_, e) => { if (e.Data != null) log?.Invoke(e.Data); };
        process.BeginErrorReadLine();
        return process;
    }

    public static BlockingCollection<string> ReadLines(Process process)
    {
        var lines = new BlockingCollection<string>();
        // The thread blocks on ReadLine and marks the queue complete at end of stream, so a later
        // TryTake returns false at once instead of waiting out its timeout.
        new Thread(() =>
        {
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        return lines;
    }
}

public sealed class ApiServer : IDisposable
{
    readonly Process process;
    readonly BlockingCollection<string> lines;
    public string Url { get; }

    /// <summary>Serves seed.json, changed first by <paramref name="seed"/> when one is given.</summary>
    public ApiServer(Action<JsonObject> seed = null)
    {
        var arguments = "0";
        if (seed != null)
        {
            var data = JsonNode.Parse(File.ReadAllText(Built.Seed))!.AsObject();
            seed(data);
            // The changed seed goes to a temp file passed with --data; with no seed function, only
            // the first argument is sent.
            var file = Path.GetTempFileName();
            File.WriteAllText(file, data.ToJsonString());
            arguments += $" --data \"{file}\"";
        }
        process = Built.Start("ApiServer", arguments);
        lines = Built.ReadLines(process);
        Assert.True(lines.TryTake(out var first, TimeSpan.FromSeconds(30)), "the API server did not start");
        // Expects the first line to start with "listening on " and keeps the rest of it as Url.
        Url = first.Substring("listening on ".Length);
    }

    /// <summary>The code of the next SMS the server would have sent to this phone.</summary>
    public string SmsCode(string phone)
    {
        // Consumes and discards server lines until an SMS line for this phone arrives, allowing 20
        // seconds per line. The code is the piece after ": ", e.g. "SMS to 99123456: 48213" gives
        // 48213.
        while (lines.TryTake(out var line, TimeSpan.FromSeconds(20)))
            if (line.StartsWith($"SMS to {phone}: ")) return line.Split(": ")[1];
        throw new Xunit.Sdk.XunitException("no SMS was sent to " + phone);
    }

    public void Dispose()
    {
        // Waiting after the kill means the server has exited before Dispose returns.
        process.Kill();
        process.WaitForExit();
    }
}

/// <summary>The phone running the app, driven as a user would through the host's commands.</summary>
public sealed class Phone : IDisposable
{
    readonly Process process;
    readonly BlockingCollection<string> lines;
    readonly ConcurrentQueue<string> log = new();
    public string DataFolder { get; }
    /// <summary>What the app and the stand-ins wrote to the phone's log.</summary>
    public string Log => string.Join("\n", log);
    public string Screen { get; private set; }

    public Phone(ApiServer api, string dataFolder = null, string arguments = "")
    {
        // Passing an earlier phone's DataFolder lets a relaunch see what that phone stored.
        DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("mibenor").FullName;
        process = Built.Start("AndroidHost", arguments, new()
        {
            ["API_BASE_URL"] = api?.Url ?? "http://127.0.0.1:9/",
            ["XDG_DATA_HOME"] = DataFolder,
        }, log.Enqueue);
        lines = Built.ReadLines(process);
        // Waits for the first full screen, so callers start from a shown page.
        Screen = ReadScreen();
    }

    string ReadScreen()
    {
        var screen = new List<string>();
        while (lines.TryTake(out var line, TimeSpan.FromSeconds(60)))
        {
            // A screen is the lines between the SCREEN and END markers, and a new SCREEN marker
            // drops what was gathered. APP CLOSED returns alone, and CRASH is kept so Do can fail
            // on it. After 60 silent seconds or at end of output, whatever was gathered is
            // returned.
            if (line == "=== SCREEN ===") screen.Clear();
            else if (line == "=== END ===") return string.Join("\n", screen);
            else if (line == "=== APP CLOSED ===") return line;
            else if (line == "=== CRASH ===") screen.Add(line);
            else screen.Add(line);
        }
        return string.Join("\n", screen);
    }

    /// <summary>Runs one command and returns the screen shown after it.</summary>
    public string Do(string command)
    {
        process.StandardInput.WriteLine(command);
        process.StandardInput.Flush();
        Screen = ReadScreen();
        // A crash marker anywhere in the screen fails the test at once.
        Assert.DoesNotContain("=== CRASH ===", Screen);
        return Screen;
    }

    /// <summary>Waits until a screen line contains the text.</summary>
    public string Wait(string text)
    {
        // The host does the waiting, and its screen carries "timeout: " plus the text when that
        // text never showed.
        Do("wait " + text);
        Assert.False(Screen.Contains("timeout: " + text), $"'{text}' never showed:\n{Screen}");
        return Screen;
    }

    /// <summary>Waits until a line of the phone's log contains the text, and returns that line.</summary>
    public string WaitLog(string text)
    {
        var waited = Stopwatch.StartNew();
        string line;
        // Polls every 100 ms for up to 30 seconds; log lines arrive on the process's event thread,
        // hence the concurrent queue.
        while ((line = log.FirstOrDefault(l => l.Contains(text))) == null)
        {
            Assert.True(waited.Elapsed < TimeSpan.FromSeconds(30), $"'{text}' never reached the log:\n{Log}");
            Thread.Sleep(100);
        }
        return line;
    }

    public string Type(string field, string text) => Do($"type {field} {text}");
    public string Tap(string text) => Do("tap " + text);

    /// <summary>
    /// True only when the last screen read was the app-closed marker alone.
    /// </summary>
    public bool Closed => Screen == "=== APP CLOSED ===";

    public void Dispose()
    {
        // Kills the host only while it still runs, then waits, so it is gone before the next test.
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
    }
}
