/*
 * Provides event data and a delegate for asking a handler to show a Windows Forms form, which the
 * args carry read-only.
 */
using System;
using System.Windows.Forms;

namespace Quabedor.Shared
{
	public delegate void ShowFormHandler(object sender, ShowFormEventArgs e);

	public class ShowFormEventArgs : EventArgs
	{
		private Form _form = null;

		public ShowFormEventArgs(Form form)
		{
			this._form = form;
		}

		public Form Form{get{return this._form;}}
	}
}
