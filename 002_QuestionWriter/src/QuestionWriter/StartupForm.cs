/*
 * Defines a sizable startup window that opens maximized and shows one centred italic message in a
 * label.
 */
#region

using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Shared.BaseForms;
using System.ComponentModel;
using Export;

using Shared;
using Shared.Miscellenous;

#endregion

namespace QuestionWriter
{
    /// <summary>
    ///     This is the main dialog that is shown on application startup.
    /// </summary>
    public class StartupForm : BaseForm
    {
        private Label lblMessage;
        private Container components;

        public StartupForm()
        {
            nyHIlauFbDeoQAJwKw.we56DWMYTur9C6rqcG.SLV0fFIsptsZtjvFft17();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is built only when N4kYqUxn6v(164) returns true. DockStyle.Fill keeps the
        /// label covering the whole client area, so its 294x268 size matters only before layout.
        /// </summary>
        private void InitializeComponent()
        {
            if (NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.N4kYqUxn6v(164)) 
            {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(7612), 15F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point,
                ((byte)(178)));
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8894);
            this.lblMessage.Size = new System.Drawing.Size(294, 268);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9290);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(294, 268);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9358);
            this.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9384);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
            }
        }
    }
}
