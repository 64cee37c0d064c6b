/*
 * Shows a publishing run's progress lines in a list and keeps the same lines in a StringWriter,
 * with a Cancel button below. CanAbort enables or disables that button. Cancelling sets a flag
 * read by wasCancelled and aborts CompilerThread when it is alive. RestartCompile clears the list
 * and calls Start on CompilerThread only when it is set and not alive.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Shared.Controls
{
    /// <summary>
    /// Lists the progress lines of a publishing run, with a Cancel button while it may be aborted.
    /// </summary>
    public class CompilationDetails : UserControl, ICompilationStatusHandler
    {
        private ListBox lstMessages = new ListBox();
        private Button btnCancel = new Button();
        /// <summary>
        /// Gathers every line sent since construction; Reset does not clear it, so it holds the
        /// lines of all runs.
        /// </summary>
        private StringWriter writer = new StringWriter();
        private bool cancelled;

        public CompilationDetails()
        {
            lstMessages.Dock = DockStyle.Fill;
            btnCancel.Dock = DockStyle.Bottom;
            btnCancel.Text = "Cancel";
            btnCancel.Click += delegate { CancelCompile(); };
            Controls.Add(lstMessages);
            Controls.Add(btnCancel);
        }

        public Thread CompilerThread { get; set; }

        public bool CanAbort
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        public void SendMessage(string message)
        {
            lstMessages.Items.Add(message);
            writer.WriteLine(message);
        }

        public void Reset()
        {
            lstMessages.Items.Clear();
            cancelled = false;
        }

        public void ShowDialog(Form parent)
        {
            // The parent is ignored: the control is just made visible, with no modal loop.
            Show();
        }

        public void CancelCompile()
        {
            // Set before the thread check, so wasCancelled reports true even when no thread was
            // running.
            cancelled = true;
            if (CompilerThread != null && CompilerThread.IsAlive)
            {
                CompilerThread.Abort();
            }
        }

        public void RestartCompile()
        {
            Reset();
            if (CompilerThread != null && !CompilerThread.IsAlive)
            {
                CompilerThread.Start();
            }
        }

        public bool wasCancelled()
        {
            return cancelled;
        }

        public StringWriter getStringWriter()
        {
            return writer;
        }
    }
}
