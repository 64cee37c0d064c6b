/*
 * Event data carrying a boolean result and an optional exception; the one-argument constructor
 * leaves Exception null.
 */
using System;

namespace Quabedor.Shared.Async{
	public class AsyncResultEventArgs : EventArgs
	{
		public readonly bool Result;
		public readonly Exception Exception;
		public AsyncResultEventArgs(bool result)
		{
			this.Result = result;
		}

		public AsyncResultEventArgs(bool result, Exception exc)
		{
			this.Result = result;
			this.Exception = exc;
		}
	}
}
