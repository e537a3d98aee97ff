using System;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Loads a character into a render element and sets its animation and outfit parts (see
	/// SCCharacterLoader for the loaded characters).
	/// </summary>
	public class SCGameCharacterLoader
	{
		private static SCGameCharacterLoader _instance;

		public static SCGameCharacterLoader Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGameCharacterLoader();
				}
				return _instance;
			}
		}

		/// <summary>The character inCharacterID shows in inElement, starting on inAnimation at alpha level inAlphaLevel.</summary>
		public void LoadCharacter(CRenderElement inElement, int inCharacterID, string inAnimation, long inAlphaLevel = 0)
		{
			SCCharacterLoader.SCLoadedCharacter character = SCCharacterLoader.Instance.GetLoadedCharacter(inCharacterID, true);
			character.mElement = inElement;
			character.mAnimation = inAnimation;
			inElement.SetTextureAlphaLevel((TextureAlpha)inAlphaLevel);
		}

		public void UnloadCharacter(int inCharacterID)
		{
			SCCharacterLoader.Instance.RemoveCharacter(inCharacterID);
		}

		/// <summary>Plays inAnimation; one that does not loop calls inAnimationEnd when it ends.</summary>
		public void LoadAnimationForCharacter(int inCharacterID, string inAnimation, bool inIsLoop = true, Action inAnimationEnd = null)
		{
			SCCharacterLoader.SCLoadedCharacter character = SCCharacterLoader.Instance.GetLoadedCharacter(inCharacterID, false);
			if (character == null)
			{
				return;
			}
			character.mAnimation = inAnimation;
			character.mIsLoop = inIsLoop;
			character.mAnimationEnd = inAnimationEnd;
			character.mIsPlaying = true;
			SCSpineCharacterObject spine = SCCharacterLoader.GetSpine(character);
			if (spine != null)
			{
				spine.SetLoop(inIsLoop);
				spine.PlayAnimation(inAnimation);
			}
		}

		public void ApplyOutfitsForCharacter(int inCharacterID, SCGameCharacterParts inPart, uint inOutfit)
		{
			SCCharacterLoader.SCLoadedCharacter character = SCCharacterLoader.Instance.GetLoadedCharacter(inCharacterID, false);
			if (character != null)
			{
				character.mOutfits[inPart] = (int)inOutfit;
			}
		}
	}
}
