using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// What SCFloorManager and SCWallManager share: the tiles of one kind in the three regions
	/// (0 restaurant, 1 kitchen, 2 garden, told apart by the tile entity's sub type), placing a
	/// chosen pattern on a tile for preview, confirming or cancelling it, and moving a special
	/// pattern from one tile to another or into stock.
	/// </summary>
	public abstract class SCReplaceableObjectManager
	{
		protected int mPendingPatternID;
		protected uint mModifiedObjectID;
		protected uint mSelectedObjectID;
		protected uint mRearrangeTargetID;

		/// <summary>The decorative sub types of this kind's tiles, by region.</summary>
		protected abstract uint[][] GetRegionSubTypes();

		protected abstract bool IsManagedObject(SCGameObject inObject);

		protected int GetRegionOf(SCGameObject inObject)
		{
			uint[][] regions = GetRegionSubTypes();
			uint subType = inObject.GetGameEntityRef().GetEntitySubType();
			for (int region = 0; region < regions.Length; region++)
			{
				if (System.Array.IndexOf(regions[region], subType) >= 0)
				{
					return region;
				}
			}
			return -1;
		}

		protected List<SCReplaceableObject> GetObjectsInRegion(int inRegion)
		{
			List<SCReplaceableObject> result = new List<SCReplaceableObject>();
			foreach (SCGameObject gameObject in SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeDecorative))
			{
				if (IsManagedObject(gameObject) && (inRegion < 0 || GetRegionOf(gameObject) == inRegion))
				{
					result.Add((SCReplaceableObject)gameObject);
				}
			}
			return result;
		}

		private SCReplaceableObject GetObject(uint inObjectID)
		{
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID);
			return IsManagedObject(gameObject) ? (SCReplaceableObject)gameObject : null;
		}

		/// <summary>
		/// The player chose pattern inEntityID for a region: true when the region has a tile to take
		/// it, and the map's taps then pick the tile to replace.
		/// </summary>
		protected bool ReplaceObjectInTileMap(int inRegion, uint inEntityID)
		{
			mPendingPatternID = (int)inEntityID;
			bool hasTile = GetObjectsInRegion(inRegion).Count > 0;
			if (hasTile)
			{
				SCGameObjectManager.Instance.SetCurrentGameState(SCGameObjectManagerStates.NewObject, SCGameObjectManagerNewObjectType.Replace);
			}
			return hasTile;
		}

		protected void ReplaceBasePattern(SCGameObject inObject)
		{
			if (IsManagedObject(inObject))
			{
				((SCReplaceableObject)inObject).PlaceTemporaryBasePattern(mPendingPatternID);
				mModifiedObjectID = inObject.GetObjectID();
			}
		}

		protected void ReplaceWithSpecial(SCGameObject inObject)
		{
			if (IsManagedObject(inObject))
			{
				((SCReplaceableObject)inObject).PlaceTemporarySpecialPattern(mPendingPatternID);
				mModifiedObjectID = inObject.GetObjectID();
			}
		}

		public void ConfirmPlacementOfBasePattern()
		{
			SCReplaceableObject modified = GetObject(mModifiedObjectID);
			if (modified != null)
			{
				modified.ConfirmPattern();
			}
			mModifiedObjectID = 0;
		}

		public void ConfirmPlacementOfSpecialPattern()
		{
			ConfirmPlacementOfBasePattern();
		}

		public void CancelPlacementOfBasePattern()
		{
			SCReplaceableObject modified = GetObject(mModifiedObjectID);
			if (modified != null)
			{
				modified.CancelPattern();
			}
			mModifiedObjectID = 0;
		}

		public void CancelPlacementOfSpecialPattern()
		{
			CancelPlacementOfBasePattern();
		}

		/// <summary>The special pattern that the new one replaces goes into stock; the new one is confirmed.</summary>
		public void StoreAndReplaceSpecialPattern()
		{
			SCReplaceableObject modified = GetObject(mModifiedObjectID);
			if (modified != null)
			{
				if (modified.GetPreviousSpecialPatternID() > 0 && !modified.GetIsPatternModifiedInNewState())
				{
					SCGameStateManager.Instance.AddToStock(modified.GetPreviousSpecialPatternID(), 1);
				}
				modified.ConfirmPattern();
			}
			mModifiedObjectID = 0;
		}

		/// <summary>Tiles left with a pattern neither confirmed nor cancelled go back to their pattern.</summary>
		protected void CheckAndUpdateModified()
		{
			foreach (SCReplaceableObject replaceable in GetObjectsInRegion(-1))
			{
				replaceable.CancelPattern();
			}
			mModifiedObjectID = 0;
		}

		protected uint GetSelectedObjectIDToRearrange(int inRegion)
		{
			SCReplaceableObject selected = GetObject(mSelectedObjectID);
			return (selected != null && (inRegion < 0 || GetRegionOf(selected) == inRegion)) ? mSelectedObjectID : 0;
		}

		/// <summary>Ids of the region's visible objects, whatever their base pattern.</summary>
		protected List<int> GetVisibleBaseObjectList(int inRegion)
		{
			return GetObjectsInRegion(inRegion).FindAll(r => r.GetRenderElementRef().IsVisible()).ConvertAll(r => (int)r.GetObjectID());
		}

		/// <summary>How many tiles of the region show each base pattern.</summary>
		public Dictionary<int, int> GetBasePatterenList(int inRegion)
		{
			Dictionary<int, int> result = new Dictionary<int, int>();
			foreach (SCReplaceableObject replaceable in GetObjectsInRegion(inRegion))
			{
				int count;
				result.TryGetValue(replaceable.GetBasePatternID(), out count);
				result[replaceable.GetBasePatternID()] = count + 1;
			}
			return result;
		}

		// ---- moving a special pattern ----

		protected void SelectSpecialToRearrange(uint inObjectID)
		{
			mSelectedObjectID = inObjectID;
			mRearrangeTargetID = 0;
		}

		/// <summary>Shows the selected tile's special pattern on inObjectID instead.</summary>
		protected void RearrangeModeSetSpecial(uint inObjectID)
		{
			SCReplaceableObject selected = GetObject(mSelectedObjectID);
			SCReplaceableObject target = GetObject(inObjectID);
			if (selected == null || target == null)
			{
				return;
			}
			SCReplaceableObject previousTarget = GetObject(mRearrangeTargetID);
			if (previousTarget != null)
			{
				previousTarget.CancelPattern();
			}
			int specialID = (selected.GetPatternState() == SCPatternState.eTemporaryAssetState) ? selected.GetPreviousSpecialPatternID() : selected.GetSpecialPatternID();
			selected.PlaceTemporarySpecialPattern(0);
			target.PlaceTemporarySpecialPattern(specialID);
			mRearrangeTargetID = inObjectID;
		}

		protected void RearrangeModePlaceSpecial()
		{
			foreach (uint objectID in new uint[] { mSelectedObjectID, mRearrangeTargetID })
			{
				SCReplaceableObject replaceable = GetObject(objectID);
				if (replaceable != null)
				{
					replaceable.ConfirmPattern();
				}
			}
			mSelectedObjectID = 0;
			mRearrangeTargetID = 0;
		}

		protected void RearrangeModeCancelSpecial()
		{
			foreach (uint objectID in new uint[] { mSelectedObjectID, mRearrangeTargetID })
			{
				SCReplaceableObject replaceable = GetObject(objectID);
				if (replaceable != null)
				{
					replaceable.CancelPattern();
				}
			}
			mSelectedObjectID = 0;
			mRearrangeTargetID = 0;
		}

		protected void RearrangeModeCancelSpecialWithObject(SCGameObject inObject)
		{
			if (IsManagedObject(inObject))
			{
				((SCReplaceableObject)inObject).CancelPattern();
			}
			RearrangeModeCancelSpecial();
		}

		/// <summary>The selected tile's special pattern goes into stock.</summary>
		protected void RearrangeModeStoreSpecial()
		{
			SCReplaceableObject selected = GetObject(mSelectedObjectID);
			if (selected != null && selected.GetSpecialPatternID() > 0)
			{
				SCGameStateManager.Instance.AddToStock(selected.GetSpecialPatternID(), 1);
				selected.PlaceTemporarySpecialPattern(0);
				selected.ConfirmPattern();
			}
			mSelectedObjectID = 0;
			mRearrangeTargetID = 0;
		}
	}
}
