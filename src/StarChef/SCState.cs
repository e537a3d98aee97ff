using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Base of a character's state: a queue of tasks run one at a time, front first. A task is
	/// activated on its first run and leaves the queue once it has completed, failed or been
	/// cancelled. The state holds one reference to each queued task.
	/// </summary>
	public class SCState : CRoot
	{
		protected List<SCTask> mTaskQ;

		public SCState() : base()
		{
			mTaskQ = new List<SCTask>();
		}

		public override void Dispose()
		{
			RemoveTasks();
		}

		public int GetTaskCount()
		{
			return mTaskQ.Count;
		}

		public void QueueTask(SCTask inTask)
		{
			if (inTask != null)
			{
				inTask.Retain();
				mTaskQ.Add(inTask);
			}
		}

		/// <summary>
		/// Ends and drops every queued task.
		/// </summary>
		public void RemoveTasks()
		{
			List<SCTask> tasks = new List<SCTask>(mTaskQ);
			mTaskQ.Clear();
			foreach (SCTask task in tasks)
			{
				task.Terminate();
				task.Release();
			}
		}

		/// <summary>
		/// Runs the front task for this frame.
		/// </summary>
		public virtual void Execute(float inDelta)
		{
			if (mTaskQ.Count == 0)
			{
				return;
			}
			SCTask task = mTaskQ[0];
			task.ActivateIfInactive();
			task.Execute(inDelta);
			if (task.HasCompleted() || task.HasFailed() || task.WasCancelled())
			{
				if (mTaskQ.Count > 0 && mTaskQ[0] == task)
				{
					mTaskQ.RemoveAt(0);
					task.Terminate();
					task.Release();
				}
			}
		}

		/// <summary>
		/// A message none of the state's own handlers took; the base state takes none.
		/// </summary>
		public virtual bool OnMessage(SCMessage inMsg)
		{
			return false;
		}

		public virtual void Exit()
		{
		}

		/// <summary>
		/// Called when the state is paused.
		/// </summary>
		public virtual void SaveState()
		{
		}

		/// <summary>
		/// Called when a paused state runs again.
		/// </summary>
		public virtual void RestoreState()
		{
		}
	}
}
