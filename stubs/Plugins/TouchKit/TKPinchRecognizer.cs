using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for TouchKit's TKPinchRecognizer: recognises a two-finger pinch. Once two touches have
// begun, each frame in which they move reports gestureRecognizedEvent with deltaScale, the change
// of their distance since the last report relative to the starting distance; when one of them ends
// after a report, gestureCompleteEvent follows.
public class TKPinchRecognizer
{
	public event Action<TKPinchRecognizer> gestureRecognizedEvent;
	public event Action<TKPinchRecognizer> gestureCompleteEvent;

	public float deltaScale;

	private List<int> mFingers = new List<int>();
	private float mInitialDistance;
	private float mPreviousDistance;
	private bool mRecognizing;

	internal void Process(Touch[] inTouches)
	{
		foreach (Touch lTouch in inTouches)
		{
			if (lTouch.phase == TouchPhase.Began && mFingers.Count < 2 && !mFingers.Contains(lTouch.fingerId))
			{
				mFingers.Add(lTouch.fingerId);
				if (mFingers.Count == 2)
				{
					deltaScale = 0;
					mInitialDistance = Distance(inTouches);
					mPreviousDistance = mInitialDistance;
				}
			}
		}

		bool lEnded = false;
		bool lMoved = false;
		int lFound = 0;
		foreach (Touch lTouch in inTouches)
		{
			if (!mFingers.Contains(lTouch.fingerId))
				continue;
			lFound++;
			if (lTouch.phase == TouchPhase.Ended || lTouch.phase == TouchPhase.Canceled)
				lEnded = true;
			else if (lTouch.phase == TouchPhase.Moved)
				lMoved = true;
		}

		// A tracked finger that ended, or is gone, ends the pinch.
		if (lEnded || lFound < mFingers.Count)
		{
			if (mRecognizing && gestureCompleteEvent != null)
				gestureCompleteEvent(this);
			mRecognizing = false;
			mFingers.Clear();
		}
		else if (lMoved && mFingers.Count == 2 && mInitialDistance > 0)
		{
			float lDistance = Distance(inTouches);
			deltaScale = (lDistance - mPreviousDistance) / mInitialDistance;
			mPreviousDistance = lDistance;
			mRecognizing = true;
			if (gestureRecognizedEvent != null)
				gestureRecognizedEvent(this);
		}
	}

	private float Distance(Touch[] inTouches)
	{
		List<Vector2> lPoints = new List<Vector2>();
		foreach (Touch lTouch in inTouches)
		{
			if (mFingers.Contains(lTouch.fingerId))
				lPoints.Add(lTouch.position);
		}
		return lPoints.Count == 2 ? Vector2.Distance(lPoints[0], lPoints[1]) : 0f;
	}
}
