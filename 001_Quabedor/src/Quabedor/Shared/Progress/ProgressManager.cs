using System;
using System.Collections;

namespace Quabedor.Shared.Progress{
	/// <summary>
	/// Process-wide singleton that tracks tasks for display. A 100 ms timer raises Changed while
	/// presentation runs. Presentation starts when the first real task arrives and ends when none
	/// remain.
	/// </summary>
	public class ProgressManager
	{
		public delegate void PresentationEventHandler(object sender, PresentationEventArgs e);
		public event PresentationEventHandler InitPresentation;
		public event PresentationEventHandler QuitPresentation;
		public event PresentationEventHandler Changed;
		private ArrayList _taskList = new ArrayList();
		private static ProgressManager _instance = null;
		private System.Timers.Timer _timer;
		private bool _progressRunning = false;
		private double _elapsedMilliSecs = 0;
		private bool _privateProgress = false;

		private ProgressManager(){
			_timer = new System.Timers.Timer(100);
			_timer.Elapsed +=new System.Timers.ElapsedEventHandler(_timer_Elapsed);
		}

		/// <summary>
		/// Creates the shared instance on the first call.
		/// </summary>
		public static ProgressManager GetInstance(){
			if(_instance == null)_instance = new ProgressManager();
			return _instance;
		}

		/// <summary>
		/// If the task is a TaskPlaceholder, the placeholder is added to the end of the task list.
		/// 
		/// If the task is a normal Task, the task is put into the first free placeholder. Or, if there are no free
		/// placeholders, the task is added to the end of the task list.
		/// </summary>
		public int AddTask(ITask task){
			int pIndex = 0;
			lock(_taskList.SyncRoot){
			
				// A placeholder reserves a slot and never starts presentation by itself.
				if(task is TaskPlaceholder){
					pIndex = _taskList.Add(task);
				}
				else if(task is Task){
                    ((Task)task).SetServingProgressManager(this);
					// Filling a free placeholder keeps the list length, so the returned value is
					// the list count, not the slot's position. Example: three entries with a free
					// placeholder second gives 3.
					TaskPlaceholder ph = GetFreeTaskPlaceHolder();
					if(ph != null){
						ph.Task = (Task)task;
						pIndex = CountTaskCol;
					}
					else{
						pIndex = _taskList.Add(task);
					}
					// Start does nothing while already running, so every add may call it.
					if(this.CountTask > 0)Start();
				}

				return pIndex;
			}
		}

		private TaskPlaceholder GetFreeTaskPlaceHolder(){
			foreach(ITask pack in _taskList){
				if(pack is TaskPlaceholder && ((TaskPlaceholder)pack).Task == null){
					return (TaskPlaceholder) pack;
				}
			}
			return null;
		}

		/// <summary>
		/// Counts real tasks only and skips empty placeholders. Example: [task, empty placeholder,
		/// filled placeholder] gives 2.
		/// </summary>
		public int CountTask{
			get{
				int tasks = 0;
				foreach(ITask task in _taskList){
					if(task is TaskPlaceholder){
						if(((TaskPlaceholder)task).Task != null)tasks++;
					}
					else if(task is Task){
						tasks++;
					}
				}
				return tasks;
			}
		}

		/// <summary>
		/// Counts every entry, empty placeholders included.
		/// </summary>
		public int CountTaskCol{
			get{
				return _taskList.Count;
			}
		}

		public void AddTask(object sender, ProgressProviderEventArgs e){
			AddTask(e.Task);
		}

		/// <summary>
		/// A task listed directly is removed. A task held by a placeholder is marked completed and
		/// taken out of it, so the placeholder is free for reuse.
		/// </summary>
		public void RemoveTask(ITask task){
			lock(_taskList.SyncRoot){
			
				if(_taskList.Contains(task)){
					_taskList.Remove(task);
				}
				else{
					foreach(ITask h in _taskList){
						if(h is TaskPlaceholder){
							TaskPlaceholder placeHolder = (TaskPlaceholder)h;
							if(placeHolder != null && placeHolder.Task != null && placeHolder.Task.Equals(task)){
								placeHolder.Completed = true;
								placeHolder.Task = null;
								break;
							}
						}
					}
				}

			
				// Presentation ends once no real task remains.
				if(CountTask == 0){
					Stop();
				}
			}
		}

		/// <summary>
		/// Looks only at direct entries; a task held by a placeholder is not found.
		/// </summary>
		public bool TaskExists(ITask task){
			return _taskList.Contains(task);
		}

		public void KillTask(object sender, ProgressProviderEventArgs e){
			RemoveTask(e.Task);
		}

		/// <summary>
		/// Scans from the end for the latest task with a value above zero. If none has one, it
		/// returns the first entry, which may be an empty placeholder. With an empty list it
		/// returns a completed "Ready" task at 100 that is not added to the list.
		/// </summary>
		public ITask GetCurrentTask1(){
			lock(_taskList.SyncRoot){
				for(int i=_taskList.Count-1;i>=0;i--){
					if(_taskList[i] is TaskPlaceholder){
						if(((TaskPlaceholder)_taskList[i]).Task == null)continue;
						Task task =((TaskPlaceholder)_taskList[i]).Task;
						if( task.Value > 0){
							return task;
						}
					}
					else{
						if(((Task)_taskList[i]).Value >0){
							return (ITask)_taskList[i];
						}
					}
				}
				if(_taskList.Count > 0)return (ITask)_taskList[0];
				else {
					Task t = new Task("Ready",0,100,null);
					t.Completed = true;
					t.Value=100;
					return t;
				}

			}
		}

