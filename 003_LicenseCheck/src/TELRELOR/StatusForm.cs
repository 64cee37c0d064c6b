using System.Windows.Forms;

namespace TELRELOR
{
	/// <summary>
	/// Lists the status lines of an import; it shows itself when it is created.
	/// </summary>
	public class StatusForm : Form
	{
		private ListBox lstStatus = new ListBox();

		public StatusForm()
		{
			this.Text = "Import";
			this.Size = new System.Drawing.Size(400, 300);
			this.lstStatus.Dock = DockStyle.Fill;
			this.Controls.Add(this.lstStatus);
			this.Show();
		}

		public void Addtext(string text)
		{
			lstStatus.Items.Add(text);
			Application.DoEvents();
		}

		public void CloseForm()
		{
			this.Close();
		}
	}
}
