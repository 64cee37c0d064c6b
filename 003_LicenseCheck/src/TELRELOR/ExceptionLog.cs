using System;
using System.Diagnostics;

namespace TELRELOR
{
	/// <summary>
	/// Records an error met while importing; the import goes on with the next item.
	/// </summary>
	public static class ExceptionLog
	{
		public static void vHandleException(Exception ex)
		{
			Trace.TraceError("{0}: {1}", ex.GetType().Name, ex.Message);
		}
	}
}
