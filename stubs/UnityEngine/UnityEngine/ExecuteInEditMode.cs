// Stand-in for the Unity engine: UnityEngine.ExecuteInEditMode (an editor mark; nothing to do here).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
