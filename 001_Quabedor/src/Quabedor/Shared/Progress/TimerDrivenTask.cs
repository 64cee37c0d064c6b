using System;
using System.Windows.Forms; 

namespace Quabedor.Shared.Progress{
	/// <summary>
	/// Derivation of the Task class (ITask) able to keep track of its own value. Intended for cases where no feedback from the system
	/// for estimated progress on a task is avaible. Instead, the TimerDrivenTask uses te systems timer to keep track of elapsed time since
	/// starting the task.
	/// </summary>
	
	public class TimerDrivenTask : Task{

		/// <summary>
		/// Ticks every 250 ms, and each tick adds 250 to the elapsed count.
		/// </summary>
		private System.Timers.Timer _timer = null;
		private double _timeElapsed = 0;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="description">Description of the task</param>
		/// <param name="secondsToComplete">Estimated number of seconds to complete the task. If task does not complete during this time, the task will continue to be presented with 100%</param>
		public TimerDrivenTask(string description, int secondsToComplete, Task.AbortDelegate abortDelegate):base(description, 0,secondsToComplete, abortDelegate){
			_timer = new System.Timers.Timer(250);
			_timer.Elapsed +=new System.Timers.ElapsedEventHandler(_timer_Elapsed);
		}

		/// <summary>
		/// Starts and stops the TimerDrivenTask
		/// </summary>
		public bool Started{
			get{
				return _timer.Enabled;
			}
			set{
				_timer.Enabled = value;
			}
		}


		private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e){
			this._timeElapsed += _timer.Interval;
			// Value is whole seconds elapsed. Example: after 5 ticks (1250 ms) it is 1.
			Value = (int)this._timeElapsed /1000;
			// Through the Value setter, completion and the timer stop come only when the seconds
			// exceed SecondToComplete. Example: with 10, at 11 s.
			if(this.Completed){
				Started = false;
			}
		}

		/// <summary>
		/// Another name for MaxValue, in seconds.
		/// </summary>
		public int SecondToComplete{
			get{
				return (int)this.MaxValue;
			}
			set{
				this.MaxValue = value;
			}
		}



	}
}
