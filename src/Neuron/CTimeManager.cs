/*
 * Schedules delayed callbacks and repeating update delegates, driven by time deltas passed into
 * Update. Scheduling methods wrap a selector, target and optional parameter in an InvocationInfo
 * and queue it in a pending list. Once at least 0.04 s has accumulated, or when forced, Update
 * moves pending items to the running list, adds the accumulated time to each, fires those whose
 * delay is reached and prunes invalid ones. It then calls each update delegate with the same
 * accumulated delta. Removal methods only mark entries invalid, and the next unpaused tick prunes
 * them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Neuron
{
	// -------------------------
	// Class InvocationInfo
	// -------------------------
	public class InvocationInfo
	{
	    /// <summary>
	    /// Normally only one of the two selector kinds is set; if both are, Update calls only
	    /// mEmptySelector.
	    /// </summary>
	    protected internal  CSelector       mEmptySelector;
	    protected internal  CSelectorWithParam    mSelectorWithParam;
		protected internal  object          mTarget;
		protected internal  object          mParamObject;
		protected internal  float           mDuration;
		/// <summary>
		/// Accumulated tick time since the entry joined the running list, compared against
		/// mDuration.
		/// </summary>
		protected internal  float           mExecutedTime;

	    /// <summary>
	    /// Cleared after firing or by a removal method; invalid entries are skipped and then
	    /// pruned.
	    /// </summary>
	    protected internal  bool            mIsValid;
	    
		public InvocationInfo()
		{
	        mEmptySelector          = null;
	        mSelectorWithParam      = null;
			mParamObject            = null;
			mTarget                 = null;
	        mIsValid                = true;
			mExecutedTime           = 0;
			mDuration               = 0;
		}
		
		//Setters
		public void SetEmptySelector(CSelector inSelector)
		{
			mEmptySelector = inSelector;
		}

		public void SetSelectorWithParam(CSelectorWithParam inSelector)
		{
			mSelectorWithParam = inSelector;
		}

		public void SetDuration(float inDuration)
		{
			mDuration = inDuration;
		}

		public void SetExecutedTime(float inExecutedTime)
		{
			mExecutedTime = inExecutedTime;
		}

		public void SetIsValid(bool inIsValid)
		{
			mIsValid = inIsValid;
		}

		public void SetParamObject(object inObject)
		{
			mParamObject = inObject;
		}

		public void SetTarget(object inObject)
		{
			mTarget = inObject;
		}

		//Getters
		public CSelector GetEmptySelector()
		{
			return mEmptySelector;
		}

		public CSelectorWithParam GetSelectorWithParam()
		{
			return mSelectorWithParam;
		}

		public float GetDuration()
		{
			return mDuration;
		}

		public float GetExecutedTime()
		{
			return mExecutedTime;
		}

		public bool  IsValid()
		{
			return mIsValid;
		}

		public object GetParamObject()
		{
			return mParamObject;
		}

		public object GetTarget()
		{
			return mTarget;
		}
	}
	// -------------------------------------
	// End of Class InvocationInfo
	// -------------------------------------
    
	// -------------------------
	// Class CTimeManager
	// -------------------------
	public class CTimeManager
	{
		static bool applicationIsQuitting = false;

		/// <summary>
		/// Staging list: callbacks scheduled while Update is firing land here after it was cleared,
		/// so they start on the next tick instead of altering the running list mid-loop.
		/// </summary>
		protected List<InvocationInfo> mNewInvocations;
		protected List<InvocationInfo> mRunningInvocations;
		protected List<UpdateDelegate> mUpdateDelegates;
		
		protected bool mIsPaused;
		
		float mUpdateTimeDelta;

		public CTimeManager()
		{
			mNewInvocations = new List<InvocationInfo> ();
			mRunningInvocations = new List<InvocationInfo> ();
			mUpdateDelegates = new List<UpdateDelegate> ();
			mIsPaused = false;
			mUpdateTimeDelta = 0;
		}
	    
		private static CTimeManager _instance = null;

		/// <summary>
		/// Resets all state but keeps the singleton object itself.
		/// </summary>
		public void DeleteInstance()
		{
			mNewInvocations.Clear();
			mRunningInvocations.Clear();
			mUpdateDelegates.Clear();
			mIsPaused = false;
			mUpdateTimeDelta = 0;
		}

		public static CTimeManager Instance()
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			
		    if (_instance == null)
		    {
		        _instance = new CTimeManager();
		    }
		    return _instance;
		}

	    // -------------------------------------
		// Getters/Setters
	    // -------------------------------------
		public bool IsPaused()
		{
			return mIsPaused;
		}

		public void SetIsPaused(bool value)
		{
			mIsPaused = value;
		}

		// -------------------------------------
	    // Methods
	    // -------------------------------------
		public double GetCurrentTime()
		{
			// Fractional seconds since the Unix epoch in UTC.
			double tmp = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			return tmp;
		}
		
		public void PerformSelectorOnObjectAfterDelay(CSelector inSelector, object inTarget, float inDelay)
		{
			InvocationInfo info = new InvocationInfo();
		    info.mDuration          = inDelay;
		    info.mEmptySelector     = inSelector;
		    info.mTarget            = inTarget;
			
			mNewInvocations.Add(info);
		}

		public void PerformSelectorOnObjectAfterDelay(CSelectorWithParam inSelector, object inTarget, float inDelay)
		{
			InvocationInfo info = new InvocationInfo();
		    info.mDuration          = inDelay;
		    info.mSelectorWithParam = inSelector;
		    info.mTarget            = inTarget;
			
			mNewInvocations.Add(info);
		}
		
		public void PerformSelectorOnObjectAfterDelayWithObject(CSelector inSelector, object inTarget, float inDelay, object inObject)
		{
			InvocationInfo info     = new InvocationInfo();
			info.mDuration          = inDelay;
		    info.mEmptySelector     = inSelector;
			info.mTarget            = inTarget;
			
			mNewInvocations.Add(info);
		}

		/// <summary>
		/// The parameter is passed to the selector on firing, and RemoveAllSelectorsForObject also
		/// matches against it.
		/// </summary>
		public void PerformSelectorOnObjectAfterDelayWithObject(CSelectorWithParam inSelector, object inTarget, float inDelay, object inObject)
		{
			InvocationInfo info         = new InvocationInfo();
			info.mDuration              = inDelay;
		    info.mSelectorWithParam     = inSelector;
			info.mTarget                = inTarget;
			info.mParamObject           = inObject;
			
			mNewInvocations.Add(info);
		}
		
		public void SetUpdateDelegate(UpdateDelegate inDelegate)
		{
			// Null and already registered delegates are ignored; Contains compares by delegate
			// equality.
			if (inDelegate != null && !mUpdateDelegates.Contains(inDelegate))
			{
				mUpdateDelegates.Add (inDelegate);
			}
		}
		
		public void RemoveUpdateDelegate(UpdateDelegate inDelegate)
		{
			if (inDelegate != null && mUpdateDelegates.Contains(inDelegate))
			{
				mUpdateDelegates.Remove (inDelegate);
			}
		}
		
		public void Update(float inDelta, bool shouldForce)
		{
			mUpdateTimeDelta += inDelta;
			
			// At 60 fps with deltas of about 0.0167 s, the sum reaches about 0.05 on the third
			// frame. That one tick then passes 0.05 to invocations and delegates.
			if(mUpdateTimeDelta >= 0.04f || shouldForce)
			{
				
				if (!mIsPaused)
				{
					// First put all the newly created invocations in our array
					for (int i = 0; i < mNewInvocations.Count; i++)
					{		
						mRunningInvocations.Add(mNewInvocations[i]);
					}	
					
					mNewInvocations.Clear();
					
					// Now go through all the invocations and see if any task needs to be performed
					int count = mRunningInvocations.Count;				
					
					for (int i = 0; i < count; i++)
					{				
						InvocationInfo invocation = mRunningInvocations[i];

						if (invocation.mIsValid)
						{
							// Delays resolve only on ticks. A 0.1 s delay with 0.06 s ticks
							// reaches 0.06 and then 0.12, firing on the second tick. A delay of 0
							// fires on the first tick after the entry is moved in.
							invocation.mExecutedTime += mUpdateTimeDelta;
							
							if (invocation.mExecutedTime >= invocation.mDuration)
							{
		
								if(invocation.mEmptySelector != null)
								{
									invocation.mEmptySelector();
								}
								else if(invocation.mSelectorWithParam != null)
								{
									invocation.mSelectorWithParam(invocation.mParamObject);
								}
								
								// The entry is used up once due, even if neither selector was set.
								invocation.mIsValid = false;
							}
							
						}
					}
					
					// Now delete all the invalid selectors
					count = mRunningInvocations.Count - 1;
					// Walking backwards keeps the indices still to visit from shifting as entries
					// are removed.
					for (int i = count; i >= 0; i--)
					{			
						InvocationInfo invocation = mRunningInvocations[i];
						if (invocation.mIsValid == false)
						{
							mRunningInvocations.Remove(mRunningInvocations[i]);
							count = mRunningInvocations.Count - 1;
						}
					}
					
					// Now fire all the update calls in update delegates
					for (int i = 0; i < mUpdateDelegates.Count; i++)
					{
						UpdateDelegate updateDelegate = mUpdateDelegates[i];
						
						if (updateDelegate != null)
						{
							// Delegates receive the accumulated tick time, not the single frame
							// delta.
							updateDelegate(mUpdateTimeDelta);
						}
					}
				}
				
				// Reset even while paused, so time that passes during a pause is discarded rather
				// than credited later.
				mUpdateTimeDelta = 0f;
			}

		}
		
		public void RemoveAllSelectorsForObject(object inObject)
		{
			for(int i=0;i<mRunningInvocations.Count;i++)
			{
				InvocationInfo invocation = mRunningInvocations[i];
				if(invocation.mIsValid)
				{
					// Matches the object as either target or parameter, using reference equality.
					if(invocation.mTarget == inObject || invocation.mParamObject == inObject)
					{
						invocation.mIsValid = false;
					}
				}
			}
	
			for(int i=0;i<mNewInvocations.Count;i++)
			{
				InvocationInfo invocation = mNewInvocations[i];
				if(invocation.mIsValid)
				{
					if(invocation.mTarget == inObject || invocation.mParamObject == inObject)
					{
						invocation.mIsValid = false;
					}
				}
			}
		}
		
		public void RemoveSelectorWithObject(CSelector inSelector, object inObject)
		{
			for(int i=0;i<mRunningInvocations.Count;i++)
			{
				InvocationInfo invocation = mRunningInvocations[i];
				if(invocation.mIsValid)
				{
					// Both target and selector must match; entries scheduled with the parameter
					// selector have no empty selector and are not matched here.
					if(invocation.mTarget == inObject && invocation.mEmptySelector == inSelector)
					{
						invocation.mIsValid = false;
					}
				}
			}
			
			for(int i=0;i<mNewInvocations.Count;i++)
			{
				InvocationInfo invocation = mNewInvocations[i];
				if(invocation.mIsValid)
				{
					if(invocation.mTarget == inObject && invocation.mEmptySelector == inSelector)
					{
						invocation.mIsValid = false;
					}
				}
			}
		}

		public void RemoveSelectorWithObject(CSelectorWithParam inSelector, object inObject)
		{
			for(int i=0;i<mRunningInvocations.Count;i++)
			{
				InvocationInfo invocation = mRunningInvocations[i];
				if(invocation.mIsValid)
				{
					if(invocation.mTarget == inObject && invocation.mSelectorWithParam == inSelector)
					{
						invocation.mIsValid = false;
					}
				}
			}
			
			for(int i=0;i<mNewInvocations.Count;i++)
			{
				InvocationInfo invocation = mNewInvocations[i];
				if(invocation.mIsValid)
				{
					if(invocation.mTarget == inObject && invocation.mSelectorWithParam == inSelector)
					{
						invocation.mIsValid = false;
					}
				}
			}
		}
	}
	// -------------------------------------
	// End of Class CTimeManager
	// -------------------------------------
}
