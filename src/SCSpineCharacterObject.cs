/*
 * Drives a Spine character's animations and outfit skins in one of two modes: a single
 * SkeletonAnimation on this object, or a split setup that swaps between a forward and a reverse
 * skeleton. Awake collects the animation list and, in single mode, sorts the skeleton's skins into
 * per-part forward and reverse lists. AssignSkins chooses an index per part, and GenerateSkin
 * merges the chosen parts into a cached combined skin. PlayAnimation resolves a requested name
 * through fallbacks, and ChangeSkinForReverse then moves the pivot and swaps to the matching skin.
 * Completion events report to SCUnityCharacterLoader only while looping is off.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using StarChef;

public class SCSpineCharacterObject : MonoBehaviour 
{
	public enum SCSpineSlots{
		hair,
		head,
		body,
		hip,
		hand,
		leg,
		misc,
	};
	
	#region variables
	SkeletonAnimation mSkeletonAnim;
	List<Spine.Animation> mAnimations;
	string mCurrAnim;

	/// <summary>
	/// Cached combined skins for each facing; null means GenerateSkin rebuilds that skin the next
	/// time that facing is shown.
	/// </summary>
	Skin mFrSkin, mReSkin;
	/// <summary>
	/// Indices into the forward (_fr) part lists. Reverse parts are found by prefixing "r_" to the
	/// forward skin's name, so these indices serve both facings.
	/// </summary>
	int mHeadSkin, mBodySkin, mHairSkin, mFootSkin, mEyesSkin;
	
	/// <summary>
	/// Skins whose names start with the case-sensitive prefix "r_"; there is no reverse list for
	/// eyes.
	/// </summary>
	List<Skin> mHeadSkins_re = new List<Skin>();
	List<Skin> mBodySkins_re = new List<Skin>();
	List<Skin> mHairSkins_re = new List<Skin>();
	List<Skin> mFootSkins_re = new List<Skin>();
	
	List<Skin> mHeadSkins_fr = new List<Skin>();
	List<Skin> mBodySkins_fr = new List<Skin>();
	List<Skin> mHairSkins_fr = new List<Skin>();
	List<Skin> mFootSkins_fr = new List<Skin>();
	List<Skin> mEyesSkins_fr = new List<Skin>();
	
	/// <summary>
	/// True when the last resolved single-mode animation name contained "r_"; FlipX inverts its
	/// argument while this is set.
	/// </summary>
	bool mIsCurrAnimReverse;
	
	public bool mIsFlipBack;
	//for random anim
	int animIndex;
	/// <summary>
	/// When set, mFrSpine and mReSpine must be assigned, and the component's own SkeletonAnimation
	/// is never looked up.
	/// </summary>
	public bool mSplitCharacter;
	public SkeletonAnimation mFrSpine, mReSpine;
	/// <summary>
	/// Facing state for split mode only; CheckForReverse updates it from each new animation name.
	/// </summary>
	bool mIsReverse;
	
	Transform mPivot;
	/// <summary>
	/// PlayAnimation sets this to true on success, so SetLoop(false) has to come after
	/// PlayAnimation for completions to be reported.
	/// </summary>
	bool mIsLoop;
	bool mIsSkating;

	
	/// <summary>
	/// The forward and reverse pivot offsets are both zero, while pool ("p_") animations raise the
	/// pivot by 16 on y.
	/// </summary>
	Vector3 mPos_fr = Vector3.zero;
	Vector3 mPos_re = Vector3.zero;
	Vector3 mPos_pool = new Vector3(0,16);
	#endregion

	/// <summary>
	/// Must be called before any single-mode animation plays, because ChangeSkinForReverse writes
	/// mPivot.localPosition without a null check.
	/// </summary>
	public void SetPivotGO(Transform obj)
	{
		mPivot = obj;
		mPivot.localPosition = mPos_fr;
	}

	void Awake(){
		mAnimations = new List<Spine.Animation>();
		// Split mode starts with only the forward skeleton visible and skips skin sorting, so
		// AssignSkins and GenerateSkin never run in this mode.
		if(mSplitCharacter){
			mFrSpine.gameObject.SetActive(true);
			mReSpine.gameObject.SetActive(false);
			
			mAnimations.AddRange(mReSpine.Skeleton.Data.Animations.Items);
			mAnimations.AddRange(mFrSpine.Skeleton.Data.Animations.Items);
			mFrSpine.Skeleton.FlipY = true;//flip the character upside down
			mReSpine.Skeleton.FlipY = true;//flip the character upside down
			return;
		}
		
		mSkeletonAnim = GetComponent<SkeletonAnimation>();
		if(mSkeletonAnim != null)
		{
			if(mSkeletonAnim.Skeleton != null)
			{
				mSkeletonAnim.Skeleton.FlipY = true;//flip the character upside down
				// Skins are sorted only when the skeleton already exists at Awake; otherwise the
				// part lists stay empty and outfits have no effect.
				GetSkinsInfo();
				mAnimations.AddRange(mSkeletonAnim.Skeleton.Data.Animations.Items);
			}
			Renderer renderer = GetComponent<Renderer>();
			if (null != renderer)
			{
				renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				renderer.receiveShadows = false;
				renderer.useLightProbes = false;
				renderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			}
		}
	}
	
	void Start()
	{
		if(mSplitCharacter)
		{
			// Both skeletons subscribe, so a completion on whichever one is active reaches the
			// same handler.
			mFrSpine.state.Complete +=AnimationCompleted;
			mReSpine.state.Complete +=AnimationCompleted;
			return;
		}
		if (null != mSkeletonAnim && mSkeletonAnim.state != null)
			mSkeletonAnim.state.Complete += AnimationCompleted;
	}
	
	/// <summary>
	/// Complete fires at the end of each loop of a track. The loader is told only when mIsLoop is
	/// false.
	/// </summary>
	void AnimationCompleted(Spine.AnimationState state, int trackId, int loop)
	{
		if(!mIsLoop){
			SCUnityCharacterLoader.Instance.SpineAnimationCompleted();
		}
	}
	
	public void SetSortingLayer(string sortingLayer)
	{
		if(mSplitCharacter)
		{
			if(mFrSpine != null)
			{
				Renderer rendererr = mFrSpine.GetComponent<Renderer>();
				rendererr.sortingLayerName = sortingLayer;
			}
			if(mReSpine != null)
			{
				Renderer rendererr = mReSpine.GetComponent<Renderer>();
				rendererr.sortingLayerName = sortingLayer;
			}
			return;
		}

		if(mSkeletonAnim != null)
		{
			Renderer renderer = mSkeletonAnim.GetComponent<Renderer>();
			renderer.sortingLayerName = sortingLayer;
		}
	}

	public void PlayAnimation(string animToPlay)
	{
		// In single mode mCurrAnim holds the resolved name, so a request for "idle" that was
		// played as "r_idle" does not match and runs the full lookup again.
		if(animToPlay != mCurrAnim)
		{
			if(mSplitCharacter){
				PlaySplitCharAnim(animToPlay);
				mCurrAnim = animToPlay;
				return;
			}
			string andToPlayUpdated = animToPlay;
			bool isAnimFalse = false;
			//if animation not avail check for reverse
			if(CheckAnimationExist(andToPlayUpdated)){
				isAnimFalse = true;
			}
			else{
				andToPlayUpdated = "r_" + animToPlay;

				//if animation not avail check for skating
				if(CheckAnimationExist(andToPlayUpdated)){
					isAnimFalse = true;
				}
				else{
					// This local shadows the animIndex field.
					int animIndex = animToPlay.IndexOf("s_");
					if(animIndex !=-1)
					{
						andToPlayUpdated = animToPlay.Remove(animIndex, 2);

						//if animation not avail check for skating
						if(CheckAnimationExist(andToPlayUpdated)){
							isAnimFalse = true;
						}
					}
				}
			}
			
			if(isAnimFalse){
				// The object is deactivated while the pose, skin and track are replaced, and only
				// then reactivated.
				mSkeletonAnim.state.ClearTracks();
				mSkeletonAnim.gameObject.SetActive(false);
				mSkeletonAnim.Skeleton.SetToSetupPose();
				ChangeSkinForReverse(andToPlayUpdated);
				mSkeletonAnim.state.SetAnimation(0, andToPlayUpdated, true);
				mSkeletonAnim.gameObject.SetActive(true);
				mSkeletonAnim.state.TimeScale = 1;
				mIsLoop = true;
			}
			else{
				// An unresolved name leaves the current track and mIsLoop as they are. Only
				// "pause" resets the pose before the error is logged.
				if(animToPlay == "pause")
				{
					mSkeletonAnim.Skeleton.SetToSetupPose();
				}
				Debug.LogError("Animation Not Found :: " + animToPlay+"  :: character :: " + mSkeletonAnim.name);
				return;
			}
		}
		else{
			// Repeating the current name restarts that track looping at normal speed.
			if(mSkeletonAnim != null && mSkeletonAnim.AnimationName != null)
			{
				string currentAnim = mSkeletonAnim.AnimationName;
				mSkeletonAnim.state.SetAnimation(0, currentAnim, true);
				mSkeletonAnim.state.TimeScale = 1;
			}
		}
	}
	
	/// <summary>
	/// Unlike StopAnimation, which freezes the track with TimeScale 0, this clears track 0 and
	/// returns the skeleton to its setup pose.
	/// </summary>
	public void PauseAnimation()
	{		
		if (null == mSkeletonAnim || mSkeletonAnim.state == null)
			return;
		mSkeletonAnim.state.ClearTrack(0);
		mSkeletonAnim.Skeleton.SetToSetupPose();
	}

	public void StartAnimation()
	{
		if (null != mSkeletonAnim && mSkeletonAnim.state != null)
			mSkeletonAnim.state.TimeScale = 1;
	}
	
	public void StopAnimation()
	{
		if (null != mSkeletonAnim && mSkeletonAnim.state != null)
			mSkeletonAnim.state.TimeScale = 0;
	}
	
	public void SetLoop(bool loop)
	{
		mIsLoop = loop;
	}
	#region Private Methods
	
	private bool CheckAnimationExist(string animToPlay)
	{
		bool foundAnimInChar = mAnimations.Exists(anim => anim.Name == animToPlay);
		return foundAnimInChar;
	}
	
	/// <summary>
	/// A name counts as skating if it contains "_s_" or starts with "s_", and counts as reverse if
	/// it contains "r_" anywhere. For example, going from "walk" to "r_walk" changes the facing:
	/// the pivot moves to mPos_re, FlipX toggles when mIsFlipBack is set, and the reverse skin is
	/// applied.
	/// </summary>
	void ChangeSkinForReverse(string animToPlay)
	{
		bool prevAnimNil = false, prevwasSkating = false;
		
		if (mIsSkating) prevwasSkating = true;
		
		mIsSkating = animToPlay.Contains("_s_") || animToPlay.StartsWith("s_");
		
		if (mCurrAnim != null && mCurrAnim.Contains("r_")) prevAnimNil = true;
		
		mIsCurrAnimReverse = animToPlay.Contains("r_");

		// Pool animations only move the pivot. Even on a change of facing they skip the flip and
		// the skin change.
		if(animToPlay.Contains("p_"))
		{
			mPivot.localPosition = mPos_pool;
		}
		else if((prevAnimNil != mIsCurrAnimReverse) || prevwasSkating)
		{
			if(mIsCurrAnimReverse)
				mPivot.localPosition = mPos_re;
			else
				mPivot.localPosition = mPos_fr;
			
			if(mIsFlipBack)
				mSkeletonAnim.Skeleton.FlipX = !mSkeletonAnim.Skeleton.FlipX;
			
			GenerateSkin(mIsCurrAnimReverse);
		}
		else if(mIsSkating)
		{
			GenerateSkin(mIsCurrAnimReverse);
		}
		
		mCurrAnim = animToPlay;
	}
	
	/// <summary>
	/// Active skeletons are toggled only when the facing changes. The animation is always played on
	/// the skeleton that matches the current facing.
	/// </summary>
	private void PlaySplitCharAnim(string animToPlay){
		if(CheckForReverse(animToPlay)){
			if(mIsReverse){
				mFrSpine.gameObject.SetActive(false);
				mReSpine.gameObject.SetActive(true);
			}else{
				mFrSpine.gameObject.SetActive(true);
				mReSpine.gameObject.SetActive(false);
			}
		}
		if(mIsReverse){
			PlayAnimForSkeleton(mReSpine, animToPlay);
		}else{
			PlayAnimForSkeleton(mFrSpine, animToPlay);
		}
	}
	
	private void PlayAnimForSkeleton(SkeletonAnimation inSkeletonAnim, string animToPlay){
		inSkeletonAnim.state.ClearTracks();
		inSkeletonAnim.Skeleton.SetToSetupPose();
		inSkeletonAnim.state.SetAnimation(0, animToPlay,true);
	}
	
	/// <summary>
	/// Updates mIsReverse as a side effect and reports whether it flipped.
	/// </summary>
	private bool CheckForReverse(string animToPlay){
		bool prevIsReverse = mIsReverse;
		mIsReverse = animToPlay.Contains("r_");
		if(prevIsReverse != mIsReverse){
			return true;
		}
		return false;
	}
	
	
	#endregion
	
	#region from unity
	/// <summary>
	/// Disabling the SkeletonAnimation component stops its updates while off screen.
	/// OnBecameVisible re-enables only the skeleton that matches the current facing.
	/// </summary>
	void OnBecameInvisible() 
	{
		if(mSplitCharacter){
			mFrSpine.enabled = false;
			mReSpine.enabled = false;
			return;
		}
		mSkeletonAnim.enabled = false;	
	}
	
	void OnBecameVisible() 
	{
		if(mSplitCharacter){
			if(mIsReverse){
				mFrSpine.enabled = false;
				mReSpine.enabled = true;
			}else{
				mFrSpine.enabled = true;
				mReSpine.enabled = false;
			}
			return;
		}
		mSkeletonAnim.enabled = true;	
	}
	
	#endregion
	
	#region skin Functions
	/// <summary>
	/// Matching uses lowercase substrings, and the first match wins in the order head, body, hair,
	/// foot, eyes. For example, "r_Head_03" goes to mHeadSkins_re. Names that match no part are
	/// ignored.
	/// </summary>
	void GetSkinsInfo()
	{
		Skin [] skins = mSkeletonAnim.skeleton.Data.Skins.Items;
		for(int s =0; s < skins.Length; s++)
		{
			if(skins[s].Name.ToLowerInvariant().Contains("head"))
			{
				if(skins[s].Name.StartsWith("r_"))
				{
					mHeadSkins_re.Add(skins[s]);
				}else
				{
					mHeadSkins_fr.Add(skins[s]);
				}
			}else if(skins[s].Name.ToLowerInvariant().Contains("body"))
			{
				if(skins[s].Name.StartsWith("r_"))
				{
					mBodySkins_re.Add(skins[s]);
				}else
				{
					mBodySkins_fr.Add(skins[s]);
				}
			}else if(skins[s].Name.ToLowerInvariant().Contains("hair"))
			{
				if(skins[s].Name.StartsWith("r_"))
				{
					mHairSkins_re.Add(skins[s]);
				}else
				{
					mHairSkins_fr.Add(skins[s]);
				}
			}else if(skins[s].Name.ToLowerInvariant().Contains("foot"))
			{
				if(skins[s].Name.StartsWith("r_"))
				{
					mFootSkins_re.Add(skins[s]);
				}else
				{
					mFootSkins_fr.Add(skins[s]);
				}
			}else if(skins[s].Name.ToLowerInvariant().Contains("eyes"))
			{
				mEyesSkins_fr.Add(skins[s]);
			}
		}
	}
	
	/// <summary>
	/// The eyes index is taken from the head outfit ID. Any index change clears both cached skins,
	/// and GenerateSkin then rebuilds or reapplies the skin for the facing of the current
	/// animation.
	/// </summary>
	public void AssignSkins(SCOutfitSetInfo inOutfitId)
	{
		if(mSplitCharacter)
			return;
		
		bool needToUpdateSkin = false;
		
		if(mHeadSkins_fr.Count > 0)
		{
			int nextHeadSkin = GetSkinIndexFromOutfitID(inOutfitId.mOutfits.mHead, mHeadSkins_fr);
			if(mHeadSkin != nextHeadSkin)
			{
				needToUpdateSkin = true;
				mHeadSkin = nextHeadSkin;
			}
		}
		if(mBodySkins_fr.Count > 0)
		{
			int nextBodySkin = GetSkinIndexFromOutfitID(inOutfitId.mOutfits.mBody, mBodySkins_fr);
			if(mBodySkin != nextBodySkin)
			{
				needToUpdateSkin = true;
				mBodySkin = nextBodySkin;
			}
		}
		if(mHairSkins_fr.Count > 0)
		{
			int nextHairSkin = GetSkinIndexFromOutfitID(inOutfitId.mOutfits.mHair, mHairSkins_fr);
			if(mHairSkin != nextHairSkin)
			{
				needToUpdateSkin = true;
				mHairSkin = nextHairSkin;
			}
		}
		if(mFootSkins_fr.Count > 0)
		{
			int nextFootSkin = GetSkinIndexFromOutfitID(inOutfitId.mOutfits.mShoe, mFootSkins_fr);
			if(mFootSkin != nextFootSkin)
			{
				needToUpdateSkin = true;
				mFootSkin = nextFootSkin;
			}
		}
		
		if(mEyesSkins_fr.Count > 0)
		{
			int nextEyesSkin = GetSkinIndexFromOutfitID(inOutfitId.mOutfits.mHead, mEyesSkins_fr);
			if(mEyesSkin != nextEyesSkin)
			{
				needToUpdateSkin = true;
				mEyesSkin = nextEyesSkin;
			}
		}
		
		bool prevAnimNil = false;
		
		if (mCurrAnim != null && mCurrAnim.Contains("r_")) prevAnimNil = true;
		
		if(needToUpdateSkin)
		{
			mFrSkin = null;
			mReSkin = null;
		}
		
		GenerateSkin(prevAnimNil);
	}
	
	/// <summary>
	/// The ID is formatted with at least two digits, so 3 becomes "_03" and 12 becomes "_12". The
	/// first skin whose name contains that text wins, and index 0 is used when none does.
	/// </summary>
	int GetSkinIndexFromOutfitID (uint outfitID, List<Skin> Skins)
	{
		string outfitIDString =string.Format("_{0:00}", outfitID);
		int index = Skins.FindIndex(item => item.name.LastIndexOf(outfitIDString) != -1);
		if(index == -1)
		{
			index =0;
		}
		
		return index;
	}
	
	/// <summary>
	/// Returns null when no exact "r_" counterpart exists; ApplySkinForSlots then adds nothing for
	/// that part.
	/// </summary>
	Skin GetReverseSkinByName(string skinName, List<Skin> Skins)
	{
		skinName = "r_"+ skinName;
		return Skins.Find(item => item.name == skinName);
	}
	
	/// <summary>
	/// The combined skin for each facing is built once and cached until AssignSkins clears it. The
	/// reverse skin has no eyes. While skating, a fixed body skin looked up by name replaces the
	/// combined skin.
	/// </summary>
	void GenerateSkin(bool isReverse = false)
	{
		if(mSkeletonAnim.Skeleton != null)
		{
			SkeletonData data = mSkeletonAnim.skeleton.data;
			Slot[] slots = mSkeletonAnim.skeleton.Slots.Items;
			
			if(isReverse)
			{
				if(mReSkin == null)
				{
					mReSkin = new Skin("ReverseSkin");					
					if(mHeadSkins_re.Count > 0)
					{
						string newSkinName = mHeadSkins_fr[mHeadSkin].name;
						ApplySkinForSlots(GetReverseSkinByName(newSkinName, mHeadSkins_re), slots, data, mReSkin);
					}
					if(mBodySkins_re.Count > 0)
					{
						string newSkinName = mBodySkins_fr[mBodySkin].name;
						ApplySkinForSlots(GetReverseSkinByName(newSkinName, mBodySkins_re), slots, data, mReSkin);
					}
					if(mHairSkins_re.Count > 0)
					{
						string newSkinName = mHairSkins_fr[mHairSkin].name;
						ApplySkinForSlots(GetReverseSkinByName(newSkinName, mHairSkins_re), slots, data, mReSkin);
					}
					if(mFootSkins_re.Count > 0)
					{
						string newSkinName = mFootSkins_fr[mFootSkin].name;
						ApplySkinForSlots(GetReverseSkinByName(newSkinName, mFootSkins_re), slots, data, mReSkin);
					}
				}
				if(mIsSkating)
				{
					mSkeletonAnim.Skeleton.SetSkin("r_body_s");
				}
				else
				{
					mSkeletonAnim.skeleton.SetSkin(mReSkin);
				}
			}else{
				
				if(mFrSkin == null)
				{
					mFrSkin = new Skin("ForwardSkin");
					if(mHeadSkins_fr.Count > 0)
						ApplySkinForSlots(mHeadSkins_fr[mHeadSkin], slots, data, mFrSkin);
					if(mBodySkins_fr.Count > 0)
						ApplySkinForSlots(mBodySkins_fr[mBodySkin], slots, data, mFrSkin);
					if(mHairSkins_fr.Count > 0)
						ApplySkinForSlots(mHairSkins_fr[mHairSkin], slots, data, mFrSkin);
					if(mFootSkins_fr.Count > 0)
						ApplySkinForSlots(mFootSkins_fr[mFootSkin], slots, data, mFrSkin);
					if(mEyesSkins_fr.Count > 0)
						ApplySkinForSlots(mEyesSkins_fr[mEyesSkin], slots, data, mFrSkin);
				}

				if(mIsSkating)
				{
					mSkeletonAnim.Skeleton.SetSkin("body_s");
				}
				else
				{
					mSkeletonAnim.skeleton.SetSkin(mFrSkin);
				}
			}			
			// Resetting the slots makes the attachments of the newly set skin show right away.
			mSkeletonAnim.skeleton.SetSlotsToSetupPose();
		}
	}
	
	/// <summary>
	/// Copies every attachment the named skin defines, slot by slot, into the target skin, keeping
	/// the same slot indices and attachment names.
	/// </summary>
	void ApplySkinForSlots(Skin skinToApply, Slot[] slots, SkeletonData data, Skin inSkin)
	{
		if(skinToApply != null)
		{
			for (int i = 0; i < slots.Length; i++)
			{
				Skin newSkin = data.FindSkin(skinToApply.Name);
				List<string> keys = new List<string>();
				newSkin.FindNamesForSlot(i, keys);
				
				if(keys.Count > 0)
				{
					for(int k = 0; k < keys.Count; k++)
					{
						Attachment attach = newSkin.GetAttachment(i, keys[k]);
						inSkin.AddAttachment(i, keys[k], attach);
					}
				}
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Reverse art takes the opposite flip, so the same argument gives the same on-screen facing in
	/// both directions.
	/// </summary>
	public void FlipX(bool flip)
	{
		if(mSplitCharacter)
		{
			if(mIsReverse)
			{
				mReSpine.Skeleton.FlipX = !flip;
			}
			else
			{
				mFrSpine.Skeleton.FlipX = flip;
			}
			return;
		}
		
		if(null == mSkeletonAnim)
			return;
		
		if(mIsCurrAnimReverse)
		{
			mSkeletonAnim.Skeleton.FlipX = !flip;
		}else{
			mSkeletonAnim.Skeleton.FlipX = flip;
		}
	}
	
	public void FlipXReset()
	{
		if(mSplitCharacter)
		{
			mReSpine.Skeleton.FlipX = false;
			mFrSpine.Skeleton.FlipX = false;
			return;
		}
		if(null != mSkeletonAnim)
			mSkeletonAnim.Skeleton.FlipX = false;
	}
	
	/// <summary>
	/// The reset is delayed by one frame's deltaTime. SetSeedPosition cancels any pending reset so
	/// the reset cannot overwrite the seed position.
	/// </summary>
	public void ResetPosition()
	{
		Invoke("ResetGOPostion", Time.deltaTime);
	}
	
	public void SetSeedPosition()
	{
		CancelInvoke("ResetGOPostion");
		this.gameObject.transform.localPosition = new Vector3 (30,28,0);
	}
	
	/// <summary>
	/// Clears track 0 before moving the object back to its local origin.
	/// </summary>
	void ResetGOPostion()
	{			
		if (null != mSkeletonAnim && mSkeletonAnim.state != null)
			mSkeletonAnim.state.ClearTrack(0);
		this.gameObject.transform.localPosition = Vector3.zero;
	}
}
