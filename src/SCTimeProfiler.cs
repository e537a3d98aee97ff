/*
 * Keeps one profiler component, reached through SharedInstance, which on first call builds a
 * GameObject parented under the interface utility parent and adds this component to it; Awake
 * creates the name-keyed time and Stopwatch dictionaries only if they are still null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class SCTimeProfiler : MonoBehaviour
{
	public Dictionary<string, long>				mTimeProfiles = null;
	private Dictionary<string, Stopwatch>		mOngoingProfiles = null;
	private static SCTimeProfiler				s_globalRef = null;
	
	public static SCTimeProfiler SharedInstance()
	{
		if (s_globalRef == null)
		{
			GameObject cameraCarrier = InterfaceUtility.GetInterfaceUtilityParent();
			
			GameObject new_object = new GameObject("SCTimeProfiler");

			new_object.transform.parent = cameraCarrier.transform;
			
			s_globalRef = new_object.AddComponent<SCTimeProfiler>();
		}
		
		return s_globalRef;
	}
	
	void Awake()
	{
		// Any instance that wakes, including one placed in a scene, becomes the shared reference.
		s_globalRef = this;
		
		if (mTimeProfiles == null)
		{
			mTimeProfiles = new Dictionary<string, long>();
		}
		
		if (mOngoingProfiles == null)
		{
			mOngoingProfiles = new Dictionary<string, Stopwatch>();
		}
	}
	
	public void startProfile(string inString)
	{
	}
	
	public void endProfile(string inString)
	{
	}
}
