using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// A vehicle on the map (traffic, food truck, catering and community trucks). It drives its
	/// path tile by tile at mSpeed pixels a second. A vehicle set to park stops at the end of its
	/// path, tells its manager it reached the shop position, and stays for the park duration
	/// (seconds from the park start time); then it drives its path back, and at its start tells its
	/// manager it is back (the deliver position). One parked at the start of its path drives it
	/// when its park time is up; one parked at its end before it reached its shop position there
	/// reaches it then.
	/// </summary>
	public class SCVehicle : SCGameObject
	{
		private List<CPoint> mPath = new List<CPoint>();
		private int mPathIndex;
		private float mSpeed = 100.0f;
		private float mStepAccum;
		private SCVehicleState mState = SCVehicleState.eSCVehicleStateNone;
		private bool mIsParkOn;
		private bool mIsLeaving;
		private bool mIsAtShop;
		private double mParkDuration;
		private double mParkStartTime;

		public SCVehicle(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
		}

		/// <summary>The SCVehicleState as a number.</summary>
		public int GetState()
		{
			return (int)mState;
		}

		public void SetPath(List<CPoint> inPath)
		{
			mPath = new List<CPoint>(inPath);
			mPathIndex = 0;
			mStepAccum = 0;
			mIsLeaving = false;
		}

		public void SetSpeed(float inSpeed)
		{
			mSpeed = inSpeed;
		}

		public void SetFollowPathOn()
		{
			mState = SCVehicleState.eSCVehicleStateFollowPath;
		}

		public void SetFollowPathOff()
		{
			if (mState == SCVehicleState.eSCVehicleStateFollowPath)
			{
				mState = SCVehicleState.eSCVehicleStateNone;
			}
		}

		public bool IsFollowPathOn()
		{
			return mState == SCVehicleState.eSCVehicleStateFollowPath;
		}

		/// <summary>A vehicle that is not driving parks at once; a driving one parks at the end of its path.</summary>
		public void SetParkOn()
		{
			mIsParkOn = true;
			if (mState != SCVehicleState.eSCVehicleStateFollowPath)
			{
				mState = SCVehicleState.eSCVehicleStatePark;
			}
		}

		/// <summary>Ends the parking: the shop closes and the vehicle drives its path back.</summary>
		public void SetParkOff()
		{
			mIsParkOn = false;
			if (mState == SCVehicleState.eSCVehicleStatePark)
			{
				GotoInitialState();
				mPath.Reverse();
				mPathIndex = 0;
				mStepAccum = 0;
				mIsLeaving = true;
				mIsAtShop = false;
				mState = SCVehicleState.eSCVehicleStateFollowPath;
			}
		}

		public bool IsParkOn()
		{
			return mIsParkOn;
		}

		public void SetParkDuration(double inDuration)
		{
			mParkDuration = inDuration;
		}

		public void SetParkStartTime(double inTime)
		{
			mParkStartTime = inTime;
		}

		/// <summary>The parked vehicle opens its shop: it plays its running state.</summary>
		public void OpenShop()
		{
			GotoRunningState();
		}

		private void ReachedShopPosition()
		{
			mIsAtShop = true;
			uint entityID = mEntityID;
			if (entityID == (uint)SCGameEntityId.eSCGameEntityIdFoodTruckOne)
			{
				SCFoodTruckManager.Instance.FoodTruckInShopPosition();
			}
			else if (entityID == SCCommunityEventManager.KCommunityEntityId)
			{
				SCCommunityEventManager.Instance().CommunityTruckInShopPosition((int)entityID);
			}
			else if (entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckOne || entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckTwo
				|| entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckThree)
			{
				SCCateringOrderManager.Instance.CateringOrderTruckInShopPosition((int)entityID);
			}
		}

		private void ReachedDeliverPosition()
		{
			uint entityID = mEntityID;
			if (entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckOne || entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckTwo
				|| entityID == (uint)SCGameEntityId.eSCGameEntityIdCaterTruckThree)
			{
				SCCateringOrderManager.Instance.CateringOrderTruckInDeliverPosition((int)entityID);
			}
		}

		public override void Update(float inVal)
		{
			base.Update(inVal);
			if (mState == SCVehicleState.eSCVehicleStatePark)
			{
				if (mParkStartTime > 0 && SCGameTimeManager.Instance().GetCurrentTime() - mParkStartTime >= mParkDuration)
				{
					if (mPathIndex == 0 && mPath.Count > 1)
					{
						// Parked at the start of its path (a catering truck waiting for its
						// order): it drives to its shop position, where it parks.
						mParkStartTime = 0;
						mState = SCVehicleState.eSCVehicleStateFollowPath;
					}
					else if (!mIsAtShop && !mIsLeaving)
					{
						// Parked at its path's end, where it came before it was set to park: it
						// has reached its shop position.
						mParkStartTime = SCGameTimeManager.Instance().GetCurrentTime();
						ReachedShopPosition();
					}
					else
					{
						SetParkOff();
					}
				}
				return;
			}
			if (mState != SCVehicleState.eSCVehicleStateFollowPath || mPath.Count == 0)
			{
				return;
			}
			mStepAccum += inVal;
			CTileMap tileMap = SCGameObjectManager.Instance.GetTileMapScene().GetTileMapInfo();
			while (mPathIndex + 1 < mPath.Count)
			{
				CPoint from = tileMap.PositionForTileCoord(mPath[mPathIndex]);
				CPoint to = tileMap.PositionForTileCoord(mPath[mPathIndex + 1]);
				float distance = (float)System.Math.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y));
				float stepTime = (mSpeed > 0) ? distance / mSpeed : float.MaxValue;
				if (mStepAccum < stepTime)
				{
					return;
				}
				mStepAccum -= stepTime;
				mPathIndex++;
				SCGameObjectManager.Instance.RepositionGameObject(this, mPath[mPathIndex]);
			}
			// End of the path.
			mStepAccum = 0;
			if (mIsParkOn && !mIsLeaving)
			{
				mState = SCVehicleState.eSCVehicleStatePark;
				if (mParkStartTime <= 0)
				{
					mParkStartTime = SCGameTimeManager.Instance().GetCurrentTime();
				}
				ReachedShopPosition();
			}
			else
			{
				mState = SCVehicleState.eSCVehicleStateNone;
				if (mIsLeaving)
				{
					// Back at the start: the path faces forward again for the next trip.
					mPath.Reverse();
					mPathIndex = 0;
					mIsLeaving = false;
					ReachedDeliverPosition();
				}
			}
		}
	}
}
