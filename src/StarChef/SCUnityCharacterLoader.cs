/*
 * Drives loaded Spine characters by id through a lazily created single instance. PlayAnimation
 * hands the work to SCGameCharacterLoader. The other methods look the character up in
 * SCCharacterLoader and act only when its Spine object exists.
 */
using System;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Plays the Spine characters loaded by SCGameCharacterLoader: animation, looping and outfit
	/// skins. When a Spine animation that does not loop completes, mAnimEnd is raised with the
	/// element of each character playing one.
	/// </summary>
	public class SCUnityCharacterLoader
	{
		private static SCUnityCharacterLoader _instance;

		public event Action<UnityEngine.Object> mAnimEnd;

		public static SCUnityCharacterLoader Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCUnityCharacterLoader();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Dropping the instance also drops every handler subscribed to mAnimEnd; the next Instance
		/// call starts with none.
		/// </summary>
		public void DeleteInstance()
		{
			_instance = null;
		}

		public void PlayAnimation(string inAnimation, int inCharacterID, bool inIsLoop)
		{
			SCGameCharacterLoader.Instance.LoadAnimationForCharacter(inCharacterID, inAnimation, inIsLoop, null);
		}

		public void SetLoop(int inCharacterID, bool inIsLoop)
		{
			SCCharacterLoader.SCLoadedCharacter character = SCCharacterLoader.Instance.GetLoadedCharacter(inCharacterID, false);
			if (character != null)
			{
				// The flag is set as well as the Spine loop because SpineAnimationCompleted reads
				// mIsLoop to skip looping characters.
				character.mIsLoop = inIsLoop;
				SCSpineCharacterObject spine = SCCharacterLoader.GetSpine(character);
				if (spine != null)
				{
					spine.SetLoop(inIsLoop);
				}
			}
		}

		public void ApplyOutfitsForCharacter(int inCharacterID, SCOutfitSetInfo inOutfitSet)
		{
			SCCharacterLoader.SCLoadedCharacter character = SCCharacterLoader.Instance.GetLoadedCharacter(inCharacterID, false);
			SCSpineCharacterObject spine = SCCharacterLoader.GetSpine(character);
			if (spine != null && inOutfitSet != null)
			{
				spine.AssignSkins(inOutfitSet);
			}
		}

		public void SpineAnimationCompleted()
		{
			// One completion notifies every loaded character that is playing without looping, not
			// only the one whose animation ended. Each character's own callback runs before
			// mAnimEnd.
			foreach (SCCharacterLoader.SCLoadedCharacter character in SCCharacterLoader.Instance.GetLoadedCharacters())
			{
				if (character.mIsPlaying && !character.mIsLoop)
				{
					if (character.mAnimationEnd != null)
					{
						character.mAnimationEnd();
					}
					if (mAnimEnd != null)
					{
						mAnimEnd(character.mElement);
					}
				}
			}
		}
	}
}
