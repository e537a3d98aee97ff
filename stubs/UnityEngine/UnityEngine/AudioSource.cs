// Stand-in for the Unity engine: UnityEngine.AudioSource; nothing sounds here, it holds its clip and
// whether it plays (a clip that does not loop has ended by the next frame).
namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		bool mPlaying;
		int mPlayFrame;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get { return mPlaying && clip != null && (loop || Time.frameCount == mPlayFrame); } }

		public void Play()
		{
			mPlaying = true;
			mPlayFrame = Time.frameCount;
		}

		public void Stop() { mPlaying = false; }
	}
}
