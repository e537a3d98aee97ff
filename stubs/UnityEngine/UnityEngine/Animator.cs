// Stand-in for the Unity engine: UnityEngine.Animator. Nothing is drawn here: it holds its controller,
// settings and the state last played, and plays its controller's first clip once through, calling the
// clip's events as their times pass.
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		AnimatorStateInfo mState;
		float mClipTime;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public AnimatorCullingMode cullingMode { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }

		// Unity hashes with CRC32 of the UTF-8 name.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			return (int)~crc;
		}

		public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			mState = new AnimatorStateInfo { fullPathHash = stateNameHash, shortNameHash = stateNameHash, normalizedTime = float.IsInfinity(normalizedTime) ? 0f : normalizedTime };
			AnimationClip clip = CurrentClip();
			mClipTime = clip != null ? mState.normalizedTime * clip.length : 0f;
		}

		AnimationClip CurrentClip()
		{
			return runtimeAnimatorController != null && runtimeAnimatorController.animationClips.Length > 0 ? runtimeAnimatorController.animationClips[0] : null;
		}

		/// <summary>The engine's step of a frame: the clip moves on by deltaTime at its speed, and the events it passes are called.</summary>
		internal void Step(float inDeltaTime)
		{
			AnimationClip clip = CurrentClip();
			if (clip == null || speed <= 0f || mClipTime >= clip.length)
			{
				return;
			}
			float from = mClipTime;
			mClipTime = System.Math.Min(clip.length, mClipTime + inDeltaTime * speed);
			foreach (AnimationEvent e in clip.events)
			{
				if (e.time > from && e.time <= mClipTime)
				{
					PlayerLoop.SendMessage(gameObject, e.functionName);
				}
			}
		}

		public void Stop() { }

		public void Update(float deltaTime) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return mState; }

		// Nothing plays here, so no clip is current.
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
	}
}
