using System;
using System.IO;
using ScriptHost;
using Xunit;

public class ScriptProcessTests
{
    private static string WriteShellScript(string body)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sh");
        File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return path;
    }

    private static Exception Run(ScriptProcess engine, string script)
    {
        return Assert.Throws<Exception>(() => engine.Execute("JavaScript", script, null, 1, 0, null, null));
    }

    [Fact]
    public void LaunchFailuresNameTheEngine()
    {
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Assert.Contains(missing, Run(new ScriptProcess(missing, false, null), "").Message);

        using ScriptProcess exiting = new ScriptProcess(WriteShellScript("exit 3"), false, null);
        Assert.EndsWith("3", Run(exiting, "").Message);
    }
}
