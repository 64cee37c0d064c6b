/*
 * Builds a workflow option string: on Execute, each action URL line becomes a ~-delimited entry,
 * the entries are nested into one string, and that string is placed in a hidden text box and
 * copied to the clipboard. Load preselects the QuoteWerks login, and its combo box switches
 * between list-only and free entry depending on the item chosen. Other handlers mask or reveal the
 * password, enable the order box, widen a few controls to the form width, show version information
 * and open a chosen PDF.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace QWImport
{
    public partial class ConnectionForm : Form
    {
        public ConnectionForm()
        {
            InitializeComponent();
        }

        private void ConnectionForm_Load(object sender, EventArgs e)
        {
            // Setting a listed name runs cboLogin_TextChanged, which keeps the box list-only; the
            // hidden environment box gets its first item, Sandbox.
            cboLogin.Text = @"QuoteWerks";
            cboEnvironment.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Execute only builds and copies the option string; no import runs here.
            PopulateOptOrder();
        }

        private void cboLogin_TextChanged(object sender, EventArgs e)
        {
            // Choosing NEW clears the text and makes the box editable; choosing another item of the
            // list locks it back to list-only, while a new name is typed.
            switch (cboLogin.Text)
            {
                case "NEW":
                    // Clearing the selection also clears the text, which re-enters this handler
                    // with empty text; that falls to default with index -1 and leaves the box
                    // editable.
                    cboLogin.SelectedIndex = -1;
                    cboLogin.DropDownStyle = ComboBoxStyle.DropDown;
                    break;
                default:
                    if (cboLogin.SelectedIndex >= 0)
                        cboLogin.DropDownStyle = ComboBoxStyle.DropDownList;
                    break;
            }
        }

        private void chkShowCreds_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowCreds.Checked == true)
            {
                // '\0' turns masking off, so the password shows as plain text.
                txtPassword.PasswordChar = '\0';
            }
            else
            {
                txtPassword.PasswordChar = '*';
            }


        }

        /// <summary>
        /// Widths follow the form's outer Width, not its client area; at Width 1000 the labels and
        /// groupBox1 become 973 and the password box 891.
        /// </summary>
        private void DoResize()
        {
            lblFilePath.Width = this.Width - 27;
            lblFilterList.Width = this.Width - 27;
            txtPassword.Width = this.Width - 109;
            groupBox1.Width = this.Width - 27;
        }

        private void ConnectionForm_ResizeEnd(object sender, EventArgs e)
        {
            DoResize();
        }

        private void grpInputControls_Enter(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// The other radio buttons leave txtOrder as it was, so its enabled state reflects
        /// whichever of these two was clicked last.
        /// </summary>
        private void optCRNumber_Click(object sender, EventArgs e)
        {
            txtOrder.Enabled = false;

        }

        private void optOrderNumber_Click(object sender, EventArgs e)
        {
            txtOrder.Enabled = true;
        }

        /// <summary>
        /// Walks the lines in order, appending one entry per line and re-wrapping the accumulated
        /// string each time, so earlier entries end up nested inside later wrappers.
        /// </summary>
        public void PopulateOptOrder()
        {

            string txtURLS = txtActionURLs.Text;
            while (txtURLS.Contains("\r\n\r\n"))
            {
                txtURLS = txtURLS.Replace("\r\n\r\n", "\r\n");
            }
            string[] URLS = txtActionURLs.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string optLine = "";

            foreach (string s in URLS)
            {
                if (s == "\r\n")
                {
                    optLine = optLine + " ~[!]|Y|Opt {r}~";
                }
                else
                {
                    // A line QW,A gives ' ~QW,A~ ~SQLURL~'; with no $ORDER_NUMBER the wrap below
                    // turns it into '  ~QW,A~ ~SQLURL~~[!] '.
                    string entry = String.Format(" ~{0}~", s) + " ~SQLURL~";
                    optLine = optLine + entry;
                        if (s.Contains("$ORDER_NUMBER"))
                        {
                            // Lines with $ORDER_NUMBER append a suffix that repeats the line;
                            // "Opt Today~" is inserted only when the connection type is OLEDB.
                            optLine = String.Format("{0}~|||||{1}||Yes~  ~[!]|Y|~{2}~", optLine, cboConnectType.Text == "OLEDB" ? "Opt Today~" : "", entry);
                        }
                        else
                        {
                            // The whole string so far is wrapped, so after lines A then B, A's
                            // entry sits inside two wrappers and B's inside one.
                            optLine = String.Format(" {0}~[!] ", optLine);

                        }
                    
                }
            }

            // A single-element array puts the whole string on one line of the hidden box, which is
            // then read back for copying.
            optOrders.Lines = new string[] { optLine };

            // Only double quotes at either end are stripped; SetText refuses empty text, so an
            // empty result is not copied.
            string copied = optOrders.Text.Trim(new Char [] {'"'});
            if (copied.Length > 0)
                System.Windows.Forms.Clipboard.SetText(copied);
        }

        private void cboEnvironment_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtActionURLs_LostFocus(object sender, EventArgs e)
        {
        }

        private void grpInputControls_Enter_1(object sender, EventArgs e)
        {

        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            // Shows the form title with Application.ProductVersion on the next line.
            MessageBox.Show(this.Text + Environment.NewLine + "Version " + Application.ProductVersion, "About");
        }

        /// <summary>
        /// The chosen PDF opens in the system's viewer.
        /// </summary>
        private void btnOpenPdf_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF files (*.pdf)|*.pdf";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    System.Diagnostics.Process.Start(dialog.FileName);
                }
            }
        }

        private void optCRNumber_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optQuoteNumber_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optOrderNumber_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optOrders_TextChanged(object sender, EventArgs e)
        {
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void chkIsMultiFile_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
