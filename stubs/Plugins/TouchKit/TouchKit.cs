using System.Collections.Generic;
using UnityEngine;

// Stand-in for the TouchKit gesture library: as the real one does, it reads the engine's touches
// every frame from a component of its own ("TouchKit") and hands them to its recognizers.
public class TouchKit : MonoBehaviour
{
	private static TouchKit _instance;
	private static List<TKPinchRecognizer> mRecognizers = new List<TKPinchRecognizer>();

	public static void addGestureRecognizer(TKPinchRecognizer inRecognizer)
	{
		if (_instance == null)
		{
			GameObject lObject = new GameObject("TouchKit");
			DontDestroyOnLoad(lObject);
			_instance = lObject.AddComponent<TouchKit>();
		}
		mRecognizers.Add(inRecognizer);
	}

	void Update()
	{
		Touch[] lTouches = Input.touches;
		foreach (TKPinchRecognizer lRecognizer in mRecognizers.ToArray())
			lRecognizer.Process(lTouches);
	}
}
