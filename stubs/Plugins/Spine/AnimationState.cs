using System.Collections.Generic;

// Stand-in for the Spine runtime's AnimationState: which animation each track plays, and its time
// scale. It holds the names that are set; nothing is played, so Complete is never raised.
namespace Spine
{
	public class AnimationState
	{
		public delegate void CompleteDelegate(AnimationState inState, int inTrackIndex, int inLoopCount);

		public event CompleteDelegate Complete;

		public float TimeScale { get; set; }

		private Dictionary<int, string> mTracks = new Dictionary<int, string>();

		public AnimationState()
		{
			TimeScale = 1;
		}

		public void SetAnimation(int inTrackIndex, string inAnimationName, bool inLoop)
		{
			mTracks[inTrackIndex] = inAnimationName;
		}

		public void ClearTrack(int inTrackIndex)
		{
			mTracks.Remove(inTrackIndex);
		}

		public void ClearTracks()
		{
			mTracks.Clear();
		}

		internal string GetCurrentName(int inTrackIndex)
		{
			string lName;
			mTracks.TryGetValue(inTrackIndex, out lName);
			return lName;
		}
	}
}
