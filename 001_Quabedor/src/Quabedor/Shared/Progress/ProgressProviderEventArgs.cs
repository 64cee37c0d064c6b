/*
 * Event data carrying a single task; ProgressManager's AddTask and KillTask handlers read it.
 */
using System;

namespace Quabedor.Shared.Progress
{
	public class ProgressProviderEventArgs : EventArgs{
		ITask _task = null;

		public ProgressProviderEventArgs(ITask task){
			_task = task;
		}

		public ITask Task{
			get{
				return _task;
			}
		}
	}
}
