/*
 * Dialog that takes a server root, a user name and a password and checks them by posting a form
 * body to the server. On OK, the escaped credentials go to the root plus a fixed path, and the
 * reply is parsed as an integer into BytesToUse. The e-mail and server are then stored in
 * ProgramSettings, and the password only when the remember box is ticked, before the dialog closes
 * with OK. Any failure shows a message and leaves the dialog open.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Shared;
using Shared.Miscellenous;
using Export;


#endregion

namespace QuestionWriter

{
    /// <summary>
    ///     Displays login information for user sync
    /// </summary>
    public class TrackerInfo : Form
    {
        private TextBox tbUser;
        private TextBox tbRoot;
        private Label lblStudent;
        private Label lblScore;
        private Label lblQuestionText;
        private TextBox tbPassword;
        private CheckBox cbRemember;
        private Button cmdCancel;
        private Button cmdOk;
        private LinkLabel lnkForgetyour;
        /// <summary>
        /// Stays 0 unless a server reply was parsed successfully.
        /// </summary>
        private int BytesToUse;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private Container components;

        public string getUserName()
        {
            return tbUser.Text;
        }

        public string getRootServer()
        {
            return tbRoot.Text;
        }

        public string getPassword()
        {
            return tbPassword.Text;
        }

        public int getBytesAvailable()
        {
            return BytesToUse;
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
        /// Controls are built only when N4kYqUxn6v(156) returns false. AcceptButton and
        /// CancelButton map Enter and Escape to OK and Cancel. Cancel closes the modal dialog
        /// through its DialogResult alone, with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            if (NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.N4kYqUxn6v(156)) { }
            else
            {
                this.tbRoot = new System.Windows.Forms.TextBox();
                this.lblQuestionText = new System.Windows.Forms.Label();
                this.tbUser = new System.Windows.Forms.TextBox();
                this.lblStudent = new System.Windows.Forms.Label();
                this.lblScore = new System.Windows.Forms.Label();
                this.tbPassword = new System.Windows.Forms.TextBox();
                this.cbRemember = new System.Windows.Forms.CheckBox();
                this.cmdCancel = new System.Windows.Forms.Button();
                this.cmdOk = new System.Windows.Forms.Button();
                this.lnkForgetyour = new System.Windows.Forms.LinkLabel();
                base.SuspendLayout();
                this.tbRoot.Location = new System.Drawing.Point(8, 24);
                this.tbRoot.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8838);
                this.tbRoot.Size = new System.Drawing.Size(240, 20);
                this.tbRoot.TabIndex = 11;
                this.tbRoot.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8838);
                this.lblQuestionText.Location = new System.Drawing.Point(8, 8);
                this.lblQuestionText.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8858);
                this.lblQuestionText.Size = new System.Drawing.Size(264, 16);
                this.lblQuestionText.TabIndex = 10;
                this.lblQuestionText.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8858);
                this.tbUser.Location = new System.Drawing.Point(8, 72);
                this.tbUser.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8874);
                this.tbUser.Size = new System.Drawing.Size(240, 20);
                this.tbUser.TabIndex = 3;
                this.tbUser.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8874);
                this.lblStudent.Location = new System.Drawing.Point(8, 56);
                this.lblStudent.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8894);
                this.lblStudent.Size = new System.Drawing.Size(264, 16);
                this.lblStudent.TabIndex = 2;
                this.lblStudent.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8894);
                this.lblScore.Location = new System.Drawing.Point(8, 104);
                this.lblScore.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8910);
                this.lblScore.Size = new System.Drawing.Size(264, 24);
                this.lblScore.TabIndex = 5;
                this.lblScore.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8910);
                this.tbPassword.Location = new System.Drawing.Point(8, 120);
                this.tbPassword.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8926);
                this.tbPassword.PasswordChar = '*';
                this.tbPassword.Size = new System.Drawing.Size(240, 20);
                this.tbPassword.TabIndex = 4;
                this.tbPassword.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8926);
                this.cbRemember.Location = new System.Drawing.Point(8, 152);
                this.cbRemember.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8946);
                this.cbRemember.Size = new System.Drawing.Size(240, 16);
                this.cbRemember.TabIndex = 6;
                this.cbRemember.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8946);
                this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.cmdCancel.Location = new System.Drawing.Point(106, 176);
                this.cmdCancel.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8590);
                this.cmdCancel.Size = new System.Drawing.Size(70, 24);
                this.cmdCancel.TabIndex = 7;
                this.cmdCancel.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8590);
                this.cmdOk.Location = new System.Drawing.Point(184, 176);
                this.cmdOk.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8968);
                this.cmdOk.Size = new System.Drawing.Size(64, 24);
                this.cmdOk.TabIndex = 8;
                this.cmdOk.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8968);
                this.cmdOk.Click += new System.EventHandler(this.OKBtn_Click);
                this.lnkForgetyour.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
                this.lnkForgetyour.Location = new System.Drawing.Point(8, 184);
                this.lnkForgetyour.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8986);
                this.lnkForgetyour.Size = new System.Drawing.Size(96, 16);
                this.lnkForgetyour.TabIndex = 9;
                this.lnkForgetyour.TabStop = true;
                this.lnkForgetyour.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(8986);
                this.lnkForgetyour.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkForgetyour_LinkClicked);
                this.AcceptButton = this.cmdOk;
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.CancelButton = this.cmdCancel;
                this.ClientSize = new System.Drawing.Size(256, 204);
                this.ControlBox = false;
                this.Controls.Add(this.lnkForgetyour);
                this.Controls.Add(this.cmdOk);
                this.Controls.Add(this.cmdCancel);
                this.Controls.Add(this.cbRemember);
                this.Controls.Add(this.tbPassword);
                this.Controls.Add(this.tbUser);
                this.Controls.Add(this.lblScore);
                this.Controls.Add(this.lblStudent);
                this.Controls.Add(this.lblQuestionText);
                this.Controls.Add(this.tbRoot);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9010);
                this.ShowInTaskbar = false;
                this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9010);
                this.Load += new System.EventHandler(this.TrackerInfo_Load);
                base.ResumeLayout(false);
            }

        }

        private void lnkForgetyour_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts a process with two fixed strings as file and arguments, then clicks Cancel so
            // the dialog closes with a Cancel result.
            System.Diagnostics.Process.Start(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9036), NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9056));
            this.cmdCancel.PerformClick();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.N4kYqUxn6v(160)) { }
            else
            {
                try
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        ASCIIEncoding encoding = new ASCIIEncoding();
                        // Both values are escaped so that an & or = inside them cannot split the
                        // fields; a password a&b is sent as a%26b, and the escaped text is pure
                        // ASCII.
                        string data = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(3002) + Uri.EscapeDataString(this.getUserName()) + NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(3024) + Uri.EscapeDataString(this.getPassword());
                        byte[] body = encoding.GetBytes(data);
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(this.getRootServer() + NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9168));
                        request.Method = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(3130);
                        request.ContentType = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(3142);
                        // Must equal the number of bytes written below and be set before the
                        // request stream is opened.
                        request.ContentLength = body.Length;
                        Stream requestStream = request.GetRequestStream();
                        requestStream.Write(body, 0, body.Length);
                        requestStream.Close();
                        try
                        {
                            // A non-success status makes GetResponse throw, and the inner catch
                            // turns that into a message.
                            WebResponse response = request.GetResponse();
                            Stream responseStream = response.GetResponseStream();
                            StreamReader reader = new System.IO.StreamReader(responseStream);
                            string reply = reader.ReadToEnd();
                            // Closed before the reply is parsed, so a reply that is not a number
                            // still releases the connection.
                            reader.Close();
                            response.Close();
                            // Parsing runs before any setting is saved, so a non-numeric reply
                            // leaves ProgramSettings untouched. A reply of 1048576 followed by a
                            // newline still parses, because surrounding whitespace is allowed.
                            this.BytesToUse = Int32.Parse(reply);
                            Shared.ProgramSettings.QWTEmail = this.getUserName();
                            Shared.ProgramSettings.QWTServer = this.getRootServer();
                            // When the box is unticked, the stored password is left as it was, not
                            // cleared.
                            if (this.cbRemember.Checked)
                                Shared.ProgramSettings.QWTPassword = this.getPassword();
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        } // try
                        catch (System.Exception f1)
                        {
                            MessageBox.Show(Shared.Miscellenous.Messages.GetString(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9216)));
                        }
                    } // try
                    catch (System.Exception f1)
                    {
                        // Reached for failures before the response stage, such as an invalid root
                        // URL or a refused connection while the request stream is opened.
                        MessageBox.Show(Shared.Miscellenous.Messages.GetString(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9250)));
                    }
                }
                finally
                {
                    // Restores the cursor on every path, including both error messages.
                    this.Cursor = Cursors.Arrow;
                }
            }

        }

        private void TrackerInfo_Load(object sender, EventArgs e)
        {

        }

    } //end public class TrackerInfo
} //end namespace QuestionWriter
