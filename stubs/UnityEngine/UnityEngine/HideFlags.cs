// Stand-in for the Unity engine: UnityEngine.HideFlags.
using System;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0
	}
}
