/*
 * Provides event data and a delegate for log messages; the text is set at construction and is
 * read-only after that.
 */
using System;

namespace Quabedor.Shared
{
	public delegate void LogMessageHandler(object sender, LogMessageEventArgs e);
	
	public class LogMessageEventArgs : EventArgs
	{
		private string _message = "";

		public LogMessageEventArgs(string message)
		{
			this._message = message;
		}

		public string Message{get{return this._message;}}
	}
}
