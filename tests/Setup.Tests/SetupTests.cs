/*
 * Tests Setup's entry point and window through Sandbox.Main with command-line arguments, and the
 * German texts of Lang. Window tests hook Application.Idle to read every control's text once the
 * form is up. They then close the form so Main returns. Work done by another process is awaited
 * with Eventually. The settings file written by Sandbox.WriteSettings chooses the interface
 * language, and every test starts from Sandbox.Reset.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MeetingTranscript.Tests
{
    public class SetupTests
    {
        public SetupTests()
        {
            Sandbox.Reset();
        }

        /// <summary>Starts Setup with no argument and reads the window's texts once it shows, then closes it.</summary>
        static string[] OpenWindow()
        {
            // texts stays null unless a form appeared; the handler unhooks itself first because
            // Idle fires again and again while the loop runs.
            string[] texts = null;
            EventHandler shown = null;
            shown = (s, e) =>
            {
                Application.Idle -= shown;
                // Single fails the test if Setup opened no form or more than one.
                var window = Application.OpenForms.Cast<Form>().Single();
                texts = new[] { window.Text }.Concat(window.Controls.Cast<Control>().Select(control => control.Text)).ToArray();
                window.Close();
            };
            Application.Idle += shown;
            // Closing the form ends the message loop, so Main returns here; 0 is the expected exit
            // code.
            Assert.Equal(0, Sandbox.Main());
            return texts;
        }

        /// <summary>Polls for up to 30 s, for what another process does.</summary>
        static bool Eventually(Func<bool> done)
        {
            // At most 150 tries 200 ms apart; returns true as soon as done holds, false after
            // about 30 s.
            for (var waited = 0; waited < 30000; waited += 200)
            {
                if (done()) return true;
                Thread.Sleep(200);
            }
            return false;
        }

        [Fact]
        public void WindowShowsTheVersionInTheChosenLanguage()
        {
            Sandbox.WriteSettings("uiLanguage=de\n");

            var texts = OpenWindow();

            // texts[0] is the window title; the remaining entries follow the order of the
            // controls.
            Assert.Equal("Only Transcript " + Sandbox.Version + " Setup", texts[0]);
            Assert.Contains("Only Transcript " + Sandbox.Version, texts);
            Assert.Contains("Only Transcript danach starten", texts);
            Assert.Contains("Installieren", texts);
        }

        /// <summary>
        /// A missing setting follows the UI culture; uiLanguage=DE in capitals is not taken as
        /// German and falls back to the en-US culture; uiLanguage=en wins over a German culture
        /// even after another line.
        /// </summary>
        [Theory]
        [InlineData(null, "de-DE", true)]
        [InlineData("uiLanguage=DE", "en-US", false)]
        [InlineData("theme=dark\nuiLanguage=en", "de-DE", false)]
        public void SettingsChooseTheLanguageAndAnythingElseIsAuto(string settings, string culture, bool german)
        {
            if (settings != null) Sandbox.WriteSettings(settings);
            // The UI culture belongs to the current thread, so it is restored in finally to keep
            // later tests on this thread unaffected.
            var before = CultureInfo.CurrentUICulture;
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            try
            {
                Assert.Contains(german ? "Installieren" : "Install", OpenWindow());
            }
            finally
            {
                CultureInfo.CurrentUICulture = before;
            }
        }

        [Fact]
        public void EveryGermanTextKeepsThePlaceholdersOfItsKey()
        {
            // marks collects placeholders such as {0} or {1:N0}, each && and each |, sorted
            // ordinally, so "Step {0} of {1}" gives "{0} {1}". A translation may move them but
            // must keep the same set and count.
            Func<string, string> marks = text => string.Join(" ", Regex.Matches(text, @"\{\d+[^}]*\}|&&|\|").Cast<Match>().Select(m => m.Value).OrderBy(m => m, StringComparer.Ordinal));
            foreach (var pair in Lang.GermanTexts)
                Assert.True(marks(pair.Key) == marks(pair.Value), pair.Key);
        }

        [Fact]
        public void TermsOpenInTheInterfaceLanguage()
        {
            // German is applied before ShowTerms picks which terms file to write and open.
            Lang.Apply("de");
            // A recorder in place of xdg-open notes the file that the shell was asked to open.
            var bin = Directory.CreateDirectory(Path.Combine(Sandbox.Home, "bin")).FullName;
            var opened = Path.Combine(Sandbox.Home, "opened");
            File.Delete(opened);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > '" + opened + "'\n");
            using (var chmod = Process.Start(new ProcessStartInfo("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"") { UseShellExecute = false })) chmod.WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // bin goes first on PATH so the shell finds the recorder before any other xdg-open;
            // the colon separator and chmod assume a Unix system.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                // ShowTerms is private and static, so it is invoked through reflection with no
                // target and no arguments.
                typeof(SetupWindow).GetMethod("ShowTerms", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.True(Eventually(() => File.Exists(opened)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The recorder saved the path it was given: the German-named copy in the temp folder,
            // whose text begins with the German title.
            var terms = File.ReadAllText(opened);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Only Transcript - Nutzungsbedingungen.txt"), terms);
            Assert.StartsWith("Only Transcript - Nutzungsbedingungen", File.ReadAllText(terms));
        }

        [Fact]
        public void SilentInstallStartsTheApp()
        {
            // /silent installs without showing the window and starts the app afterwards.
            Assert.Equal(0, Sandbox.Main("/silent"));

            // The app is ended first, so that no failed assertion leaves it running.
            Assert.True(Eventually(() => Sandbox.StopApp() > 0));
            Assert.True(File.Exists(Path.Combine(Sandbox.Target, "Uninstall.exe")));
        }

        [Fact]
        public void UninstallHandsOverToACopyThatRemovesTheInstall()
        {
            // Main with /uninstall returns 0 at once after leaving OnlyTranscript-uninstall.exe in
            // the temp folder; that copy deletes the target later, so the test polls.
            Setup.Install(0, null);

            Assert.Equal(0, Sandbox.Main("/uninstall", "/silent"));

            Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "OnlyTranscript-uninstall.exe")));
            Assert.True(Eventually(() => !Directory.Exists(Sandbox.Target)));
        }

        [Fact]
        public void UninstallNowRemovesEverythingButTheSettings()
        {
            Setup.Install(0, null);
            using (var run = Registry.CurrentUser.CreateSubKey(Sandbox.RunKey)) run.SetValue("Only Transcript", "\"" + Path.Combine(Sandbox.Target, "OnlyTranscript.exe") + "\" --background");
            Sandbox.WriteSettings("uiLanguage=en\n");

            // /uninstall-now is given the target folder and removes it within this call, so the
            // checks that follow need no polling.
            Assert.Equal(0, Sandbox.Main("/uninstall-now", Sandbox.Target, "/silent"));

            Assert.False(Directory.Exists(Sandbox.Target));
            Assert.False(File.Exists(Path.Combine(Sandbox.Home, "Only Transcript.lnk")));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Sandbox.UninstallKey));
            using (var run = Registry.CurrentUser.OpenSubKey(Sandbox.RunKey)) Assert.Null(run.GetValue("Only Transcript"));
            // The settings folder written above must survive the uninstall.
            Assert.True(Directory.Exists(Sandbox.Settings));
        }
    }
}
