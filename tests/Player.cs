using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Plays the game as a user does: each Run is one start of the example program, in a folder of its
/// own that keeps the saved preferences between runs.
/// </summary>
public sealed class Player : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("game").FullName;

    public string Run(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = folder,
        };
        using Process process = Process.Start(start);
        process.StandardInput.Write(string.Join("\n", lines) + "\n");
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.DoesNotContain("Exception", output);
        return output;
    }

    public void Dispose() { Directory.Delete(folder, true); }
}
