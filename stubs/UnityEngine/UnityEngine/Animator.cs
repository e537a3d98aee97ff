// Stand-in for the Unity engine: UnityEngine.Animator. It plays its controller's states (a state is one
// of the controller's clips, the first the default): the player loop advances the current state with
// game time each frame after the scripts' Update, as Unity does (Update(deltaTime) advances it by hand),
// and the clip's events are sent to the object's scripts as their time passes. Nothing is drawn.
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		AnimatorStateInfo mState;
		AnimationClip mClip;
		float mTime;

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
			mClip = null;
			foreach (AnimationClip clip in runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0])
			{
				if (StringToHash(clip.name) == stateNameHash)
				{
					mClip = clip;
				}
			}
			// A blank placeholder's controller holds one blank state, which stands for each state the code names.
			if (mClip == null && runtimeAnimatorController != null && runtimeAnimatorController.animationClips.Length == 1)
			{
				mClip = runtimeAnimatorController.animationClips[0];
			}
			float length = mClip != null ? mClip.length : 0f;
			mState = new AnimatorStateInfo { fullPathHash = stateNameHash, shortNameHash = stateNameHash, normalizedTime = float.IsInfinity(normalizedTime) ? 0f : normalizedTime, length = length };
			mTime = mState.normalizedTime * length;
		}

		public void Stop() { }

		/// <summary>Advances the current state (the controller's default one first) and sends the events its clip passes.</summary>
		public void Update(float deltaTime)
		{
			if (mState.fullPathHash == 0 && runtimeAnimatorController != null && runtimeAnimatorController.animationClips.Length > 0)
			{
				Play(runtimeAnimatorController.animationClips[0].name);
			}
			float from = mTime;
			mTime += deltaTime * speed;
			if (mClip == null || mTime <= from)
			{
				return;
			}
			mState.normalizedTime = mClip.length > 0f ? mTime / mClip.length : 1f;
			foreach (AnimationEvent e in mClip.events)
			{
				if ((e.time > from || from == 0f) && e.time <= mTime)
				{
					foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
					{
						PlayerLoop.Call(script, e.functionName, e.intParameter);
					}
				}
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return mState; }

		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
		{
			return mClip != null ? new[] { new AnimatorClipInfo { clip = mClip } } : new AnimatorClipInfo[0];
		}
	}
}
