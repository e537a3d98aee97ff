using System;
using UnityEngine;
using Neuron;
using StarChef;

/// <summary>
/// Counter with plus and minus buttons found by tag among its children; holding a button repeats
/// the step, growing with hold time, and every change updates the label and calls the change
/// callback.
/// </summary>
public class CCounterElement : CControlElement
{
	private int					mCount;
	private int					mMinCount;
	private int					mMaxCount;
	
	private uint				mPlusBtnTag;
	private uint				mMinusBtnTag;
	private uint				mCountTextTag;
	
	// Start and Refresh time are for accelerating the count of increment and decrement
	private float				mStartTime;
	private float				mRefreshTime;
	
	private Boolean				mHasTappedPlusBtn;
	private Boolean				mHasTappedMinusBtn;
	private Boolean				mIsFirstTap;
	private Boolean				mCanIncrementByExpo;
	
	// This is for Invoking your class
	private object				mDelegate;
	// This is a callback for when the count is changed
	private CSelectorWithParam	mCountDidChangeSel;
	
	public CCounterElement()
	{
		mCount = 0;
		mMinCount = 0;
		mMaxCount = 0;
		mPlusBtnTag = 0;
		mMinusBtnTag = 0;
		mCountTextTag = 0;
		
		mStartTime = 0.0f;
		mRefreshTime = 0.0f;
		
		mHasTappedPlusBtn = false;
		mHasTappedMinusBtn = false;
		mIsFirstTap = false;
		mCanIncrementByExpo = false;
		
		mDelegate = null;
		mCountDidChangeSel = null;
	}
	
	/// <summary>
	/// The finalizer clears fields; OnDestroy unregisters UpdateCount from the time manager.
	/// </summary>
	~CCounterElement()
	{
		mCount = 0;
		mMinCount = 0;
		mMaxCount = 0;
		mPlusBtnTag = 0;
		mMinusBtnTag = 0;
		mCountTextTag = 0;
		
		mStartTime = 0.0f;
		mRefreshTime = 0.0f;
		
		mHasTappedPlusBtn = false;
		mHasTappedMinusBtn = false;
		mIsFirstTap = false;
		mCanIncrementByExpo = false;
		
		mDelegate = null;
		mCountDidChangeSel = null;
	}
	
	// The time manager holds UpdateCount until it is removed here, when the element is destroyed
	void OnDestroy()
	{
		CTimeManager.Instance().RemoveUpdateDelegate(UpdateCount);
	}
	
	// This will be our class 
	// Assign a class (which you will handle the call back)
	public void SetTarget(object inTarget)
	{
		mDelegate = inTarget;
	}
	
	// This will be the callback method of your Target
	// Assign a callback ,the parameter is the initial cout
	public void SetCountDidChangeSelector(CSelectorWithParam inSel)
	{
		mCountDidChangeSel = inSel;
	}
	
	// Assign a tag for our plus button
	// It will look for the plus button that we want to update
	// on the CCounterTab
	public void SetPlusButtonTag(uint inTag)
	{
		mPlusBtnTag = inTag;
	}
	
	// Return the tag of the plus button
	public uint SetPlusButtonTag()
	{
		return mPlusBtnTag;
	}
	
	// Assign a tag for our minus button
	// It will look for the minus button that we want to update
	// on the CCounterTab
	public void SetMinusButtonTag(uint inTag)
	{
		mMinusBtnTag = inTag;
	}
	
	// Return the Minus button tag
	public uint SetMinusButtonTag()
	{
		return mMinusBtnTag;
	}
	
	// Assign a tag for the Counter Text
	// It will look for the text for update when the
	// user adds or minus on the button
	public void SetCountTextTag(uint inTag)
	{
		mCountTextTag = inTag;
	}
	
	// Return the count text tag 
	public uint GetCountTextTag()
	{
		return mCountTextTag;
	}
	
	// Assigns the initial count to display
	// it must be with in the count length
	public void SetCount(int inCount)
	{
		// No clamping here; the range is applied only on the next step.
		mCount = inCount;
	}
	
	// Return the current count
	public int GetCount()
	{
		return mCount;
	}
	
	// Assign the minimum count allowed
	public void SetMinCount(int inMinCount)
	{
		mMinCount = inMinCount;
	}
	
	// Return the minimum count assigned to this counter
	public int GetMinCount()
	{
		return mMinCount;
	}
	
	// Assign the Maximum count allowed
	public void SetMaxCount(int inMaxCount)
	{
		mMaxCount = inMaxCount;
	}
	
	// Return the maximum count assigned to this counter
	public int GetMaxCount()
	{
		return mMaxCount;
	}
	
	// Assign this CCOunterElement to its target
	// Setup its buttons to Ccontrol
	// Assign the Update method
	public void SetUp()
	{
		// Setup the plus button
		CControlElement plus_btn = (CControlElement)(ChildWithTag(mPlusBtnTag, false));
		if (plus_btn != null)
		{
			// When the plus button is tapped
			plus_btn.AddTarget(HandleControlTouchBeginEvent, CTouchEventType.CTouchBegin);
			plus_btn.AddTarget(HandleControlTouchMovedEvent, CTouchEventType.CTouchDrag);
			// When the plus button is let go
			plus_btn.AddTarget(HandleControlTouchEndEvent, CTouchEventType.CTouchEnd);
		}
		
		// Setup the minus button
		CControlElement minus_btn = (CControlElement)(ChildWithTag(mMinusBtnTag, false));
		if (minus_btn != null)
		{
			// When the minus button is tapped
			minus_btn.AddTarget(HandleControlTouchBeginEvent, CTouchEventType.CTouchBegin);
			// When the touch is dragged
			minus_btn.AddTarget(HandleControlTouchMovedEvent, CTouchEventType.CTouchDrag);
			// When the minus button is let go
			minus_btn.AddTarget(HandleControlTouchEndEvent, CTouchEventType.CTouchEnd);
		}
		
		// Set the update time
		CTimeManager.Instance().SetUpdateDelegate(UpdateCount);
	}
	
