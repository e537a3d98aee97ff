using System.Collections.Generic;
using Neuron;

namespace StarChef 
{
	/// <summary>
	/// Base for character tasks. The status starts inactive, and Activate runs lazily on the first
	/// Execute through ActivateIfInactive. Subtasks run in order, one at a time.
	/// </summary>
	public abstract class SCTask : CRoot
	{
		private SCTaskStatus mStatus;
		private List<SCTask> mSubTasks;
		private System.Object mInfo;
		
		public SCTask() : base()
		{
			mStatus = SCTaskStatus.eTaskInactive;
			mSubTasks = null;
			mInfo = null;
		}
		
		public override void Dispose()
		{
			RemoveSubTasks();
			if (mSubTasks != null)
			{
				mSubTasks = null;
			}
		}
		
		// Functions to pause/resume/abort a task, useful for things such as showing messages to the player etc.
		public virtual void PauseTask()
		{
		}
		
		public virtual void ResumeTask()
		{
		}
		
		public virtual void AbortTask()
		{
		}
		
		////////////////////////////////
		// Status related methods
		//
		public void SetStatus(SCTaskStatus inStatus)
		{
			mStatus = inStatus;
		}
		
		public SCTaskStatus GetStatus()
		{
			return mStatus;
		}
		
		public bool IsInactive()
		{
			return mStatus == SCTaskStatus.eTaskInactive;
		}
		
		public bool IsActive()
		{
			return mStatus == SCTaskStatus.eTaskActive;
		}
		
		public bool HasCompleted()
		{
			return mStatus == SCTaskStatus.eTaskCompleted;
		}
		
		public bool HasFailed()
		{
			return mStatus == SCTaskStatus.eTaskFailed;
		}
		
		public bool WasCancelled()
		{
			return mStatus == SCTaskStatus.eTaskCancelled;
		}
		
		public System.Object GetInfo()
		{
			return mInfo;
		}
		
		public void SetInfo(System.Object inInfo)
		{ 
			mInfo = inInfo;
		}

		// Subtasks related methods
		public void AddSubTask(SCTask inTask)
		{
			if (mSubTasks == null)
			{
				mSubTasks = new List<SCTask>();
			}
			
			mSubTasks.Add(inTask);
		}

		public void AddSubtasks(List<SCTask> inTasks)
		{
			if (mSubTasks == null)
			{
				mSubTasks = new List<SCTask>();
			}
			
			foreach(SCTask lTask in inTasks)
			{
				mSubTasks.Add(lTask);
			}
		}
		
		public void RemoveSubTasks()
		{
			if (mSubTasks != null)
			{
				// Only a completed or running head subtask is terminated. Every other subtask is dropped
				// without Terminate.
				if (mSubTasks.Count > 0 && (mSubTasks[0].HasCompleted() || mSubTasks[0].IsActive()))
				{
					mSubTasks[0].Terminate();
				}
				mSubTasks.Clear();
				mSubTasks.TrimExcess();
			}
		}

		// Subtasks execution.
		public SCTaskStatus ExecuteSubTasks(float inDelta)
		{
			// Clean ups.
			while (mSubTasks.Count > 0 && (mSubTasks[0].HasCompleted() || mSubTasks[0].HasFailed() || mSubTasks[0].WasCancelled()))
			{
				// Terminate the task.
				mSubTasks[0].Terminate();
				mSubTasks.RemoveAt(0);
			}
			
			// Finished head subtasks (completed, failed or cancelled) are terminated and dropped
			// first. The list is created only by AddSubTask or AddSubtasks, so one of them must
			// run before this.
			if (mSubTasks.Count > 0)
			{
				SCTaskStatus lStatus = mSubTasks[0].Execute(inDelta);
				// A head that completed during this call still reports Active while others remain,
				// so the parent does not treat the sequence as done. The next call removes it.
				if (mSubTasks[0].HasCompleted() && mSubTasks.Count > 1)
				{
					return SCTaskStatus.eTaskActive;
				}
				return lStatus;
			}
			
			// An empty list counts as completed.
			return SCTaskStatus.eTaskCompleted;
		}
		
		public void ActivateIfInactive()
		{
			if (IsInactive())
			{
				Activate();
			}
		}
		
		public virtual void Terminate()
		{
			RemoveSubTasks();
		}
		
		public abstract void Activate();
		public abstract SCTaskStatus Execute(float inDelta);
		// Component function handlers
		
		public virtual bool HandleMessage(SCMessage inMsg)
		{
			if (mSubTasks != null && mSubTasks.Count > 0)
			{
				// Messages reach only the running head subtask.
				return mSubTasks[0].HandleMessage(inMsg);
			}
			return false;
		}
	}
}
