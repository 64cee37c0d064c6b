using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QuestionWriter;
using Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts QuestionWriter's main window as Main does behind its licence check, with settings and
    /// temp files in a folder of the test's own, and answers the dialogs it opens.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "qw-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Dialogs = new List<string>();
        public MainForm Main;

        public Ui()
        {
            Directory.CreateDirectory(Folder);
            ProgramSettings.settingsPath = Path.Combine(Folder, "Settings.xml");
            Constants.tempPath = Path.Combine(Folder, "temp");
        }

        public MainForm Start(params string[] args)
        {
            new ApplicationInitializer().sharedInit();
            Shared.Miscellenous.Utilities.DeleteTempFiles();
            Shared.Miscellenous.Utilities.DeleteCacheFiles(false);
            Constants.loadingComplete = true;
            Main = new MainForm();
            typeof(MainForm).GetField("args", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, args);
            try
            {
                Answering(() => Main.Show());
            }
            catch (ObjectDisposedException)
            {
                // A batch run (/publishhtml, /autoactivate) exits while the window loads.
                Assert.True(Main.IsDisposed);
            }
            return Main;
        }

        public string File(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// Runs the action; every modal window it opens is noted (a message box by its message)
        /// and closed with OK (a file dialog takes the file name it was given).
        /// </summary>
        public void Answering(Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            HashSet<Form> activated = new HashSet<Form>();
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(ToForms(Application.OpenForms)))
                {
                    if (form.Modal && form.Visible && !activated.Add(form))
                    {
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Dialogs.Add(message != null ? (string)message.GetValue(form) : form.GetType().Name);
                        if (form.AcceptButton != null)
                        {
                            form.AcceptButton.PerformClick();
                        }
                        else
                        {
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                    else if (form.Modal && form.Visible)
                    {
                        // Xvfb has no window manager to activate a new window; do it as one would.
                        Form window = form;
                        window.BeginInvoke((MethodInvoker)delegate
                        {
                            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { EventArgs.Empty });
                        });
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
        }

        private static IEnumerable<Form> ToForms(FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }

        public void Dispose()
        {
            if (Main != null)
            {
                foreach (Form child in Main.MdiChildren)
                {
                    child.Dispose();
                }
                Main.Dispose();
            }
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
