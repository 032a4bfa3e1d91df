using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

// Setup works on one install folder, one registry and one mutex name, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeetingTranscript.Tests
{
    /// <summary>
    /// The home that Setup.runsettings gives the test host, with Setup's paths in it. Under Mono the
    /// Start menu is the working directory, so the tests work inside this home.
    /// </summary>
    static class Sandbox
    {
        internal const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\OnlyTranscript";
        internal const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        internal static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        internal static readonly string Data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        internal static readonly string Target = Path.Combine(Data, "Programs", "Only Transcript");
        internal static readonly string OldTarget = Path.Combine(Data, "Programs", "Meeting Transcript");
        internal static readonly string Settings = Path.Combine(Data, "MeetingTranscript");
        internal static readonly string Version = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.txt")).Trim();

        static Sandbox()
        {
            // Refuses a real home, whose install these tests would remove.
            if (Home != "/tmp/only-transcript-setup-tests") throw new InvalidOperationException("Run the tests with Setup.runsettings, not in " + Home);
            Directory.CreateDirectory(Home);
            Environment.CurrentDirectory = Home;
            WindowsShell.Launcher.Patch();
        }

        /// <summary>Removes all that Setup and earlier tests left, and applies English.</summary>
        internal static void Reset()
        {
            foreach (var folder in new[] { Path.Combine(Data, "Programs"), Settings })
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            foreach (var link in Directory.GetFiles(Home, "*.lnk")) File.Delete(link);
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
            Registry.CurrentUser.DeleteSubKeyTree(RunKey, false);
            Lang.Apply("en");
        }

        /// <summary>Runs Setup's own entry point, as Setup.exe does with these arguments.</summary>
        internal static int Main(params string[] args)
        {
            var main = typeof(Setup).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Ends the copies of the installed app that Setup started. Mono finds no process by its
        /// program's name and --exit reaches no other process, so their command lines are read.
        /// </summary>
        internal static int StopApp()
        {
            var exe = Path.Combine(Target, "OnlyTranscript.exe");
            var stopped = 0;
            foreach (var folder in Directory.GetDirectories("/proc"))
            {
                int id;
                if (!int.TryParse(Path.GetFileName(folder), out id)) continue;
                string command;
                try { command = File.ReadAllText(Path.Combine(folder, "cmdline")); }
                catch (IOException) { continue; }
                if (!command.Contains(exe)) continue;
                using (var process = Process.GetProcessById(id)) process.Kill();
                stopped++;
            }
            return stopped;
        }

        internal static void WriteSettings(string text)
        {
            Directory.CreateDirectory(Settings);
            File.WriteAllText(Path.Combine(Settings, "settings.txt"), text);
        }
    }
}
