using System;
using UnityEngine;

// Stand-in for LeanTween's LTDescr: one running tween. After its delay it starts (calling onStart
// and reading the start value), moves the value to the target over its time along its easing
// curve, then calls onComplete.
public class LTDescr
{
	internal GameObject mGameObject;
	private float mTime;
	private float mDelay;
	private float mPassed;
	private bool mStarted;
	private LeanTweenType mEase = LeanTweenType.linear;
	private Action mOnStart;
	private Action mOnComplete;
	private Func<float> mGetter;
	private Action<float> mSetter;
	private float mFrom;
	private float mTo;

	internal LTDescr(GameObject inGameObject, float inTime, Func<float> inGetter, Action<float> inSetter, float inTo)
	{
		mGameObject = inGameObject;
		mTime = inTime;
		mGetter = inGetter;
		mSetter = inSetter;
		mTo = inTo;
	}

	public LTDescr setEase(LeanTweenType inEase)
	{
		mEase = inEase;
		return this;
	}

	public LTDescr setDelay(float inDelay)
	{
		mDelay = inDelay;
		return this;
	}

	public LTDescr setOnStart(Action inOnStart)
	{
		mOnStart = inOnStart;
		return this;
	}

	public LTDescr setOnComplete(Action inOnComplete)
	{
		mOnComplete = inOnComplete;
		return this;
	}

	/// <summary>Advances the tween by one frame; true once it has finished.</summary>
	internal bool Step(float inDeltaTime)
	{
		if (mDelay > 0)
		{
			mDelay -= inDeltaTime;
			if (mDelay > 0)
				return false;
			inDeltaTime = -mDelay;
		}
		if (!mStarted)
		{
			mStarted = true;
			if (mOnStart != null)
				mOnStart();
			if (mGetter != null)
				mFrom = mGetter();
		}
		mPassed += inDeltaTime;
		float lRatio = mTime > 0 ? Math.Min(mPassed / mTime, 1f) : 1f;
		if (mSetter != null)
			mSetter(mFrom + (mTo - mFrom) * Ease(lRatio));
		if (lRatio < 1f)
			return false;
		if (mOnComplete != null)
			mOnComplete();
		return true;
	}

	private float Ease(float inRatio)
	{
		if (mEase == LeanTweenType.easeOutCubic)
		{
			float lLeft = 1f - inRatio;
			return 1f - lLeft * lLeft * lLeft;
		}
		return inRatio;
	}
}
