/*
 * A slot in the progress manager's task list that may hold a Task and forwards every ITask member
 * to it. While the slot is empty, getters return empty text, zeros, false or null, and setters do
 * nothing. ProgressManager puts a new task into a free slot, and on removal marks the task
 * completed and empties the slot.
 */
using System;

namespace Quabedor.Shared.Progress{
	public class TaskPlaceholder : ITask{
		Task _task = null;


		public TaskPlaceholder(){
		}

		public Task Task{
			get{
				return _task;
			}
			set{
				_task = value;
			}
		}


		#region ITask Members

		public string Description
		{
			get
			{
				if(_task != null)return _task.Description;
				return "";
			}
			set
			{
				if(_task != null)_task.Description = value;
			}
		}

		public long MinValue
		{
			get
			{
				if(_task != null)return _task.MinValue;
				return 0;
			}
			set
			{
				if(_task != null)_task.MinValue=value;
			}
		}

		public long MaxValue
		{
			get
			{
				if(_task != null)return _task.MaxValue;
				return 0;
			}
			set
			{
				if(_task != null)_task.MaxValue=value;
			}
		}

		public bool Completed
		{
			get
			{
				return _task != null && _task.Completed;
			}
			set
			{
				// Forwarding true also jumps the held task's value to its maximum.
				if(_task != null)_task.Completed=value;
			}
		}

		public int PercentageCompleted
		{
			get
			{
				if(_task != null)return _task.PercentageCompleted;
				return 0;
			}
		}

		public long Value
		{
			get
			{
				if(_task != null)return _task.Value;
				return 0;
			}
			set
			{
				if(_task != null)_task.Value=value;
			}
		}

		public ProgressManager ProgressManager{
			get{
				if(_task != null)return _task.ProgressManager;
				return null;
			}
		}

		public object Tag{
			get{
				if(_task != null)return _task.Tag;
				return null;
			}
			set{
				if(_task != null)_task.Tag = value;
			}
		}

		public void Abort(){
			// On an empty slot, Abort does nothing.
			if(_task != null)_task.Abort();
		}

		#endregion
	}
}
