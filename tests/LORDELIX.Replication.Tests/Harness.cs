using LORDELIX.Replication.Forms;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORDELIX.Replication.Tests
{
    /// <summary>
    /// The machine the tests run on: a registry, a config home and PostgreSQL installs of their own, under one folder.
    /// Mono reads MONO_REGISTRY_PATH once and keeps the keys it opened, so the folder is set once and every test lays
    /// its installs out at the same paths.
    /// </summary>
    static class Machine
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "lordelix-tests");

        static Machine()
        {
            // Runs once per test run, so the folder starts empty of what an earlier run left.
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        }

        public static string Repo
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // If no parent holds stubs, GetDirectoryName gives null at the root and
                // Path.Combine throws.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>
        /// Lays out a fresh install (stubs/PostgreSQL/install.sh), which registers the service; returns its data folder.
        /// </summary>
        public static string Install(string name)
        {
            string dir = Path.Combine(Root, name);
            // Removes an earlier install of the same name so the script lays it out from nothing.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Process install = Process.Start(new ProcessStartInfo("sh", Path.Combine(Repo, "stubs", "PostgreSQL", "install.sh") + " " + dir) { UseShellExecute = false });
            install.WaitForExit();
            // A script that fails stops the test here, before any form opens.
            Assert.Equal(0, install.ExitCode);
            return Path.Combine(dir, "data");
        }
    }

    static class Ui
    {
        /// <summary>
        /// Runs the action on a UI thread of its own and rethrows what it threw.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            // Windows Forms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static Control Find(Control form, string name)
        {
            // Searches nested controls too; a name that matches nothing throws
            // IndexOutOfRangeException.
            return form.Controls.Find(name, true)[0];
        }

        public static void Click(Control form, string name)
        {
            ((Button)Find(form, name)).PerformClick();
        }

        /// <summary>
        /// Clicks the side button ("..." or "Lấy IP") of an EditBox.
        /// </summary>
        public static void ClickSide(Control form, string name)
        {
            // Single throws unless the EditBox holds exactly one button.
            Find(form, name).Controls.OfType<Button>().Single().PerformClick();
        }

        /// <summary>
        /// Opens FrmReplication as Program does, answers its password dialog, and hands it on.
        /// </summary>
        public static void Open(Action<FrmReplication> action)
        {
            Run(() =>
            {
                using (FrmReplication form = new FrmReplication())
                {
                    // Show raises Load, which opens the password dialog; the configured password
                    // answers it.
                    Answer(form.Show, ConfigurationManager.AppSettings["Password"]);
                    action(form);
                }
            });
        }

        /// <summary>
        /// Runs the action while answering each modal dialog it opens with the next reply: the button to click on a
        /// message box, the folder to choose in a folder dialog, the password to type into FrmPass. Returns what each
        /// dialog said ("caption: message", the folder dialog's title, or "FrmPass").
        /// </summary>
        public static List<string> Answer(Action action, params string[] replies)
        {
            List<string> seen = new List<string>();
            Queue<string> queue = new Queue<string>(replies);
            bool pending = false;
            // A Windows Forms timer ticks on this thread's message loop, which a modal dialog
            // keeps pumping, so it can act while the action is blocked in ShowDialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                Form box = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                Form folder = open.FirstOrDefault(f => f.GetType().Name == "DialogForm");
                FrmPass pass = open.OfType<FrmPass>().FirstOrDefault();
                // Message boxes and folder dialogs are answered even with no replies left; FrmPass
                // only while a reply remains.
                if (pending || box == null && folder == null && (pass == null || queue.Count == 0))
                    return;
                // An empty queue gives null, which matches no button, so a message box then gets
                // its first button.
                string reply = queue.Count > 0 ? queue.Dequeue() : null;
                Button button;
                if (box != null)
                {
                    // The message text is read from Mono's private field of its message box form.
                    seen.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    Button[] buttons = box.Controls.OfType<Button>().ToArray();
                    button = buttons.FirstOrDefault(b => b.Text == reply) ?? buttons[0];
                }
                else if (folder != null)
                {
                    // Mono's FolderBrowserDialog: the folder is chosen through its SelectedPath, then OK
                    seen.Add(folder.Text);
                    ((FolderBrowserDialog)folder.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(folder)).SelectedPath = reply;
                    button = folder.Controls.OfType<Button>().First(b => b.Text == "OK");
                }
                else
                {
                    seen.Add(pass.Name);
                    Find(pass, "txtPass").Text = reply;
                    button = (Button)Find(pass, "btnOK");
                }
                // clicked from the message loop, not from this tick: Mono fires no tick while one runs
                pending = true;
                button.BeginInvoke((Action)delegate
                {
                    // Cleared before the click, since a click that leads to another dialog returns
                    // only when that one closes.
                    pending = false;
                    button.PerformClick();
                });
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposed even if the action throws, so no stray timer answers dialogs of later
                // tests.
                timer.Dispose();
            }
            return seen;
        }
    }
}
