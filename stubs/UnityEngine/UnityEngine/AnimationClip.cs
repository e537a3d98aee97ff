// Stand-in for the Unity engine: UnityEngine.AnimationClip; it holds its length, frame rate and events.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		readonly List<AnimationEvent> mEvents = new List<AnimationEvent>();

		public float length { get; set; }
		public float frameRate { get; set; } = 60f;
		public AnimationEvent[] events
		{
			get { return mEvents.ToArray(); }
			set { mEvents.Clear(); mEvents.AddRange(value); }
		}

		public void AddEvent(AnimationEvent evt) { mEvents.Add(evt); }

		// Nothing is animated here.
		public void SampleAnimation(GameObject go, float time) { }
	}
}
