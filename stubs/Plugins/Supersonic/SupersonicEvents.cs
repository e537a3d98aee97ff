using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for the Supersonic SDK's SupersonicEvents: the component on which the SDK's reports
// arrive. As on a device, a report posted by the SDK is delivered on a later frame, in Update.
public class SupersonicEvents : MonoBehaviour
{
	public static event Action onRewardedVideoInitSuccessEvent;
	public static event Action<SupersonicError> onRewardedVideoInitFailEvent;
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action<SupersonicError> onRewardedVideoShowFailEvent;
	public static event Action<bool> onVideoAvailabilityChangedEvent;
	public static event Action onVideoStartEvent;
	public static event Action onVideoEndEvent;

	private static Queue<Action> mPending = new Queue<Action>();

	internal static void Post(Action inReport)
	{
		mPending.Enqueue(inReport);
	}

	void Update()
	{
		while (mPending.Count > 0)
			mPending.Dequeue()();
	}

	internal static void ReportInitSuccess()
	{
		if (onRewardedVideoInitSuccessEvent != null)
			onRewardedVideoInitSuccessEvent();
	}

	internal static void ReportAvailability(bool inAvailable)
	{
		if (onVideoAvailabilityChangedEvent != null)
			onVideoAvailabilityChangedEvent(inAvailable);
	}

	internal static void ReportShowFail(SupersonicError inError)
	{
		if (onRewardedVideoShowFailEvent != null)
			onRewardedVideoShowFailEvent(inError);
	}
}
