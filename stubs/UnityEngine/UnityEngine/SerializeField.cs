// Stand-in for the Unity engine: UnityEngine.SerializeField; Instantiate copies the fields it marks.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