	// When the plus or minus button is pressed
	private void HandleControlTouchBeginEvent(object inObject)
	{
		CRenderElement render = (CRenderElement)inObject;
		
		if (render != null)
		{
			if (render.GetTag() == mPlusBtnTag)
			{
				// Resetting both timers restarts the step size at 1 for each new press.
				mHasTappedPlusBtn = true;
				
				mStartTime = 0.0f;
				mRefreshTime = 0.0f;
				mIsFirstTap = true;
			}
			else if (render.GetTag() == mMinusBtnTag)
			{
				mHasTappedMinusBtn = true;
				
				mStartTime = 0.0f;
				mRefreshTime = 0.0f;
				mIsFirstTap = true;
			}
		}
	}
	
	// When the touch is dragged outside the button's touch rect
	private void HandleControlTouchMovedEvent(object inObject)
	{
		CRenderElement render = (CRenderElement)inObject;
		CPoint point = CEventManager.Instance().GetTouchPoint();
		
		// Dragging off the button's touch rect stops the repeat as if the touch had ended.
		if (!CGeometry.CRectContainsPoint(render.GetTouchRect(), point))
		{
			if (render.GetTag() == mPlusBtnTag)
			{
				mHasTappedPlusBtn = false;
				SCAudioManager.SC_PLAY_SFX("tap");
			}
			else if (render.GetTag() == mMinusBtnTag)
			{
				mHasTappedMinusBtn = false;
				SCAudioManager.SC_PLAY_SFX("tap");
			}
		}
	}
	
	// When the plus or minus button has ended being pressed
	private void HandleControlTouchEndEvent(object inObject)
	{
		CRenderElement render = (CRenderElement)inObject;
		if (render != null)
		{
			if (render.GetTag() == mPlusBtnTag)
			{
				mHasTappedPlusBtn = false;
				SCAudioManager.SC_PLAY_SFX("tap");
			}
			else if (render.GetTag() == mMinusBtnTag)
			{
				mHasTappedMinusBtn = false;
				SCAudioManager.SC_PLAY_SFX("tap");
			}
		}
	}
	
	// This will determine the count of the counter tab
	// We are using an iterative power form long to increment and decrement our counter
	// if the user hold the plus or minus button
	private void UpdateCount(double inVal)
	{
		float delta_time = (float)inVal;
		mStartTime+= delta_time;
		// Steps fire at most once per 0.05 s of accumulated time, measured from the last step.
		if (mStartTime - mRefreshTime > 0.05f)
		{
			// The first tap steps once after 0.05 s; further steps wait until the hold passes 0.5
			// s.
			if (mCanIncrementByExpo || mIsFirstTap)
			{
				mRefreshTime = mStartTime;
				mIsFirstTap = false;
				// Increment the count
				if (mHasTappedPlusBtn)
				{
					// The step is 2 raised to the seconds held, cut to an int: 0.06 s gives 1, 0.6
					// s gives 1, 1.5 s gives 2, 3 s gives 8. There is no max check here;
					// UpdateCounterTab clamps to mMaxCount.
					mCount+= (int)Mathf.Pow(2.0f, mStartTime);
					UpdateCounterTab();
				}
				// Decrement the Count
				if (mHasTappedMinusBtn)
				{
					// The subtraction can overshoot below mMinCount, so the next check pulls it
					// back to the minimum.
					if (mCount > mMinCount)
					{
						mCount-= (int)Mathf.Pow(2.0f, mStartTime);
					}
					if (mCount < mMinCount)
					{
						mCount = mMinCount;
					}
					
					UpdateCounterTab();
				}
			}
		}
		
		// When the time expires during the increment or decrement we
		// will start using the iterative power of 2
		if (mStartTime > 0.5f)
		{
			mCanIncrementByExpo = true;
		}
		else
		{
			mCanIncrementByExpo = false;
		}
	}
		
	
	// Update the State and the text of the Counter Tab
	private void UpdateCounterTab()
	{
		CControlElement plus_btn = (CControlElement)ChildWithTag(mPlusBtnTag);
		CControlElement minus_btn = (CControlElement)ChildWithTag(mMinusBtnTag);
		if (plus_btn != null && minus_btn != null)
		{
			// The clamp and button states apply only when both buttons are found; without them the
			// count is not limited to mMaxCount.
			if (mCount >= mMaxCount)
			{
				mCount = mMaxCount;
				plus_btn.SetIsActive(false);
				plus_btn.SetPressedState(false);
				// Clearing the held flag stops repeating once a limit is reached, even though the
				// finger is still down.
				mHasTappedPlusBtn = false;
			}
			else 
			{
				plus_btn.SetIsActive(true);
			}
			
			if (mCount > mMinCount)
			{
				minus_btn.SetIsActive(true);
			}
			else 
			{
				minus_btn.SetIsActive(false);
				minus_btn.SetPressedState(false);
				mHasTappedMinusBtn = false;
			}
		}
		// Update the text 
		CTextImageElement txt = (CTextImageElement)ChildWithTag(mCountTextTag);
		if (txt != null)
		{
			txt.SetText(mCount.ToString());
		}
		
		// CallBack
		if (mCountDidChangeSel != null)
		{
			// Runs on every step, even when clamping left the count unchanged; the callback gets
			// this counter, not the count.
			mCountDidChangeSel(this);
		}
	}
	
}
