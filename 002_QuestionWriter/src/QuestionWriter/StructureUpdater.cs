/*
 * Modal dialog that runs a FileStructureUpdater's UpdateFileStructure once, on its first
 * activation, then shows an information box and closes itself. Update shows it over a parent.
 * ShowDialog blocks until the form closes, so Update returns the updater's result. The Closing
 * handler and the hidden control box stop the user from closing the dialog before the update has
 * started.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Export;
using Shared;
using Shared.BaseForms;
using Shared.Miscellenous;

namespace QuestionWriter
{
    public class StructureUpdater : BaseForm
    {
        FileStructureUpdater updater;
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private bool _OK;
        /// <summary>
        /// Activated fires again whenever the form regains focus, for example after the message box
        /// closes, so this flag keeps the update from running twice.
        /// </summary>
        private bool _activated;
        private bool _updated;

        public StructureUpdater()
        {
            nyHIlauFbDeoQAJwKw.we56DWMYTur9C6rqcG.SLV0fFIsptsZtjvFft17();
            InitializeComponent();
        }

        public StructureUpdater(FileStructureUpdater updater)
            : this()
        {
            nyHIlauFbDeoQAJwKw.we56DWMYTur9C6rqcG.SLV0fFIsptsZtjvFft17();
            this.updater = updater;
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!_activated)
            {
                _activated = true;
                // Set before the Close call below, so the Closing handler lets that close through.
                _OK = true;
                _updated = updater.UpdateFileStructure();
                MessageBox.Show(Messages.GetString(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9422)), Messages.GetString(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9472)),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
        }
        public bool Update(Form parent)
        {
            this.ShowDialog(parent);
            return _updated;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            if (NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.N4kYqUxn6v(168))
            {
                this.lblMessage = new System.Windows.Forms.Label();
                this.SuspendLayout();

                this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lblMessage.Font = new System.Drawing.Font(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(7612), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(178)));
                this.lblMessage.Location = new System.Drawing.Point(0, 0);
                this.lblMessage.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8894);
                this.lblMessage.Size = new System.Drawing.Size(282, 104);
                this.lblMessage.TabIndex = 0;
                this.lblMessage.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9532);
                this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // StructureUpdater
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(282, 104);
                this.ControlBox = false;
                this.Controls.Add(this.lblMessage);
                this.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9614);
                this.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9650);
                this.Closing += new System.ComponentModel.CancelEventHandler(this.StructureUpdater_Closing);
                this.ResumeLayout(false);
            }
        }
        /// <summary>
        /// Cancels every close attempted while _OK is still false.
        /// </summary>
        private void StructureUpdater_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_OK)
            {
                e.Cancel = true;
            }
        }
    }

}