		/// <summary>
		/// Returns the first unfinished task in list order, skipping empty placeholders. If every
		/// task is finished or the list is empty, it returns a new started 10-second timer task
		/// that is not in the list.
		/// </summary>
		public ITask GetCurrentTask(){
			lock(_taskList.SyncRoot){
				ITask lastTask = null;
				foreach(ITask p in _taskList){
					if(p is TaskPlaceholder){
						if(((TaskPlaceholder)p).Task != null){
							if(!p.Completed)return p;
							if(lastTask == null)lastTask =p;
						}
					}
					else{
						if(!p.Completed)return p;
						if(lastTask == null)lastTask =p;
					}
				}
				TimerDrivenTask retVal = new TimerDrivenTask("Checking printer status..",10,null);
				retVal.Started = true;
				return retVal;
			}
		}
		
		/// <summary>
		/// Does not stop the timer or raise QuitPresentation; IsRunning keeps its value.
		/// </summary>
		public void ClearAllTasks(){
			lock(_taskList.SyncRoot){
				_taskList.Clear();
			}
		}

		/// <summary>
		/// Attempts to abort all tasks by calling Abort on each task object in the task list.
		/// </summary>
		public void Abort(){
			// An exception from one task's abort delegate is ignored, and later tasks are still
			// aborted.
			lock(_taskList.SyncRoot){
				foreach(ITask task in _taskList){
					try{
						task.Abort();
					}
					catch(Exception){}
				}
			}
		}


		public bool IsRunning{
			get{
				return _progressRunning;
			}
		}

		/// <summary>
		/// Adds up the percentages of real tasks but divides by all entries, so an empty
		/// placeholder counts as 0%. Example: 50% and 100% plus one empty placeholder gives 150 / 3
		/// = 50. An empty list reports 100.
		/// </summary>
		public int PercentageCompleted{
			get{
				int val = 0;
				lock(_taskList.SyncRoot){
					if(_taskList.Count ==0)return 100;
					foreach(ITask task in _taskList){
						if(task is TaskPlaceholder){
							if(((TaskPlaceholder)task).Task != null)val += task.PercentageCompleted;
						}
						else{
							val += task.PercentageCompleted;
						}
					}

					return val/_taskList.Count;
				}
			}
		}

		public double ElapsedTime{
			get{
				return this._elapsedMilliSecs;
			}
		}

		/// <summary>
		/// Example: 3000 ms elapsed at 30% gives 7000. At 0% nothing can be estimated, and it
		/// gives 0.
		/// </summary>
		public double EstimatedRemainingTime{
			get{
				double retVal = 0;
				try{
					int percent = this.PercentageCompleted;
					if(percent > 0)retVal = _elapsedMilliSecs * (100 - percent) / percent;
				}
				catch{
					retVal = 0;
				}
				return retVal;
			}
		}

		/// <summary>
		/// When set, only InitPresentation is suppressed; Changed and QuitPresentation still fire.
		/// </summary>
		public bool PrivateProgress{
			get{
				return _privateProgress;
			}
			set{
				_privateProgress = value;
			}
		}

		/// <summary>
		/// Exceptions thrown by handlers are swallowed.
		/// </summary>
		protected void OnInitPresentation(object sender, PresentationEventArgs e){
			if(_privateProgress)return;
			try{
				if(InitPresentation != null)InitPresentation(sender, e);
			}
			catch{}
		}

		protected void OnQuitPresentation(object sender, PresentationEventArgs e){
			try{
				if(QuitPresentation != null)QuitPresentation(sender, e);
			}
			catch{}
		}

		/// <summary>
		/// Raised only while presentation runs; exceptions from handlers are swallowed.
		/// </summary>
		protected void OnChanged(object sender, PresentationEventArgs e){
			if(!_progressRunning){
				return;
			}
			try{
				lock(Changed){
					if(Changed != null)Changed(sender, e);
				}
			}
			catch{
			}
		}

		/// <summary>
		/// Elapsed time resets each time presentation starts. Ignored while already running or with
		/// an empty list.
		/// </summary>
		private void Start(){
			if(_taskList.Count >0 && !_progressRunning){
				_elapsedMilliSecs = 0;
				_timer.Start();
				_progressRunning = true;
				OnInitPresentation(this, new PresentationEventArgs(this));
			}
		}

		private void Stop(){
			if(_progressRunning){
				_progressRunning = false;
				_timer.Stop();
				OnQuitPresentation(this, new PresentationEventArgs(this));
			}
		}

		/// <summary>
		/// System.Timers.Timer raises this on a thread-pool thread, so UI handlers must marshal
		/// their own calls. Elapsed time grows by one interval per tick.
		/// </summary>
		private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e){
			_elapsedMilliSecs +=_timer.Interval;
			OnChanged(this, new PresentationEventArgs(this));
		}
	}
}
