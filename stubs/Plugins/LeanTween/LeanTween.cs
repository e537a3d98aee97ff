using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for the LeanTween tweening library. As the real one does, it runs its tweens from a
// component of its own ("~LeanTween"), one step per engine frame by Time.deltaTime.
public class LeanTween : MonoBehaviour
{
	private static List<LTDescr> mTweens = new List<LTDescr>();
	private static LeanTween mRunner;

	public static LTDescr moveLocalX(GameObject inGameObject, float inTo, float inTime)
	{
		Transform lTransform = inGameObject.transform;
		return Add(new LTDescr(inGameObject, inTime, () => lTransform.localPosition.x, (float inX) =>
		{
			Vector3 lPosition = lTransform.localPosition;
			lPosition.x = inX;
			lTransform.localPosition = lPosition;
		}, inTo));
	}

	public static LTDescr delayedCall(GameObject inGameObject, float inDelay, Action inCallback)
	{
		return Add(new LTDescr(inGameObject, 0f, null, null, 0f).setDelay(inDelay).setOnComplete(inCallback));
	}

	public static void cancel(GameObject inGameObject)
	{
		mTweens.RemoveAll(lTween => lTween.mGameObject == inGameObject);
	}

	private static LTDescr Add(LTDescr inTween)
	{
		if (mRunner == null)
		{
			GameObject lRunnerObject = new GameObject("~LeanTween");
			DontDestroyOnLoad(lRunnerObject);
			mRunner = lRunnerObject.AddComponent<LeanTween>();
		}
		mTweens.Add(inTween);
		return inTween;
	}

	void Update()
	{
		float lDeltaTime = Time.deltaTime;
		foreach (LTDescr lTween in mTweens.ToArray())
		{
			if (!mTweens.Contains(lTween))
				continue;
			// A tween whose object was destroyed ends without calling back.
			if (lTween.mGameObject == null || lTween.Step(lDeltaTime))
				mTweens.Remove(lTween);
		}
	}
}
