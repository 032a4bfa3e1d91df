/*
 * Tests Setup.Install against the sandbox that each test's constructor resets. Each test prepares
 * some earlier state: an existing account file, an older install, an autostart value or a held
 * mutex. It then calls Install and checks the target folder, the shortcut in Sandbox.Home and the
 * uninstall and Run keys under the current user's registry hive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace MeetingTranscript.Tests
{
    public class InstallTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public InstallTests()
        {
            Sandbox.Reset();
        }

        /// <summary>
        /// Reads a file bundled in the Setup assembly under the payload/ resource prefix, so a test
        /// can compare it with what Install left on disk.
        /// </summary>
        static string Bundled(string name)
        {
            using (var reader = new StreamReader(typeof(Setup).Assembly.GetManifestResourceStream("payload/" + name))) return reader.ReadToEnd();
        }

        [Fact]
        public void InstallCopiesTheAppAndRegistersIt()
        {
            // Install reports each step as a line of text through its callback; collecting them
            // lets the test check the first and last step.
            var steps = new List<string>();
            Setup.Install(0, steps.Add);

            foreach (var name in new[] { "OnlyTranscript.exe", "account.txt", "TERMS-en.txt", "TERMS-de.txt", "Uninstall.exe" })
                Assert.True(File.Exists(Path.Combine(Sandbox.Target, name)), name);
            var exe = Path.Combine(Sandbox.Target, "OnlyTranscript.exe");
            // The shortcut is read as plain lines, one of which must be TargetPath= followed by
            // the installed exe.
            Assert.Contains("TargetPath=" + exe, File.ReadAllLines(Path.Combine(Sandbox.Home, "Only Transcript.lnk")));
            using (var key = Registry.CurrentUser.OpenSubKey(Sandbox.UninstallKey))
            {
                // The path is quoted so a target with spaces stays one argument; the quiet command
                // is the same string with /silent appended.
                var uninstaller = "\"" + Path.Combine(Sandbox.Target, "Uninstall.exe") + "\" /uninstall";
                Assert.Equal(Sandbox.Version, key.GetValue("DisplayVersion"));
                Assert.Equal(uninstaller, key.GetValue("UninstallString"));
                Assert.Equal(uninstaller + " /silent", key.GetValue("QuietUninstallString"));
                Assert.Equal(Sandbox.Target, key.GetValue("InstallLocation"));
            }
            Assert.Equal("Closing Only Transcript ...", steps.First());
            Assert.Equal("Installed.", steps.Last());
        }

        /// <summary>
        /// With the # keep line the existing file is left exactly as it was; without it the bundled
        /// account.txt overwrites it.
        /// </summary>
        [Theory]
        [InlineData("# keep\nsigned in as me", true)]
        [InlineData("signed in as me", false)]
        public void AccountIsKeptOnlyWhenItSaysSo(string account, bool kept)
        {
            Directory.CreateDirectory(Sandbox.Target);
            var path = Path.Combine(Sandbox.Target, "account.txt");
            File.WriteAllText(path, account);

            // A null callback shows that Install also runs without anyone listening for steps.
            Setup.Install(0, null);

            Assert.Equal(kept ? account : Bundled("account.txt"), File.ReadAllText(path));
        }

        [Fact]
        public void OlderVersionIsRemoved()
        {
            // Both the older install folder and its shortcut under the older name must be gone
            // after Install.
            Directory.CreateDirectory(Sandbox.OldTarget);
            File.WriteAllText(Path.Combine(Sandbox.OldTarget, "settings.txt"), "old");
            File.WriteAllText(Path.Combine(Sandbox.Home, "Meeting Transcript.lnk"), "old");

            Setup.Install(0, null);

            Assert.False(Directory.Exists(Sandbox.OldTarget));
            Assert.False(File.Exists(Path.Combine(Sandbox.Home, "Meeting Transcript.lnk")));
        }

        /// <summary>
        /// A Run value that points at the older app's exe is rewritten to the new exe with the same
        /// --background argument; a value pointing at any other program is left untouched.
        /// </summary>
        [Theory]
        [InlineData(@"""C:\Users\me\AppData\Local\Programs\Meeting Transcript\MeetingTranscript.exe"" --background", true)]
        [InlineData(@"""C:\Tools\Recorder.exe"" --background", false)]
        public void AutostartOfTheOlderAppIsRewritten(string value, bool rewritten)
        {
            using (var run = Registry.CurrentUser.CreateSubKey(Sandbox.RunKey)) run.SetValue("Only Transcript", value);

            Setup.Install(0, null);

            using (var run = Registry.CurrentUser.OpenSubKey(Sandbox.RunKey))
                Assert.Equal(rewritten ? "\"" + Path.Combine(Sandbox.Target, "OnlyTranscript.exe") + "\" --background" : value, run.GetValue("Only Transcript"));
        }

        [Fact]
        public void BusyAppStopsInstallBeforeAnyFile()
        {
            // held tells the test that the mutex is owned, and release lets the owning thread give
            // it up; a mutex must be released by the thread that acquired it.
            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                // The app holds this mutex while it records; another thread stands in for it.
                var app = new Thread(() =>
                {
                    using (var mutex = new Mutex(true, @"Local\MeetingTranscript.42D5FB38"))
                    {
                        held.Set();
                        release.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                app.Start();
                // Without this wait Install could run before the mutex is taken and would find
                // nothing holding it.
                held.WaitOne();
                try
                {
                    var error = Assert.Throws<InvalidOperationException>(() => Setup.Install(0, null));
                    Assert.EndsWith("then run Setup again.", error.Message);
                    // No target folder at all shows the busy check comes before any file is
                    // copied.
                    Assert.False(Directory.Exists(Sandbox.Target));
                }
                finally
                {
                    // Done in finally so the thread ends and Join returns even when an assertion
                    // fails.
                    release.Set();
                    app.Join();
                }
            }
        }
    }
}
