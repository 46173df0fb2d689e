using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Runs the console player in its own process, as a user does, with the commands on standard
/// input and a fresh folder for the saved settings unless one is given.
/// </summary>
public static class PlayerRun
{
    /// <summary>Tests that run the engine in this process take this lock, as its state is static.</summary>
    public static readonly object Engine = new object();

    public static string Run(string scene, string commands, string prefs = null, params string[] extra)
    {
        prefs = prefs ?? NewFolder();
        string dll = Path.Combine(AppContext.BaseDirectory, "ButterflyPlayer.dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        foreach (string arg in new[] { dll, scene, "--prefs", prefs }.Concat(extra))
            info.ArgumentList.Add(arg);
        using (Process p = Process.Start(info))
        {
            p.StandardInput.Write(commands.Replace(";", "\n"));
            p.StandardInput.Close();
            System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000), "the player did not end");
            Assert.True(p.ExitCode == 0, "exit " + p.ExitCode + ": " + err.Result);
            Assert.DoesNotContain("player error", output);
            // A script exception or a LogError.
            Assert.DoesNotMatch("(?m)^error:", output);
            return output;
        }
    }

    /// <summary>Picks read mode 1 in the settings panel (mode 0 reads a page aloud and turns it after 2 s), then loads the page.</summary>
    public static string ReadMode1(string scene)
    {
        return "click IWNguiMgr/PanelUI/SpriteMenu;click IWNguiMgr/PanelSetting/Text1/ReadMethods/Container1;"
            + "click IWNguiMgr/PanelSetting/SpriteHead/SpriteHomeBack;load " + scene + ";";
    }

    public static int Count(string output, string text) { return Regex.Matches(output, Regex.Escape(text)).Count; }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "butterfly-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>The lines in order: each expected text must be found after the previous one.</summary>
    public static void InOrder(string output, params string[] expected)
    {
        int at = 0;
        foreach (string e in expected)
        {
            int found = output.IndexOf(e, at, StringComparison.Ordinal);
            Assert.True(found >= 0, "expected \"" + e + "\" after position " + at + " in:\n" + output);
            at = found + e.Length;
        }
    }
}
