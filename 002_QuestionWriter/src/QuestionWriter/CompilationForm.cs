using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Shared;
using Shared.Miscellenous;

namespace QuestionWriter
{
    public class CompilationForm : Shared.BaseForms.BaseForm,
        Shared.ICompilationStatusHandler
    {
        private Shared.Controls.CompilationDetails CompilationDetailsControl;

        private System.ComponentModel.Container components = null;

        private StringWriter StringWriter;


        public CompilationForm()
        {
            InitializeComponent();
            // Cross-thread checks are turned off; SendMessage and Reset hand a call from the
            // compiling thread over to this form's thread through Invoke.
            CheckForIllegalCrossThreadCalls = false;
            // One writer is kept for the life of the form, and getStringWriter always returns this
            // same instance.
            StringWriter = new StringWriter();
        }

        #region Windows Form Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method will create the form elements
        /// that the dialog will show and add them to the form
        /// </summary>
        private void InitializeComponent()
        {
            this.CompilationDetailsControl = new Shared.Controls.CompilationDetails();
            this.SuspendLayout();
            // 
            // CompilationDetails1
            // 
            this.CompilationDetailsControl.CanAbort = true;
            this.CompilationDetailsControl.CompilerThread = null;
            this.CompilationDetailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompilationDetailsControl.Location = new System.Drawing.Point(0, 0);
            this.CompilationDetailsControl.Name = "CompilationDetails1";
            this.CompilationDetailsControl.Size = new System.Drawing.Size(400, 142);
            this.CompilationDetailsControl.TabIndex = 0;
            // 
            // CompilationForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(400, 142);
            this.Controls.Add(this.CompilationDetailsControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = false;
            this.Name = "CompilationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Text = Messages.GetString("CompilationForm");
            this.ResumeLayout(false);


        }
        #endregion

        #region ICompilationStatusHandler Members

        /// <summary>
        /// Exposes the embedded control itself, so callers can reach it without going through this
        /// form's forwarding methods.
        /// </summary>
        public Shared.ICompilationStatusHandler CompilationDetails
        {
            get
            {
                return (this.CompilationDetailsControl);
            }
        }

        /// <summary>
        /// Sends a message about the current status
        /// </summary>
        /// <param name="message">The message</param>
        public void SendMessage(string message)
        {
            // Empty status text is dropped here and never reaches the control; a null message is
            // still forwarded.
            if (message == "")
                return;
            if (InvokeRequired)
            {
                Invoke(new System.Action<string>(SendMessage), message);
                return;
            }
            CompilationDetailsControl.SendMessage(message);
        }

        /// <summary>
        /// clears the current messages
        /// </summary>
        public void Reset()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Reset));
                return;
            }
            CompilationDetailsControl.Reset();
        }

        /// <summary>
        /// Show the form
        /// </summary>
        public void ShowDialog(Form parent)
        {
            // The embedded control is made visible before the modal loop starts, because
            // ShowDialog blocks until the form closes.
            CompilationDetailsControl.Show();
            // With no owner the dialog is shown unowned, so it is not tied to any parent window.
            if (parent != null)
                base.ShowDialog(parent);
            else
                base.ShowDialog();
        }
        /// <summary>
        /// gets the compiler thread
        /// </summary>
        public Thread CompilerThread
        {
            get
            {
                return (CompilationDetailsControl.CompilerThread);
            }
            set
            {
                CompilationDetailsControl.CompilerThread = value;
            }
        }
        /// <summary>
        /// determines if we can cancel or not
        /// </summary>
        public bool CanAbort
        {
            get
            {
                return (CompilationDetailsControl.CanAbort);
            }
            set
            {
                CompilationDetailsControl.CanAbort = value;
            }
        }
        /// <summary>
        /// Cancels the compile process
        /// </summary>
        public void CancelCompile()
        {
            CompilationDetailsControl.CancelCompile();
        }
        /// <summary>
        /// Restarts the compilation
        /// </summary>
        public void RestartCompile()
        {
            CompilationDetailsControl.RestartCompile();
        }
        /// <summary>
        /// Hides by clearing Visible, which ends a modal ShowDialog without disposing the form, so
        /// it can be shown again.
        /// </summary>
        public void Hide()
        {
            this.Visible = false;
        }

        #endregion

        #region ICompilationProgress Members

        /// <summary>
        /// Returns true if the compile was cancelled
        /// </summary>
        /// <returns></returns>
        public bool wasCancelled()
        {
            return (CompilationDetailsControl.wasCancelled());
        }

        #endregion


        #region ICompilationStatusHandler Members


        public StringWriter getStringWriter()
        {
            return (StringWriter);
        }

        /// <summary>
        /// The interface Show maps onto the modeless Form.Show, unlike ShowDialog(Form) above.
        /// </summary>
        void ICompilationStatusHandler.Show()
        {
            Show();
        }

        #endregion
    }
}
