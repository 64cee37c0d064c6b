/*
 * A small dialog showing the program's name, its version and the edition text from Utilities,
 * which is the Basic edition's text when no licence is found.
 */
using System.Windows.Forms;
using Shared.BaseForms;
using Shared.Miscellenous;

namespace QuestionWriter
{
    /// <summary>
    /// The program's name, version and edition.
    /// </summary>
    public class About : BaseForm
    {
        public About()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = Shared.Constants.productName + "\r\nVersion " + Application.ProductVersion + "\r\n" + Shared.Miscellenous.Utilities.GetStringLicenseInfo();
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            // On a form shown with ShowDialog, clicking OK closes it with DialogResult.OK, and
            // AcceptButton lets Enter do the same.
            ok.DialogResult = DialogResult.OK;
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
            Text = Messages.GetString("About").Replace("&", "");
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
