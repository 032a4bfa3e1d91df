// Stand-in for the Only Transcript app, which is not part of this project. Setup installs,
// starts, stops and removes it; it only holds the app's mutex and shows one small window.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MeetingTranscript
{
    static class StandInApp
    {
        // The name Setup waits on before it replaces or removes the app's files.
        const string InstanceName = @"Local\MeetingTranscript.42D5FB38";
        const string ExitName = InstanceName + ".Exit";

        [STAThread]
        static int Main(string[] args)
        {
            if (Array.IndexOf(args, "--exit") >= 0)
            {
                // A running copy is asked to close; this start needs no window and no display.
                EventWaitHandle exit;
                if (EventWaitHandle.TryOpenExisting(ExitName, out exit))
                    using (exit) exit.Set();
                return 0;
            }
            using (var mutex = new Mutex(true, InstanceName))
            using (var exit = new EventWaitHandle(false, EventResetMode.AutoReset, ExitName))
            {
                Application.EnableVisualStyles();
                var window = new Form { Text = "Only Transcript", ClientSize = new Size(360, 120), StartPosition = FormStartPosition.CenterScreen };
                window.Controls.Add(new Label { Text = "This is a stand-in for the Only Transcript app, installed by Setup.", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                // The event is polled on the UI thread, so the window closes without a second thread.
                var poll = new System.Windows.Forms.Timer { Interval = 250 };
                poll.Tick += (s, e) => { if (exit.WaitOne(0)) window.Close(); };
                poll.Start();
                Application.Run(window);
            }
            return 0;
        }
    }
}
