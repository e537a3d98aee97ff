using Neuron;

namespace StarChef
{
	/// <summary>
	/// A floor or wall tile whose look is a pattern: a base pattern (entity id of the pattern
	/// decorative) and optionally a special pattern shown over it. A pattern placed but not
	/// confirmed is in the temporary state and keeps the previous ids to go back to.
	/// </summary>
	public class SCReplaceableObject : SCGameObject
	{
		protected int mObjectGroupID;
		protected int mBasePatternID;
		protected int mSpecialPatternID;
		protected int mPreviousBasePatternID;
		protected int mPreviousSpecialPatternID;
		protected SCPatternState mPatternState = SCPatternState.eActualAssetState;
		protected bool mShouldShowSpecialPattern;
		protected bool mIsSpecialPatternModified;
		protected bool mIsPatternModifiedInNewState;

		public SCReplaceableObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
		}

		public int GetObjectGroupID()
		{
			return mObjectGroupID;
		}

		public void SetObjectGroupID(int inGroupID)
		{
			mObjectGroupID = inGroupID;
		}

		public int GetBasePatternID()
		{
			return mBasePatternID;
		}

		public void SetBasePatternID(int inPatternID)
		{
			mBasePatternID = inPatternID;
		}

		/// <summary>A tile placed with no pattern shows its own entity as base pattern.</summary>
		public void SetBasePatternIDToEntityID()
		{
			mBasePatternID = (int)mEntityID;
		}

		public int GetPreviousBasePatternID()
		{
			return mPreviousBasePatternID;
		}

		public int GetSpecialPatternID()
		{
			return mSpecialPatternID;
		}

		public void SetSpecialPatternID(int inPatternID)
		{
			mSpecialPatternID = inPatternID;
		}

		public int GetPreviousSpecialPatternID()
		{
			return mPreviousSpecialPatternID;
		}

		public SCPatternState GetPatternState()
		{
			return mPatternState;
		}

		public bool GetIsSpecialPatternModified()
		{
			return mIsSpecialPatternModified;
		}

		/// <summary>True when the pattern now placed replaces one confirmed since the scene loaded (the new state), so it is not paid again.</summary>
		public bool GetIsPatternModifiedInNewState()
		{
			return mIsPatternModifiedInNewState;
		}

		public void SetShouldShowSpecialPattern(bool inShow)
		{
			mShouldShowSpecialPattern = inShow;
		}

		/// <summary>Shows the special pattern when it is to be shown and set, else the base pattern.</summary>
		public void SetObjectPattern()
		{
			int patternID = (mShouldShowSpecialPattern && mSpecialPatternID > 0) ? mSpecialPatternID : mBasePatternID;
			SCGameEntity pattern = SCGameEntityManager.Instance.GetGameEntity((uint)patternID);
			if (pattern != null)
			{
				SCGameObjectManager.Instance.SetTextureForElement(GetRenderElementRef(), pattern, mIsObjectFlipped);
			}
		}

		/// <summary>Shows inPatternID as base pattern until confirmed or cancelled.</summary>
		public void PlaceTemporaryBasePattern(int inPatternID)
		{
			if (mPatternState != SCPatternState.eTemporaryAssetState)
			{
				mPreviousBasePatternID = mBasePatternID;
				mPreviousSpecialPatternID = mSpecialPatternID;
				mIsPatternModifiedInNewState = (mPatternState == SCPatternState.eNewAssetState);
			}
			mBasePatternID = inPatternID;
			mPatternState = SCPatternState.eTemporaryAssetState;
			SetObjectPattern();
		}

		/// <summary>Shows inPatternID as special pattern until confirmed or cancelled; 0 takes it off.</summary>
		public void PlaceTemporarySpecialPattern(int inPatternID)
		{
			if (mPatternState != SCPatternState.eTemporaryAssetState)
			{
				mPreviousBasePatternID = mBasePatternID;
				mPreviousSpecialPatternID = mSpecialPatternID;
				mIsPatternModifiedInNewState = (mPatternState == SCPatternState.eNewAssetState);
			}
			mSpecialPatternID = inPatternID;
			mShouldShowSpecialPattern = inPatternID > 0;
			mIsSpecialPatternModified = true;
			mPatternState = SCPatternState.eTemporaryAssetState;
			SetObjectPattern();
		}

		public void ConfirmPattern()
		{
			mPatternState = SCPatternState.eNewAssetState;
			mIsSpecialPatternModified = false;
		}

		public void CancelPattern()
		{
			if (mPatternState == SCPatternState.eTemporaryAssetState)
			{
				mBasePatternID = mPreviousBasePatternID;
				mSpecialPatternID = mPreviousSpecialPatternID;
				mShouldShowSpecialPattern = mSpecialPatternID > 0;
				mIsSpecialPatternModified = false;
				mIsPatternModifiedInNewState = false;
				mPatternState = SCPatternState.eActualAssetState;
				SetObjectPattern();
			}
		}
	}
}
