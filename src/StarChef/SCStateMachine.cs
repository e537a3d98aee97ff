using Neuron;

namespace StarChef
{
	/// <summary>
	/// Runs one character state at a time. It holds a reference to its current state and to a
	/// paused one; pausing stops updates and messages until the paused state is restored.
	/// </summary>
	public class SCStateMachine : CRoot
	{
		private SCState mCurrentState;
		private SCState mPreviousState;

		public SCStateMachine() : base()
		{
			mCurrentState = null;
			mPreviousState = null;
		}

		public override void Dispose()
		{
			if (mCurrentState != null)
			{
				mCurrentState.Exit();
				mCurrentState.Release();
				mCurrentState = null;
			}
			if (mPreviousState != null)
			{
				mPreviousState.Release();
				mPreviousState = null;
			}
		}

		public SCState GetCurrentState()
		{
			return mCurrentState;
		}

		/// <summary>
		/// The old state exits and is let go; the new one is kept.
		/// </summary>
		public void SetCurrentState(SCState inState)
		{
			if (inState == mCurrentState)
			{
				return;
			}
			if (inState != null)
			{
				inState.Retain();
			}
			if (mCurrentState != null)
			{
				mCurrentState.Exit();
				mCurrentState.Release();
			}
			mCurrentState = inState;
		}

		public void Update(float inDelta)
		{
			if (mCurrentState != null)
			{
				mCurrentState.Execute(inDelta);
			}
		}

		public bool HandleMessage(SCMessage inMsg)
		{
			return mCurrentState != null && mCurrentState.OnMessage(inMsg);
		}

		/// <summary>
		/// Saves and sets aside the current state; nothing runs until RestorePreviousState.
		/// </summary>
		public void PauseCurrentState()
		{
			if (mCurrentState == null)
			{
				return;
			}
			mCurrentState.SaveState();
			if (mPreviousState != null)
			{
				mPreviousState.Release();
			}
			mPreviousState = mCurrentState;
			mCurrentState = null;
		}

		/// <summary>
		/// Brings back the paused state, which restores itself; without one nothing changes.
		/// </summary>
		public void RestorePreviousState()
		{
			if (mPreviousState == null)
			{
				return;
			}
			if (mCurrentState != null)
			{
				mCurrentState.Exit();
				mCurrentState.Release();
			}
			mCurrentState = mPreviousState;
			mPreviousState = null;
			mCurrentState.RestoreState();
		}
	}
}
