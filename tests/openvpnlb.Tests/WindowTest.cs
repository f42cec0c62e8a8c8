/*
 * Serves as the base for the window tests. Each instance gets a fresh temporary root whose config,
 * data and state folders are handed to the app and the tools through environment variables. A
 * WinForms timer answers message boxes and exit dialogs as they appear. Open shows frmMain and
 * records each new text of its status label in Statuses. WaitFor and Pump run the message loop on
 * the test thread so events and timers fire. PATH and the other variables are process-wide, so
 * parallel test runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace openvpnlb.Tests {
    // Opens frmMain as Program does, on the stand-ins in stubs/: the config folder and the
    // stand-ins' state live in a new temporary folder for each test.
    public abstract class WindowTest : IDisposable {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this value is ready
        /// when it is prepended to PATH.
        /// </summary>
        protected static readonly string StubsDirectory = FindStubsDirectory();
        protected readonly string StateDirectory;
        protected readonly List<string> Statuses = new List<string>();
        protected readonly List<string> Dialogs = new List<string>();
        protected DialogResult ExitAnswer = DialogResult.Cancel;
        private readonly List<frmMain> forms = new List<frmMain>();
        /// <summary>
        /// A Forms timer only ticks while messages are pumped, so dialogs get answered inside
        /// WaitFor, Pump or a modal dialog's own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogWatcher = new System.Windows.Forms.Timer { Interval = 50 };

        static WindowTest() {
            Environment.SetEnvironmentVariable("PATH", StubsDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8380");
        }

        protected WindowTest() {
            // The "N" format gives 32 hex digits without dashes, so each test instance gets its
            // own folder under openvpnlb-tests.
            string root = Path.Combine(Path.GetTempPath(), "openvpnlb-tests", Guid.NewGuid().ToString("N"));
            StateDirectory = Path.Combine(root, "state");
            // These overwrite the previous instance's values, which is only sound because tests
            // run one at a time.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            Environment.SetEnvironmentVariable("OPENVPNLB_STUB_STATE", StateDirectory);
            dialogWatcher.Tick += AnswerDialogs;
            dialogWatcher.Start();
        }

        private static string FindStubsDirectory() {
            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // If no ancestor has a stubs folder, Parent becomes null above the root and the next
            // check throws NullReferenceException.
            while (!Directory.Exists(Path.Combine(directory.FullName, "stubs"))) {
                directory = directory.Parent;
            }
            return Path.Combine(directory.FullName, "stubs");
        }

        protected frmMain Open() {
            frmMain form = new frmMain();
            forms.Add(form);
            // Attaching the handler before Show also captures status texts set while the form
            // loads.
            ToolStripItem status = Find<StatusStrip>(form, "statusStrip1").Items["toolStripStatusLabel2"];
            status.TextChanged += delegate { Statuses.Add(status.Text); };
            form.Show();
            Pump(500);
            return form;
        }

        protected static T Find<T>(Form form, string name) where T : Control {
            // Single throws when the name matches no control or several, so a renamed control
            // fails at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static T Field<T>(frmMain form, string name) {
            // GetField returns null for an unknown name, and the GetValue call then throws.
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected void Connect(frmMain form, string line, string userName, string password) {
            ComboBox cmbLine = Find<ComboBox>(form, "cmbLine");
            cmbLine.SelectedIndex = cmbLine.FindStringExact(line);
            Find<TextBox>(form, "txtUserName").Text = userName;
            Find<TextBox>(form, "txtPassWord").Text = password;
            Statuses.Clear();
            Find<Button>(form, "butOK").PerformClick();
            // First waits for a status showing a dial attempt or a proxy mode, then for the expiry
            // label to leave its querying text. Pump lets the remaining events settle.
            WaitFor(() => Statuses.Any(s => s.StartsWith("拨号") || s.Contains("代理模式") || s.Contains("只代理国外")));
            WaitFor(() => Find<Label>(form, "labelExpireValue").Text != "查询中...");
            Pump(300);
        }

        protected static void WaitFor(Func<bool> condition, int timeoutMilliseconds = 20000) {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMilliseconds);
            while (!condition()) {
                // Checking the deadline before each pump means a condition that never holds fails
                // the test with this message instead of hanging.
                Assert.True(DateTime.Now < end, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected static void Pump(int milliseconds) {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected string ReadState(string fileName) {
            string path = Path.Combine(StateDirectory, fileName);
            // A missing file reads as empty, so assertions fail on content rather than throwing.
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        private void AnswerDialogs(object sender, EventArgs e) {
            // ToList takes a copy because closing a dialog removes it from OpenForms during the
            // loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList()) {
                // Message boxes are matched by runtime type name, and their text is read from the
                // private msgbox_text field by reflection.
                if (dialog.GetType().Name == "MessageBoxForm") {
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Dialogs.Add(dialog.Text + ": " + text.GetValue(dialog));
                    dialog.Close();
                } else if (dialog is ModernExitDialog) {
                    Dialogs.Add(dialog.Text);
                    // Single requires exactly one button carrying the requested DialogResult.
                    dialog.Controls.OfType<Button>().Single(b => b.DialogResult == ExitAnswer).PerformClick();
                }
            }
        }

        public void Dispose() {
            // Pumping first lets events from the test's last step finish before the forms are
            // disposed. The timer goes last, so dialogs keep being answered until then.
            Pump(300);
            foreach (frmMain form in forms) {
                form.Dispose();
            }
            dialogWatcher.Dispose();
        }
    }
}
