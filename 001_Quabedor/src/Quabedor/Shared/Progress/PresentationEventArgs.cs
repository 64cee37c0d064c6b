/*
 * Event data that gives progress presentation handlers the ProgressManager raising the event.
 */
using System;

namespace Quabedor.Shared.Progress{
	public class PresentationEventArgs : EventArgs
	{
		private ProgressManager _pm = null;

		public PresentationEventArgs(ProgressManager pm)
		{
			_pm = pm;
		}

		public ProgressManager ProgressManager{
			get{
				return _pm;
			}
		}
	}
}
