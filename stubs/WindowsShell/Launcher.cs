// Stand-in for the Windows shell under Mono, which has no COM and opens no documents: it patches
// Type.GetTypeFromProgID and Process.Start with Harmony, then runs Setup in this process.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;

namespace WindowsShell
{
    static class Launcher
    {
        /// <summary>Runs Setup's own entry point with the remaining arguments and returns its exit code.</summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: mono WindowsShell.exe <path of Setup.exe> [Setup's arguments]");
                return 2;
            }
            Patch();
            var setup = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            return (int)setup.EntryPoint.Invoke(null, new object[] { args.Skip(1).ToArray() });
        }

        /// <summary>Registers the stand-in shell for this process.</summary>
        internal static void Patch()
        {
            var harmony = new Harmony("WindowsShell");
            harmony.Patch(AccessTools.Method(typeof(Type), nameof(Type.GetTypeFromProgID), new[] { typeof(string) }), new HarmonyMethod(typeof(Launcher), nameof(GetTypeFromProgID)));
            harmony.Patch(AccessTools.Method(typeof(Process), "StartWithShellExecuteEx"), new HarmonyMethod(typeof(Launcher), nameof(StartWithShellExecute)));
        }

        static bool GetTypeFromProgID(string __0, ref Type __result)
        {
            if (!string.Equals(__0, "WScript.Shell", StringComparison.OrdinalIgnoreCase)) return true;
            __result = typeof(Shell);
            return false;
        }

        /// <summary>
        /// Mono's shell runs programs but refuses documents, so a document goes to xdg-open, the
        /// desktop's own way of opening a file.
        /// </summary>
        static bool StartWithShellExecute(Process __instance, ProcessStartInfo __0, ref bool __result)
        {
            if (string.Equals(Path.GetExtension(__0.FileName), ".exe", StringComparison.OrdinalIgnoreCase)) return true;
            __instance.StartInfo = new ProcessStartInfo("xdg-open", "\"" + __0.FileName + "\"") { UseShellExecute = false };
            __result = __instance.Start();
            return false;
        }
    }

    /// <summary>Stands in for the COM object "WScript.Shell".</summary>
    public sealed class Shell
    {
        public Shortcut CreateShortcut(string path)
        {
            return new Shortcut(path);
        }
    }

    /// <summary>A Start menu shortcut, saved as plain "Name=value" lines instead of a .lnk file.</summary>
    public sealed class Shortcut
    {
        readonly string path;

        internal Shortcut(string path)
        {
            this.path = path;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string IconLocation { get; set; }
        public string Description { get; set; }

        public void Save()
        {
            File.WriteAllLines(path, new[] { "TargetPath=" + TargetPath, "WorkingDirectory=" + WorkingDirectory, "IconLocation=" + IconLocation, "Description=" + Description });
        }
    }
}
