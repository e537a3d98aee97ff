// Stand-in for the Unity engine: UnityEngine.Serialization.FormerlySerializedAsAttribute (an editor
// mark for renamed fields; nothing to do here).
using System;

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }

		public string oldName { get; private set; }
	}
}
