/*
 * Progress task whose value is clamped to a MinValue..MaxValue range, with a completion flag and
 * an optional abort callback. Setting Value above MaxValue clamps it and completes the task; once
 * the task is completed, writes to Value are ignored. ProgressManager.AddTask records itself as
 * the serving manager.
 */
using System;

namespace Quabedor.Shared.Progress{
	public class Task : ITask
	{
		public delegate void AbortDelegate();
		private ProgressManager _pm;
		private AbortDelegate _abortDelegate = null;
		private long _value = 0;
		private object _tag = null;
		private bool _completed=false;
		private string _description = "Just another task...";
		private long _minValue = 0;
		private long _maxValue = 100;

		public Task(string description, int minValue, int maxValue, AbortDelegate abortDelegate)
		{
			this.Description = description;
			this.MinValue = minValue;
			this.MaxValue = maxValue;
			this._abortDelegate = abortDelegate;
		}

		#region ITask Members

		public string Description
		{
			get
			{
				return _description;
			}
			set{
				_description = value;
			}
		}

		public long MinValue
		{
			get
			{
				return _minValue;
			}
			set{
				_minValue = value;
			}
		
		}

		public long MaxValue
		{
			get
			{
				return _maxValue;
			}
			set{
				_maxValue = value;
			}
		
		
		}

		public bool Completed
		{
			get
			{
				return this._completed;
			}
			set{
				
				// Completing the task moves the value to MaxValue, so the percentage then reads
				// 100; clearing Completed leaves the value unchanged.
				if(_completed == false && value == true){
					_completed = value;
					_value = MaxValue;
				}
				else{
					_completed =  value;
				}
			}
		
		
		}

		public int PercentageCompleted
		{
			get
			{
				// Example: value 50 in the range 0..200 gives 25, and value 130 in 100..200 gives
				// 30. Equal MinValue and MaxValue makes this integer division throw
				// DivideByZeroException.
				int percent = (int)((100 * (_value - MinValue)) / (MaxValue -MinValue));
				// Reading the percentage has a side effect: at 99 or more it marks the task
				// completed, which also jumps the value to MaxValue.
				if(percent >= 99 && _completed == false)this.Completed = true;
				return percent;
			}
		}

		public long Value
		{
			get
			{
				return _value;
			}
			set{
				// Example: in the range 0..100, setting 150 stores 100 and completes the task, and
				// setting -5 stores 0.
				if(!this._completed){
					_value = value;
					if(_value > this.MaxValue){
						_value = MaxValue;
						Completed = true;
					}
					else if(_value < this.MinValue)_value = MinValue;
				}
			}
		
		
		}

		public ProgressManager ProgressManager{
			get{
				return _pm;
			}
		}

		internal void SetServingProgressManager(ProgressManager pm){
			_pm = pm;
		}

		public object Tag{
			get{
				return _tag;
			}
			set{
				_tag = value;
			}
		}

		/// <summary>
		/// Does nothing when no abort delegate was given.
		/// </summary>
		public void Abort(){
			if(_abortDelegate != null)_abortDelegate();
		}

		#endregion
	}
}
