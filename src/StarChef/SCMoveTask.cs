/*
 * Walks a character to a destination tile one tile at a time using chained move animations.
 * Activate asks CShortestPathFinder for a path, and FindPathAndStartMoving starts a CMoveAnimation
 * to the first tile. The end selector of each animation calls DecideDirection, which starts the
 * next hop if the next tile is free or blocking is off, replans from scratch if it is not, and,
 * when the path is used up, snaps the character to the destination and idles it. Execute polls
 * mStillMoving, which these callbacks clear, and completes the task then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	public class SCMoveTask : SCTask
	{
		protected SCCharacterObject mOwner;									// The character object owning this instance of the move task.
		protected CPoint mDestinationTile;						// The destination tile for the task.
		protected float mSpeed;									// Speed in pixels/second
		protected List<CPoint> mPathToFollow;						// Auto computed path found in the path finder
		/// <summary>
		/// True while a hop animation is pending; cleared when the path runs out or before a
		/// replan, and set again only if the replan finds a path.
		/// </summary>
		protected bool mStillMoving;								// Check if the object is moved or not.
		/// <summary>
		/// Passed to CShortestPathFinder and, when false, lets DecideDirection step onto the next
		/// tile even if IsTileFree rejects it.
		/// </summary>
		protected bool mShouldBlock;								// Whether this move action should block the tiles it's walking
		/// <summary>
		/// Base walk expression; DecideExpression may play a copy of it with the suffix _back
		/// instead.
		/// </summary>
		protected SCExpressionChangeInfo mWalkExpression;			// Expression to use while walking.
		private CSelectorWithParam mTaskEndSelector;				// A selector to call when the task finishes
		protected object mHandlerTarget;							// The target object which will handle the callback requests.
		
		public SCMoveTask(SCCharacterObject inOwner, CPoint inDestinationTile, float inSpeed, bool inShouldBlock = true)
		{
			mOwner = inOwner;
			mSpeed = inSpeed;
			mDestinationTile = inDestinationTile;
			mPathToFollow = new List<CPoint>();
			mStillMoving = false;
			mShouldBlock = inShouldBlock;
			mWalkExpression = new SCExpressionChangeInfo();
			mWalkExpression.mNextExpression = "walk";
			mWalkExpression.mImageChanges = new Dictionary<string, string>();
			mTaskEndSelector = null;
			mHandlerTarget = null;
		}
		
		// Sets the character's speed
		public void SetSpeed(float inSpeed)
		{
			mSpeed = inSpeed;
		}
		
		// Frees up the memory associated with this class
		public override void Dispose()
		{
			// Removes every animation on the owner's element, which includes a pending move hop,
			// then drops the owner reference.
			if (mOwner != null)
			{
				mOwner.GetRenderElementRef().RemoveAllAnimations();
				mOwner = null;
			}
			if (mPathToFollow.Count > 0)
			{
				mPathToFollow.Clear();
			}
			base.Dispose();
		}
		
		// Misc
		public void MoveLeft()
		{
			
		}
		
		public void MoveRight()
		{
			
		}
		
		public void CompletePathMoved()
		{
			
		}
		
		public override void AbortTask()
		{
		}
			
		public virtual void SetTaskDidEndSelector(CSelectorWithParam inEndSelector)
		{
			mTaskEndSelector = inEndSelector;
		}
		
		// Main
		public override void Activate()
		{
			SetStatus(SCTaskStatus.eTaskActive);
			FindPathAndStartMoving();
		}

		public override SCTaskStatus Execute(float inDelta)
		{
			ActivateIfInactive();
			// Completion is polled here rather than set in DecideDirection; if the path was empty
			// at activation this happens on the very first call. Each call that finds mStillMoving
			// false sets completed again and invokes mTaskEndSelector.
			if (!mStillMoving)
			{
				SetStatus(SCTaskStatus.eTaskCompleted);
				if (mTaskEndSelector != null)
				{
					mTaskEndSelector(this);
				}
			}
			return GetStatus();
		}
		
		public override void Terminate()
		{
			base.Terminate();
		}

		public void SetWalkExpressionName(string inExpressionName)
		{
			mWalkExpression.mNextExpression = inExpressionName;
		}

		public void SetWalkExpressionName(SCExpressionChangeInfo inExpression)
		{
			mWalkExpression = inExpression;
		}

		// Decides the proper walk expression based on the location etc.
		public void DecideExpression(CPoint inNextTileCoord, bool inForce)
		{
			CPoint lCurrentTileCoord = mOwner.GetTilePosition();
			// The _back variant is chosen only when the next tile has x no greater and y smaller
			// than the current tile, or the same y and a smaller x; from (5,5), a step to (5,4) or
			// (4,5) uses walk_back, while (6,4) or (4,6) use walk.
			string lTargetExpressionName = mWalkExpression.mNextExpression + "_back";
			// Decide whether the character should select a different walk expression.
			if ((inNextTileCoord.x <= lCurrentTileCoord.x && inNextTileCoord.y < lCurrentTileCoord.y) ||
			    (inNextTileCoord.y == lCurrentTileCoord.y && inNextTileCoord.x < lCurrentTileCoord.x))
			{
				if (mOwner.HasExpression(lTargetExpressionName))
				{
					// Only when its not already in the said expression, don't change it, makes the
					// characters run smoothly without reseting themselves to the first frame.
					if (lTargetExpressionName != mOwner.GetCurrentExpression() || inForce == true)
					{
						// Clone the trigger and set the new expression
						SCExpressionChangeInfo lExpressionInfo = new SCExpressionChangeInfo();
						// The copy keeps the other settings of mWalkExpression but carries the
						// _back name, leaving mWalkExpression itself with the base name for later
						// hops.
						lExpressionInfo.Clone(mWalkExpression);
						lExpressionInfo.mNextExpression = lTargetExpressionName;
						mOwner.SetCurrentExpression(lExpressionInfo);
					}
				}else
				{
					// Without a _back expression the character uses the plain walk expression even
					// for these directions.
					if (mWalkExpression.mNextExpression != mOwner.GetCurrentExpression() || inForce == true)
					{
						mOwner.SetCurrentExpression(mWalkExpression);
					}
				}
			}else
			{
				// inForce is true for the first hop, so the walk expression restarts even if it is
				// already current; later hops leave a matching expression alone.
				if (mWalkExpression.mNextExpression != mOwner.GetCurrentExpression() || inForce == true)
				{
					mOwner.SetCurrentExpression(mWalkExpression);
				}
			}
		}

		public void FindPathAndStartMoving()
		{
			CShortestPathFinder lShortestPath = new CShortestPathFinder(mShouldBlock);
			// An empty path leaves mStillMoving false, so no animation starts and Execute
			// completes the task.
			mPathToFollow = lShortestPath.GetPathBetweenTilesForCharacter(mOwner, mDestinationTile);
			if (mPathToFollow.Count > 0)
			{
				mStillMoving = true;
				SCTiledGameEntity lEntity = (SCTiledGameEntity)mOwner.GetGameEntityRef();
				CPoint lCurOffset = lEntity.GetDrawOffset(0);

				CPoint lNextTileCoord = mPathToFollow[0];
				SCTileMapScene lTileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
				CTileMap lMap = lTileMapScene.GetTileMapInfo();
				CPoint lPositionAtNextCoord = lMap.PositionForTileCoord(lNextTileCoord);				// screen position for next tile
				lPositionAtNextCoord.x -= lCurOffset.x;
				lPositionAtNextCoord.y -= lCurOffset.y;
				
				DecideExpression(lNextTileCoord, true);

				// mSpeed is truncated to an int and doubled for skating characters that have
				// skate_walk; hop duration is distance over that speed, e.g. 120 pixels at mSpeed
				// 60.7 gives speed 60 and 2 seconds, or 1 second when skating.
				int lSpeed = (int)mSpeed;
				if (mOwner.IsSkating() && mOwner.HasExpression("skate_walk"))
					lSpeed = (int)mSpeed * 2;

				CRenderElement lOwnerElement = mOwner.GetRenderElementRef();
				
				float lDistance = CGeometry.CDistanceBetweenPoints(lOwnerElement.GetFrame().origin, lPositionAtNextCoord);
				float lDelay = (float)(lDistance/lSpeed);
				CMoveAnimation lMoveAnim = new CMoveAnimation();
				lMoveAnim.Init(lDelay, lPositionAtNextCoord);
				lMoveAnim.SetHandlerTarget(this);
				lMoveAnim.SetAnimationDidEndSelector(DecideDirection);
				
				CPoint lCurrentScale = lOwnerElement.GetScaleValue();
				// On the first hop facing is set through the sign of the x scale, positive when
				// moving left and negative when moving right; equal x keeps the current scale.
				if (lPositionAtNextCoord.x < lOwnerElement.GetFrame().origin.x)
				{
					lOwnerElement.SetScaleValue(CGeometry.CPointMake(Math.Abs(lCurrentScale.x), Math.Abs(lCurrentScale.y)));
				}else if (lPositionAtNextCoord.x > lOwnerElement.GetFrame().origin.x)
				{
					lOwnerElement.SetScaleValue(CGeometry.CPointMake(-Math.Abs(lCurrentScale.x), Math.Abs(lCurrentScale.y)));
				}
				
				lOwnerElement.AddAnimation(lMoveAnim);
				// The first hop does not update the tile position; DecideDirection sets it as each
				// later hop begins.
				mPathToFollow.RemoveAt(0);

				// Delivery guy
				bool lAlwaysPlay = lEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCustomer || (lEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor &&
				                                                                                             (lEntity.GetEntitySubType()== 6 ||     // Waiter
				   lEntity.GetEntitySubType()== 3 ||     // Delivery guy
				   lEntity.GetEntitySubType()== 5 ||     // Gardener
				   lEntity.GetEntitySubType()== 4)       // Handyman
				   );
				
				// Customers and the listed actor subtypes get AlwaysPlay on the move animation,
				// and for them the first animation of the first child under the item-tagged
				// element is also forced to always play.
				lMoveAnim.AlwaysPlay = lAlwaysPlay;
				
				// Also make sure any animations of the food on the waiter are played. The food is a child of the
				// character itself.
				CRenderElement lFoodsChildren = lOwnerElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
				
				if (lAlwaysPlay && lFoodsChildren != null && lFoodsChildren.GetSubElements().Count > 0)
				{
					CRenderElement lFoodToAnimate = lFoodsChildren.GetSubElements()[0];
					if (lFoodToAnimate != null)
					{
						List<CAnimation> lAnims = lFoodToAnimate.Animations();
						if (lAnims.Count > 0)
						{
							lAnims[0].AlwaysPlay = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs when a hop animation ends. With tiles left it either starts the next hop or, if the
		/// next tile is taken and blocking is on, clears the path and replans from the current
		/// position; with none left it finishes the walk.
		/// </summary>
		public void DecideDirection(System.Object inObj)
		{
			SCTiledGameEntity lEntity = (SCTiledGameEntity)mOwner.GetGameEntityRef();
			if (mPathToFollow.Count > 0)
			{
				CPoint lOldTileCoord = mOwner.GetTilePosition();
				CPoint lCurOffset = ((SCTiledGameEntity)mOwner.GetGameEntityRef()).GetDrawOffset(0);
				
				CPoint lNextTileCoord = mPathToFollow[0];
				// Layer and region for the free-tile check come from the entity's type and
				// subtype; lRegionType and lUniqueTileId are filled by IsTileFree by reference but
				// not read afterward.
				SCGameObjectLayer lCurrentLayer = SCGameEntityManager.Instance.GetEntityLayer(lEntity.GetEntityType(), (int)lEntity.GetEntitySubType());
				uint lCurrentRegion = SCGameEntityManager.Instance.GetEntityRegion(lEntity.GetEntityType(), (int)lEntity.GetEntitySubType());
				
				SCTileRegions lRegionType = SCTileRegions.eSCTileDefault;
				int lUniqueTileId = -1;
				
				if (lEntity.IsTileFree(lNextTileCoord, (int)lCurrentLayer, (int)lCurrentRegion, ref lRegionType, ref lUniqueTileId, false) || mShouldBlock == false)
				{
					SCTileMapScene lTileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
					CTileMap lMap = lTileMapScene.GetTileMapInfo();
					CPoint lPositionAtNextCoord = lMap.PositionForTileCoord(lNextTileCoord);				// screen position for next tile
					lPositionAtNextCoord.x -= lCurOffset.x;
					lPositionAtNextCoord.y -= lCurOffset.y;
					
					DecideExpression(lNextTileCoord, false);

					int lSpeed = (int)mSpeed;
					if (mOwner.IsSkating() && mOwner.HasExpression("skate_walk"))
						lSpeed = (int)mSpeed * 2;

					// The tile position moves to the next tile as the hop starts, while the
					// z-order below still uses the tile being left, e.g. leaving (3,4) gives 8.
					mOwner.SetTilePosition(lNextTileCoord);
					
					CRenderElement lOwnerElement = mOwner.GetRenderElementRef();
					
					lOwnerElement.SetZOrder((int)(lOldTileCoord.x + lOldTileCoord.y) + 1);
					lOwnerElement.GetParentElement().Sort();
					
					CPoint lCurrentScale = lOwnerElement.GetScaleValue();
					float lDistance = CGeometry.CDistanceBetweenPoints(lOwnerElement.GetFrame().origin, lPositionAtNextCoord);
					float lDelay = (float)(lDistance/lSpeed);
					CMoveAnimation lMoveAnim = new CMoveAnimation();
					lMoveAnim.Init(lDelay, lPositionAtNextCoord);
					lMoveAnim.SetHandlerTarget(this);
					lMoveAnim.SetAnimationDidEndSelector(DecideDirection);
					
					// Unlike the first hop, facing here is set by flipping the Spine child,
					// FlipX(true) for moving right, while the x scale is always made positive.
					if (lPositionAtNextCoord.x < lOwnerElement.GetFrame().origin.x)
					{
						SCSpineCharacterObject lSpineRef = lOwnerElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>();
						if (lSpineRef != null)
						{
							lSpineRef.FlipX(false);
						}
						lOwnerElement.SetScaleValue(CGeometry.CPointMake(Math.Abs(lCurrentScale.x), Math.Abs(lCurrentScale.y)));
					}else if (lPositionAtNextCoord.x > lOwnerElement.GetFrame().origin.x)
					{
						SCSpineCharacterObject lSpineRef = lOwnerElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>();
						if (lSpineRef != null)
						{
							lSpineRef.FlipX(true);
						}
						lOwnerElement.SetScaleValue(CGeometry.CPointMake(Math.Abs(lCurrentScale.x), Math.Abs(lCurrentScale.y)));
					}
					
					lOwnerElement.AddAnimation(lMoveAnim);
					mPathToFollow.RemoveAt(0);
					
					// Delivery guy
					bool lAlwaysPlay = lEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCustomer || (lEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeActor &&
					                                                                                             (lEntity.GetEntitySubType()== 6 ||     // Waiter
					   lEntity.GetEntitySubType()== 3 ||     // Delivery guy
					   lEntity.GetEntitySubType()== 5 ||     // Gardener
					   lEntity.GetEntitySubType()== 4)       // Handyman
					   );
					
					lMoveAnim.AlwaysPlay = lAlwaysPlay;
					
					// Also make sure any animations of the food on the waiter are played. The food is a child of the
					// character itself.
					CRenderElement lFoodsChildren = lOwnerElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
					
					if (lAlwaysPlay && lFoodsChildren != null && lFoodsChildren.GetSubElements().Count > 0)
					{
						CRenderElement lFoodToAnimate = lFoodsChildren.GetSubElements()[0];
						if (lFoodToAnimate != null)
						{
							List<CAnimation> lAnims = lFoodToAnimate.Animations();
							if (lAnims.Count > 0)
							{
								lAnims[0].AlwaysPlay = true;
							}
						}
					}
				}else
				{
					// Replanning runs immediately from inside this callback; if the new path is
					// empty, mStillMoving stays false and the task completes on the next Execute
					// without the destination snap below.
					mPathToFollow.Clear();
					mStillMoving = false;
					FindPathAndStartMoving();
				}
			}else
			{
				// Path is over. No more moving. Task Done!!
				mStillMoving = false;
				// This is the last coord, so set the tile position again.
				mOwner.SetTilePosition(mDestinationTile);
				
				CRenderElement lOwnerElement = mOwner.GetRenderElementRef();
				CPoint lCurrentScale = lOwnerElement.GetScaleValue();
				// Facing returns to the default, positive scale and Spine child not flipped, and
				// the z-order uses the destination tile, e.g. (6,2) gives 9.
				mOwner.GetRenderElementRef().SetScaleValue(CGeometry.CPointMake(Mathf.Abs(lCurrentScale.x), Mathf.Abs(lCurrentScale.y)));
				
				// Set the flipping for spine child.
				SCSpineCharacterObject lSpineRef = lOwnerElement.gameObject.GetComponentInChildren<SCSpineCharacterObject>();
				if (lSpineRef != null)
				{
					lSpineRef.FlipX(false);
				}

				lOwnerElement.SetZOrder((int)(mDestinationTile.x + mDestinationTile.y) + 1);
				lOwnerElement.GetParentElement().Sort();

				mOwner.DoNothing();				// set the idle expression
			}
		}

		/// <summary>
		/// Handles only Pause and Resume and does not call the base class, so messages are never
		/// forwarded to subtasks of this task.
		/// </summary>
		public override bool HandleMessage(SCMessage inMsg)
		{
			if (inMsg.GetId() == SCMessagesID.eSCMessagePause)
			{
				PauseTask();
				return true;
			}else if (inMsg.GetId() == SCMessagesID.eSCMessageResume)
			{
				ResumeTask();
				return true;
			}
			return false;
		}

		public override void PauseTask()
		{
			CRenderElement lOwnerElement = mOwner.GetRenderElementRef();
			lOwnerElement.PauseAnimations();
		}
		
		public override void ResumeTask()
		{
			CRenderElement lOwnerElement = mOwner.GetRenderElementRef();
			lOwnerElement.ResumeAnimations();
		}

		public virtual System.Object GetHandlerTarget()
		{
			return mHandlerTarget;
		}
		
		public virtual void SetHandlerTarget(System.Object inTarget)
		{
			mHandlerTarget = inTarget;
		}
	}
}
