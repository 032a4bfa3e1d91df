/*
 * Installs and uninstalls a Windows desktop app for the current user only, from one executable
 * that carries the app's files as embedded "payload/" resources. Main picks a path from the first
 * argument: the setup window, a silent or update install followed by starting the app, or a
 * two-stage uninstall that reruns from a temp copy so the install folder can be deleted. Install
 * and uninstall both ask any running copy to exit with "--exit" and then wait on a named mutex
 * before touching files. Install writes each file through a ".new" sibling with retries, copies
 * itself in as Uninstall.exe, then adds the Start menu shortcut and the HKCU uninstall entry. It
 * also cleans up the older "Meeting Transcript" folder, shortcut and autostart value.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MeetingTranscript
{
    static class Setup
    {
        /// <summary>
        /// WaitUntilClosed treats this mutex as free, and so the app as closed, once it no longer
        /// exists or can be acquired.
        /// </summary>
        const string InstanceName = @"Local\MeetingTranscript.42D5FB38";
        /// <summary>
        /// Kept under HKCU so no administrator rights are needed; Register writes it and Uninstall
        /// deletes the whole subtree.
        /// </summary>
        const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\OnlyTranscript";
        /// <summary>
        /// Only the value named AppName in this key is touched: FixAutostart rewrites it and
        /// Uninstall removes it.
        /// </summary>
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        const string AppName = "Only Transcript";
        const string ExeName = "OnlyTranscript.exe";
        static readonly string Programs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs");
        internal static readonly string Target = Path.Combine(Programs, "Only Transcript");
        /// <summary>
        /// Install folder of the older product name, deleted after a successful install.
        /// </summary>
        static readonly string OldTarget = Path.Combine(Programs, "Meeting Transcript");
        static readonly string StartMenu = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

        [STAThread]
        static int Main(string[] args)
        {
            // Only args[0] picks the mode and is lowercased first, while "/silent" is found with a
            // case-sensitive Contains; "/UNINSTALL /silent" is silent, but "/uninstall /SILENT"
            // still asks.
            var mode = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            var settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MeetingTranscript", "settings.txt");
            // Loaded before any window or message box so that Lang.T already returns translated
            // text.
            Lang.Apply(ReadLanguage(settings));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                if (mode == "/uninstall") return StartUninstall(args.Contains("/silent"));
                // Second stage started by StartUninstall from the temp copy, with the install
                // folder as args[1]; Target is used when no folder is given.
                if (mode == "/uninstall-now") return Uninstall(args.Length > 1 ? args[1] : Target, args.Contains("/silent"));
                if (mode == "/silent" || mode == "/update")
                {
                    // An update waits up to 300 seconds for the running app to finish, a silent
                    // install only 30.
                    Install(mode == "/update" ? 300 : 30, null);
                    StartApp();
                    return 0;
                }
                // Any other first argument, or none, opens the interactive setup window.
                Application.Run(new SetupWindow());
                return 0;
            }
            catch (Exception ex)
            {
                // Every failure returns exit code 1; only "/silent" hides the message, so
                // "/update" failures are still shown.
                if (mode != "/silent") MessageBox.Show(Lang.T("Setup could not finish:") + " " + ex.Message, "Only Transcript Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        /// <summary>
        /// Returns the text after the first "uiLanguage=" line, e.g. "uiLanguage=de" gives "de"; a
        /// missing file, a read error or no such line gives "auto". The 11 is the prefix length.
        /// </summary>
        static string ReadLanguage(string settings)
        {
            try
            {
                if (File.Exists(settings))
                    foreach (var line in File.ReadAllLines(settings))
                        if (line.StartsWith("uiLanguage=", StringComparison.Ordinal)) return line.Substring(11);
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return "auto";
        }

        /// <summary>
        /// Empty rather than null when version.txt is not embedded, so window titles then show no
        /// version.
        /// </summary>
        internal static string PayloadVersion
        {
            get
            {
                var text = ReadText("version.txt");
                return text == null ? "" : text.Trim();
            }
        }

        static Stream Resource(string name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        }

        /// <summary>
        /// Returns null instead of throwing when the resource does not exist; disposing the reader
        /// also closes the stream.
        /// </summary>
        static string ReadText(string name)
        {
            using (var stream = Resource(name))
            {
                if (stream == null) return null;
                using (var reader = new StreamReader(stream)) return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// status receives progress text and may be null, in which case messages are dropped.
        /// Throws before any file is copied if the app stays open past waitSeconds or the payload
        /// lacks OnlyTranscript.exe.
        /// </summary>
        internal static void Install(int waitSeconds, Action<string> status)
        {
            var update = status ?? (_ => { });
            update(Lang.T("Closing Only Transcript ..."));
            // Both the current and the older executable are asked to exit; start failures are
            // ignored because the mutex wait below decides whether setup can go on.
            foreach (var path in new[] { Path.Combine(Target, ExeName), Path.Combine(OldTarget, "MeetingTranscript.exe") })
            {
                if (File.Exists(path))
                {
                    try
                    {
                        var stop = new ProcessStartInfo(path, "--exit") { UseShellExecute = false };
                        using (Process.Start(stop)) { }
                    }
                    catch (Exception) { }
                }
            }
            if (!WaitUntilClosed(waitSeconds)) throw new InvalidOperationException(Lang.T("Only Transcript is still recording or writing a transcript. Finish that, then run Setup again."));
            update(Lang.T("Copying files ..."));
            Directory.CreateDirectory(Target);
            var names = Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(name => name.StartsWith("payload/", StringComparison.Ordinal)).ToArray();
            if (!names.Any(name => name == "payload/OnlyTranscript.exe")) throw new InvalidDataException("The setup file is incomplete.");
            foreach (var name in names)
            {
                // The resource name after "payload/" becomes the path under Target, e.g.
                // "payload/version.txt" becomes Target\version.txt.
                var relative = name.Substring("payload/".Length);
                var target = Path.Combine(Target, relative);
                // An existing account.txt containing "# keep" is left as it is, so local changes
                // survive reinstalls; otherwise it is overwritten like every other file.
                if (relative == "account.txt" && File.Exists(target) && File.ReadAllText(target).Contains("# keep")) continue;
                // The full copy goes to a ".new" sibling first, so the live file is only replaced
                // once the new one is completely written.
                var temporary = target + ".new";
                using (var input = Resource(name)) using (var output = File.Create(temporary)) input.CopyTo(output);
                Replace(temporary, target);
            }
            // The running setup becomes Uninstall.exe; skipped when it already runs as that file,
            // since a file cannot be copied over itself.
            var current = Assembly.GetExecutingAssembly().Location;
            var uninstaller = Path.Combine(Target, "Uninstall.exe");
            if (!string.Equals(Path.GetFullPath(current), Path.GetFullPath(uninstaller), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(current, uninstaller + ".new", true);
                Replace(uninstaller + ".new", uninstaller);
            }
            update(Lang.T("Adding the Start menu entry ..."));
            Shortcut(Path.Combine(StartMenu, "Only Transcript.lnk"), Path.Combine(Target, ExeName), Target);
            DeleteQuietly(Path.Combine(StartMenu, "Meeting Transcript.lnk"));
            Register();
            // Deleted only after the new install is complete and registered; a failed delete
            // leaves the old folder without an error.
            if (Directory.Exists(OldTarget))
            {
                update(Lang.T("Removing the older version ..."));
                try { Directory.Delete(OldTarget, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
            FixAutostart();
            update(Lang.T("Installed."));
        }

        /// <summary>
        /// Deletes the old file, then moves the temporary one in, retrying every 500 ms while
        /// either step fails on a locked file. Attempts 0 to 20 give 21 tries over about 10 seconds
        /// before the last error is rethrown.
        /// </summary>
        static void Replace(string temporary, string path)
        {
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    if (File.Exists(path)) File.Delete(path);
                    File.Move(temporary, path);
                    return;
                }
                catch (IOException) { if (attempt >= 20) throw; }
                catch (UnauthorizedAccessException) { if (attempt >= 20) throw; }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Each pass waits up to 500 ms for the mutex and releases it right away once it is
        /// acquired. An abandoned mutex counts as acquired. The do loop always makes one try, so
        /// seconds = 0 still waits up to 500 ms, and the total can overrun the deadline by one
        /// wait.
        /// </summary>
        static bool WaitUntilClosed(int seconds)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            do
            {
                Mutex mutex;
                if (!Mutex.TryOpenExisting(InstanceName, out mutex)) return true;
                using (mutex)
                {
                    bool got;
                    try { got = mutex.WaitOne(500); }
                    catch (AbandonedMutexException) { got = true; }
                    if (got) { mutex.ReleaseMutex(); return true; }
                }
            } while (DateTime.UtcNow <= until);
            return false;
        }

        /// <summary>
        /// Builds the .lnk through the WScript.Shell COM object by late binding; "target,0" uses
        /// the executable's first icon, and Save overwrites an existing link.
        /// </summary>
        static void Shortcut(string link, string target, string folder)
        {
            var shellType = Type.GetTypeFromProgID("WScript.Shell");
            var shell = Activator.CreateInstance(shellType);
            var item = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { link });
            var type = item.GetType();
            type.InvokeMember("TargetPath", BindingFlags.SetProperty, null, item, new object[] { target });
            type.InvokeMember("WorkingDirectory", BindingFlags.SetProperty, null, item, new object[] { folder });
            type.InvokeMember("IconLocation", BindingFlags.SetProperty, null, item, new object[] { target + ",0" });
            type.InvokeMember("Description", BindingFlags.SetProperty, null, item, new object[] { AppName });
            type.InvokeMember("Save", BindingFlags.InvokeMethod, null, item, null);
        }

        static void Register()
        {
            var exe = Path.Combine(Target, ExeName);
            // Size in KB of the top-level files only, since GetFiles does not recurse; e.g.
            // 3,500,000 bytes / 1024 gives 3417. It is clamped to int.MaxValue to fit the DWORD
            // below.
            var size = Directory.GetFiles(Target).Sum(file => new FileInfo(file).Length) / 1024;
            using (var key = Registry.CurrentUser.CreateSubKey(UninstallKey))
            {
                var version = PayloadVersion;
                key.SetValue("DisplayName", AppName);
                key.SetValue("DisplayVersion", version);
                key.SetValue("Publisher", "Jordan Vale");
                key.SetValue("DisplayIcon", exe + ",0");
                key.SetValue("InstallLocation", Target);
                // The plain command asks for confirmation through StartUninstall; the quiet one
                // adds "/silent".
                key.SetValue("UninstallString", "\"" + Path.Combine(Target, "Uninstall.exe") + "\" /uninstall");
                key.SetValue("QuietUninstallString", "\"" + Path.Combine(Target, "Uninstall.exe") + "\" /uninstall /silent");
                key.SetValue("EstimatedSize", (int)Math.Min(int.MaxValue, size), RegistryValueKind.DWord);
                key.SetValue("NoModify", 1, RegistryValueKind.DWord);
                key.SetValue("NoRepair", 1, RegistryValueKind.DWord);
                key.SetValue("InstallDate", DateTime.Now.ToString("yyyyMMdd"));
            }
        }

        /// <summary>
        /// Rewrites the autostart value only when it still names the older MeetingTranscript.exe; a
        /// missing or different value is left alone, so install never turns autostart on by itself.
        /// </summary>
        static void FixAutostart()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey, true))
            {
                if (key == null) return;
                var current = key.GetValue(AppName) as string;
                if (current != null && current.IndexOf("MeetingTranscript.exe", StringComparison.OrdinalIgnoreCase) >= 0)
                    key.SetValue(AppName, "\"" + Path.Combine(Target, ExeName) + "\" --background");
            }
        }

        /// <summary>
        /// Does nothing when the executable is missing; the shell starts it with the install folder
        /// as working directory.
        /// </summary>
        internal static void StartApp()
        {
            var exe = Path.Combine(Target, ExeName);
            if (File.Exists(exe))
                Process.Start(new ProcessStartInfo(exe) { UseShellExecute = true, WorkingDirectory = Target });
        }

        static void DeleteQuietly(string path)
        {
            try { if (File.Exists(path)) File.Delete(path); }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// Uninstall.exe cannot delete its own folder while it runs, so it copies itself to the
        /// temp folder, starts that copy with "/uninstall-now" and the quoted folder, and returns
        /// at once. Declining the question returns 1.
        /// </summary>
        static int StartUninstall(bool silent)
        {
            if (!silent && MessageBox.Show(Lang.T("Remove Only Transcript from this PC? Your meetings and transcripts are kept in their folder."), AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return 1;
            var copy = Path.Combine(Path.GetTempPath(), "OnlyTranscript-uninstall.exe");
            File.Copy(Assembly.GetExecutingAssembly().Location, copy, true);
            Process.Start(new ProcessStartInfo(copy, "/uninstall-now \"" + Target + "\"" + (silent ? " /silent" : "")) { UseShellExecute = false });
            return 0;
        }

        static int Uninstall(string folder, bool silent)
        {
            // Gives the first-stage process time to exit so that Uninstall.exe in the folder is no
            // longer locked.
            Thread.Sleep(1000);
            var exe = Path.Combine(folder, ExeName);
            if (File.Exists(exe))
            {
                try
                {
                    var stop = new ProcessStartInfo(exe, "--exit") { UseShellExecute = false };
                    using (Process.Start(stop)) { }
                }
                catch (Exception) { }
            }
            // If the app stays open, nothing has been removed yet and the uninstall can simply be
            // run again.
            if (!WaitUntilClosed(20))
            {
                if (!silent) MessageBox.Show(Lang.T("Only Transcript is still recording or writing a transcript. Finish that, then uninstall again."), AppName);
                return 1;
            }
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey, true))
                if (key != null && key.GetValue(AppName) != null) key.DeleteValue(AppName, false);
            DeleteQuietly(Path.Combine(StartMenu, "Only Transcript.lnk"));
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
            // Up to 10 delete attempts, 500 ms apart after each failure; if the folder still
            // exists after that, it is left without a report.
            for (var attempt = 0; attempt < 10 && Directory.Exists(folder); attempt++)
            {
                try { Directory.Delete(folder, true); }
                catch (IOException) { Thread.Sleep(500); }
                catch (UnauthorizedAccessException) { Thread.Sleep(500); }
            }
            // Settings live outside the install folder under the older name; removing them is only
            // offered interactively, so a silent uninstall always keeps them.
            var settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MeetingTranscript");
            if (!silent && Directory.Exists(settings) && MessageBox.Show(Lang.T("Also remove the settings, the sign-in and downloaded speech models from this PC? Your meetings and transcripts are kept either way."), AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try { Directory.Delete(settings, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
            if (!silent) MessageBox.Show(Lang.T("Only Transcript was removed."), AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return 0;
        }
    }

    /// <summary>
    /// Single dialog that runs Install on a worker thread, shows its progress in the status label
    /// and optionally starts the app afterwards.
    /// </summary>
    internal sealed class SetupWindow : Form
    {
        readonly Label status = new Label();
        readonly Button install = new Button();
        readonly CheckBox start = new CheckBox();

        internal SetupWindow()
        {
            Text = "Only Transcript " + Setup.PayloadVersion + " Setup";
            Font = new Font("Segoe UI", 10f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(520, 300);
            BackColor = Color.White;
            try { Icon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location); } catch (Exception) { }
            var title = new Label { Text = "Only Transcript " + Setup.PayloadVersion, Font = new Font("Segoe UI Semibold", 15f), AutoSize = true, Location = new Point(28, 24) };
            var summary = new Label { Text = Lang.T("Meeting transcripts that stay on your PC. Setup installs Only Transcript for your Windows user; no administrator rights are needed. Your meetings and settings from an earlier version are kept."), Location = new Point(30, 70), Size = new Size(460, 70) };
            var terms = new LinkLabel { Text = Lang.T("By installing, you accept the Terms of Use."), AutoSize = true, Location = new Point(30, 150) };
            terms.LinkClicked += (s, e) => ShowTerms();
            start.Text = Lang.T("Start Only Transcript afterwards");
            start.Checked = true;
            start.AutoSize = true;
            start.Location = new Point(30, 185);
            status.Location = new Point(30, 225);
            status.Size = new Size(300, 50);
            status.ForeColor = Color.FromArgb(100, 108, 122);
            install.Text = Lang.T("Install");
            install.Size = new Size(140, 38);
            install.Location = new Point(352, 235);
            install.BackColor = Color.FromArgb(37, 99, 235);
            install.ForeColor = Color.White;
            install.FlatStyle = FlatStyle.Flat;
            install.FlatAppearance.BorderSize = 0;
            install.Click += (s, e) => Run();
            AcceptButton = install;
            Controls.AddRange(new Control[] { title, summary, terms, start, status, install });
        }

        /// <summary>
        /// Uses the terms for the current language code and falls back to English; the text is
        /// written to a temp .txt file and opened with the default program. It does nothing if
        /// neither resource exists.
        /// </summary>
        static void ShowTerms()
        {
            var resource = "payload/TERMS-" + Lang.Code + ".txt";
            using (var input = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource) ?? Assembly.GetExecutingAssembly().GetManifestResourceStream("payload/TERMS-en.txt"))
            {
                if (input == null) return;
                var path = Path.Combine(Path.GetTempPath(), "Only Transcript - " + Lang.T("Terms of Use") + ".txt");
                using (var output = File.Create(path)) input.CopyTo(output);
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// async void because it handles the button click. Both controls are disabled first so a
        /// second install cannot start while one is running.
        /// </summary>
        async void Run()
        {
            install.Enabled = false;
            start.Enabled = false;
            UseWaitCursor = true;
            try
            {
                // Install runs on a pool thread, so each status update is passed to the UI thread
                // with BeginInvoke.
                await System.Threading.Tasks.Task.Run(() => Setup.Install(30, text => BeginInvoke(new Action(() => status.Text = text))));
                if (start.Checked) Setup.StartApp();
                Close();
            }
            catch (Exception ex)
            {
                // On failure the controls are enabled again so the user can close the app and
                // retry.
                status.Text = "";
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                install.Enabled = start.Enabled = true;
            }
            finally { UseWaitCursor = false; }
        }
    }
}
