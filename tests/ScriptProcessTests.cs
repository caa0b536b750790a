/*
 * Drives ScriptProcess against the ScriptEngine program and small shell scripts, with every log
 * message collected and engine launches counted from them. A script error keeps the engine
 * running. A timeout or Stop makes the next call launch a new engine. An engine that exits or
 * closes without replying is launched again on each call. Launch failures name the path or exit
 * code, and restarts must not leak pipe descriptors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ScriptHost;
using Strings;
using Xunit;

public class ScriptProcessTests
{
    // The test project references the stand-in engine, so its executable lies beside the tests.
    private static readonly string EnginePath = Path.Combine(AppContext.BaseDirectory, "ScriptEngine");

    /// <summary>
    /// Receives every message ScriptProcess hands to its log callback, in order, for the assertions
    /// below.
    /// </summary>
    private readonly List<string> log = new List<string>();

    /// <summary>
    /// Writes an executable sh script under a fresh GUID name so it can act as the engine;
    /// SetUnixFileMode, like the /proc check below, ties these tests to Unix.
    /// </summary>
    private static string WriteShellScript(string body)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sh");
        File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return path;
    }

    /// <summary>
    /// Assert.Throws matches the exact type, so a derived exception such as TimeoutException fails
    /// this helper rather than passing it.
    /// </summary>
    private static Exception Run(ScriptProcess engine, string script)
    {
        return Assert.Throws<Exception>(() => engine.Execute("JavaScript", script, null, 1, 0, null, null));
    }

    private ScriptProcess Engine(string path)
    {
        return new ScriptProcess(path, false, this.log.Add);
    }

    private int Starts()
    {
        // Counts log lines starting with GetString245's text; the tests expect one per engine
        // launch.
        return this.log.FindAll(message => message.StartsWith(StringTable.GetString245())).Count;
    }

    [Fact]
    public void RunsScriptsOnOneEngine()
    {
        using ScriptProcess engine = this.Engine(EnginePath);
        // 2 + 3 gives 5 and state.n goes from 1 to 2; numbers come back as long, hence 5L and 2L.
        ScriptResponse first = engine.Execute("JavaScript", "outputs[0] = inputs[0] + inputs[1]; state.n++; sharedState.seen = true;",
            new object[] { 2, 3 }, 1, 5, new Dictionary<string, object?> { ["n"] = 1 }, new Dictionary<string, object?>());
        Assert.Equal(5L, first.Outputs![0]);
        Assert.Equal(2L, first.State!["n"]);
        Assert.Equal(true, first.SharedState!["seen"]);

        // Null inputs, state and shared state reach the script as [], {} and {}, not as the first
        // call's values, and the same engine serves the call.
        ScriptResponse second = engine.Execute("JavaScript", "outputs[0] = JSON.stringify([inputs, state, sharedState]);", null, 1, 0, null, null);
        Assert.Equal("[[],{},{}]", second.Outputs![0]);
        Assert.Equal(1, this.Starts());
        Assert.Contains(StringTable.GetString233(), this.log);
    }

    [Fact]
    public void TimeLimitStopsTheEngine()
    {
        using ScriptProcess engine = this.Engine(EnginePath);
        // An endless loop under a one-second limit throws TimeoutException naming the language and
        // engine path; the next call launches a second engine.
        TimeoutException timeout = Assert.Throws<TimeoutException>(() => engine.Execute("JavaScript", "while (true) {}", null, 1, 1, null, null));
        Assert.Contains("JavaScript", timeout.Message);
        Assert.Contains(EnginePath, timeout.Message);

        Assert.True(engine.Execute("JavaScript", "", null, 1, 1, null, null).Ok);
        Assert.Equal(2, this.Starts());
    }

    [Fact]
    public void EngineFailures()
    {
        using ScriptProcess engine = this.Engine(EnginePath);
        // The script's own error text comes back in the exception, and the engine is kept, so
        // starts stay at 1.
        Assert.Contains("boom", Run(engine, "throw new Error('boom')").Message);
        Assert.True(engine.Execute("JavaScript", "", null, 1, 0, null, null).Ok);
        Assert.Equal(1, this.Starts());

        using ScriptProcess closing = this.Engine(WriteShellScript("read line"));
        // The shell engine reads the request and exits without replying, so both calls fail and
        // each launches it again: 1 + 2 = 3 starts.
        Run(closing, "");
        Run(closing, "");
        Assert.Equal(3, this.Starts());
    }

    [Fact]
    public void StopEndsTheEngine()
    {
        using ScriptProcess engine = this.Engine(EnginePath);
        engine.Execute("JavaScript", "", null, 1, 0, null, null);
        // After Stop, the next Execute has to launch a new engine.
        engine.Stop();
        engine.Execute("JavaScript", "", null, 1, 0, null, null);
        Assert.Equal(2, this.Starts());
    }

    [Fact]
    public void LaunchFailuresNameTheEngine()
    {
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Assert.Contains(missing, Run(new ScriptProcess(missing, false, null), "").Message);

        using ScriptProcess exiting = new ScriptProcess(WriteShellScript("exit 3"), false, null);
        // The engine exits with code 3 before replying, and the message ends with that code.
        Assert.EndsWith("3", Run(exiting, "").Message);

        // Each restart must release the exited engine's pipes rather than leave them open.
        int openFiles = Directory.GetFiles("/proc/self/fd").Length;
        for (int i = 0; i < 5; i++)
        {
            Run(exiting, "");
        }

        // Five failed launches must add fewer than five open descriptors to /proc/self/fd.
        Assert.True(Directory.GetFiles("/proc/self/fd").Length < openFiles + 5);
    }
}
