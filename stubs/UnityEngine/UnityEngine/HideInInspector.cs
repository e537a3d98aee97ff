// Stand-in for the Unity engine: UnityEngine.HideInInspector (an editor mark; nothing to do here).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
