/*
 * Runs a timed currency cycle for a purchased decorative object and shows a bubble child while the
 * currency can be collected. Update only does work while the player's own scene is shown. Unless
 * the object is being redesigned, about once per accumulated second it moves the state from init
 * to generate, and from generate to collect once the entity's duration has passed.
 * CollectGeneratedCurrency shows a collected dialog, then either restarts generation or, after the
 * entity's renew count is reached, switches to the buy state and clears the counters.
 * CollectAccumlatedCurrency pays out a share for partial progress and leaves the state unchanged.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCSpecialDecorativeObject : SCGameObject
	{
		/// <summary>
		/// Fixed tag for the bubble child. Creation sets it, and every later lookup, flip and hide
		/// finds the bubble only through it.
		/// </summary>
		const int kBubbleTag = 29347;
		
		/// <summary>
		/// Game time at which the current generation began. Zero means no start is recorded: Update
		/// then sets it to the current time, and CollectAccumlatedCurrency pays nothing.
		/// </summary>
		double mCurrencyGenStartTime;
		/// <summary>
		/// Update adds frame time here. The state logic runs once the total reaches 1 and then
		/// resets it, so the checks happen about once per second.
		/// </summary>
		double mDelayAccum;
		int mCurrencyGenState;
		/// <summary>
		/// Collections made in the current cycle, compared with the entity's renew frequency in
		/// CollectGeneratedCurrency.
		/// </summary>
		int mNoOfTimCurrencyGen;
		
		public SCSpecialDecorativeObject(SCGameEntityTypes inEntityType, uint inEntityID, Neuron.CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
			Initialize();
		}
		public double GetSpecialDecorativeGeneStartTime()
		{
			return mCurrencyGenStartTime;
		}
		
		public void SetSpecialDecorativeGeneStartTime(double inStartTime)
		{
			mCurrencyGenStartTime = inStartTime;
		}
		
		public bool IsGenerationCompleted()
		{
			return (mCurrencyGenState == 3);
		}
		
		public int GetSpecialDecorativeGenerationState()
		{
			return mCurrencyGenState;
		}
		
		public void SetSpecialDecorativeGenerationState(int inState)
		{
			mCurrencyGenState = inState;
		}
		
		public int GetNoOfTimCurrencyGen()
		{
			return mNoOfTimCurrencyGen;
		}
		
		public void SetNoOfTimCurrencyGen(int inCount)
		{
			mNoOfTimCurrencyGen = inCount;
		}
		
		/// <summary>
		/// Clears all generation state. The constructor and ReInitialize both call it, so a reused
		/// object starts again in the initial state with no start time.
		/// </summary>
		void Initialize()
		{
			mCurrencyGenStartTime = 0;
			mDelayAccum = 0;
			mCurrencyGenState = 0;
			mNoOfTimCurrencyGen = 0;
		}
		
		public override void ReInitialize()
		{
			base.ReInitialize();
			Initialize();
		}
		
		/// <summary>
		/// The bubble's X scale sign follows the flip and Y is kept positive. Absolute values are
		/// used so that repeated calls set the sign rather than toggle it.
		/// </summary>
		public override void SetIsObjectFlipped(bool inIsFlipped)
		{
			base.SetIsObjectFlipped(inIsFlipped);
			CRenderElement renderRef = GetRenderElementRef();
			CRenderElement lBubbleRenderElement = renderRef.ChildWithTag(kBubbleTag);
			if(lBubbleRenderElement != null)
			{
				CPoint pointVal = lBubbleRenderElement.GetScaleValue();
				if(inIsFlipped)
				{
					lBubbleRenderElement.SetScaleValue(Neuron.CGeometry.CPointMake(-UnityEngine.Mathf.Abs(pointVal.x), UnityEngine.Mathf.Abs(pointVal.y)));
				}
				else
				{
					lBubbleRenderElement.SetScaleValue(Neuron.CGeometry.CPointMake(UnityEngine.Mathf.Abs(pointVal.x), UnityEngine.Mathf.Abs(pointVal.y)));
				}
			}
		}
		
		public override void Update(float inVal)
		{
			base.Update(inVal);
			
			// Generation only advances while the player's own scene is shown; time in other scenes leaves
			// mDelayAccum untouched.
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				mDelayAccum += inVal;
				CRenderElement renderRef = GetRenderElementRef();
				
				if(mObjectDesignState != SCGameObjectDesignStates.eSCGameObjectStateRedesigning)
				{
					// Runs only after at least one accumulated second and only for purchased
					// objects. The accumulator keeps growing otherwise, so a newly purchased
					// object runs on its next frame.
					if(mDelayAccum >= 1 && IsPurchased())
					{
						mDelayAccum = 0.0f;
						CRenderElement lBubbleRenderElement = renderRef.ChildWithTag(kBubbleTag, false);
						
						if(mCurrencyGenState == SCSpecialDecorativeGenerationState.eSCCollect)
						{
							// The bubble is created the first time the collect state is seen. It
							// starts invisible and clear so the visibility step below can fade it
							// in.
							if(lBubbleRenderElement == null)
							{
								//Create bubble
								lBubbleRenderElement = SCSchemaManager.Instance.LoadScenePrefab(GetBubbleSchemaName(), renderRef.SortingLayer);
								lBubbleRenderElement.SetTag(kBubbleTag);
								lBubbleRenderElement.SetIsVisible(false);
								lBubbleRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR); //Init the bubble as clear.
								lBubbleRenderElement.ClearGraphics();
								lBubbleRenderElement.SetZOrder(100);
								lBubbleRenderElement.SetIsVisible(false);
								CRect rect = lBubbleRenderElement.GetFrame();
								// Centres the bubble on x over the object and offsets it by minus
								// its own height on y. For example, an object width of 200 and a
								// bubble 80 wide and 50 high give x 60 and y -50.
								rect.origin.x = (renderRef.GetFrame().size.width - lBubbleRenderElement.GetFrame().size.width)/2;
								rect.origin.y = -lBubbleRenderElement.GetFrame().size.height;
								lBubbleRenderElement.SetFrame(rect);
								
								renderRef.AddChild(lBubbleRenderElement);
								
								// A bubble created on an already flipped object gets the same
								// mirrored X scale that SetIsObjectFlipped applies.
								if(GetIsObjectFlipped())
								{
									CPoint pointVal = lBubbleRenderElement.GetScaleValue();
									lBubbleRenderElement.SetScaleValue(Neuron.CGeometry.CPointMake(-UnityEngine.Mathf.Abs(pointVal.x), UnityEngine.Mathf.Abs(pointVal.y)));
								}
								//Need to release since Add child increment the ref count of the child
								lBubbleRenderElement.Release();
							}
							
							// A visible bubble with no animations left is hidden, so the next
							// block restarts its fade and guide animation.
							if(lBubbleRenderElement != null && lBubbleRenderElement.IsVisible() && lBubbleRenderElement.Animations().Count == 0)
							{
								lBubbleRenderElement.SetIsVisible(false);
							}
							
							// Reached when the bubble was just created, was just hidden above, or
							// was hidden by another state. It restarts from alpha 0 with a fresh
							// fade animation.
							if(lBubbleRenderElement != null && !lBubbleRenderElement.IsVisible())
							{
								//Like to do only once
								lBubbleRenderElement.SetIsVisible(true);
								
								lBubbleRenderElement.SetAlpha(0.0f);
								CFadeAnimation fadeAnimation = new CFadeAnimation().Init(0.3f, 1.0f);
								// Old animations are dropped first, so only the fade is present
								// before the guide animation is loaded on top.
								lBubbleRenderElement.RemoveAllAnimations();
								lBubbleRenderElement.AddAnimation(fadeAnimation);
								//Need to release this animation since AddAnimation increments the reference count of this animation
								fadeAnimation.Release();
								
								SCSchemaManager.Instance.LoadGuideAnimationForElement(lBubbleRenderElement,
								                                                      "guide/attribute_tutorial_bounce", true);
								List<CAnimation> lElementAnimations = lBubbleRenderElement.Animations();
								// Each segmented animation starts at a random frame in 0 to frame
								// count minus 1. For example, with 8 frames and a pick of 3, it
								// steps three frames and then updates by 3 divided by the frame
								// rate.
								for(Int32 lAnimIdx = 0; lAnimIdx < lElementAnimations.Count; lAnimIdx++)
								{
									CSegmentedAnimation lSegmentedAnim = lElementAnimations[lAnimIdx] as CSegmentedAnimation;
									if(lSegmentedAnim != null)
									{
										Int32 animImageCount = ((Int32)lSegmentedAnim.GetFrameCount());
										Int32 randomStartFrame = UnityEngine.Random.Range(0, animImageCount);
										for(Int32 frameIdx = 0; frameIdx < randomStartFrame; frameIdx++)
										    lSegmentedAnim.UpdateToNextFrame();
										lSegmentedAnim.UpdateAnimation((1.0f / lSegmentedAnim.GetFrameRate()) * randomStartFrame);
									}
								}
							} 
						}
						else if(mCurrencyGenState == SCSpecialDecorativeGenerationState.eSCGenerate)
						{
							double currTime = SCGameTimeManager.Instance().GetCurrentTime();
							// With no recorded start, the duration counts from this tick.
							if(mCurrencyGenStartTime == 0)
							{
								mCurrencyGenStartTime = currTime;
							}
							int duraOfItemGen = GetGameEntityRef().GetDuraToEarnItem();
							double timeProgress = currTime - mCurrencyGenStartTime;
							// For example, a duration of 3600 and a start at 1000 switch the state
							// to collect at time 4600. The bubble appears on the following
							// one-second tick.
							if(timeProgress >= duraOfItemGen)
							{
								mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCCollect;
							}
							//Hide bubble
							if(lBubbleRenderElement != null && lBubbleRenderElement.IsVisible())
							{
								lBubbleRenderElement.SetIsVisible(false);
								lBubbleRenderElement.RemoveAllAnimations();
							}
						}
						else if(mCurrencyGenState == SCSpecialDecorativeGenerationState.eSCBuyItems)
						{
							//Hide bubble
							if(lBubbleRenderElement != null && lBubbleRenderElement.IsVisible())
							{
								lBubbleRenderElement.SetIsVisible(false);
								lBubbleRenderElement.RemoveAllAnimations();
							}
						}
						else if(mCurrencyGenState == SCSpecialDecorativeGenerationState.eSCInit)
						{
							//start the generation process.
							mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCGenerate;
							//Hide bubble
							if(lBubbleRenderElement != null && lBubbleRenderElement.IsVisible())
							{
								lBubbleRenderElement.SetIsVisible(false);
								lBubbleRenderElement.RemoveAllAnimations();
							}
						}
					}
				}
				else
				{
					//Hide bubble
					CRenderElement lBubbleRenderElement = renderRef.ChildWithTag(kBubbleTag, false);
					// While redesigning, the bubble is hidden every frame, without waiting for the
					// one-second delay or checking purchase.
					if(lBubbleRenderElement != null && lBubbleRenderElement.IsVisible())
					{
						lBubbleRenderElement.SetIsVisible(false);
						lBubbleRenderElement.RemoveAllAnimations();
					}
				}
			}
		}
		
		/// <summary>
		/// Counts one collection and shows the dialog with the entity's full earned quantity, then
		/// chooses the next state. With a renew frequency of 3, the first and second collections
		/// restart generation from now, and the third moves to buy and resets the count and start
		/// time.
		/// </summary>
		public void CollectGeneratedCurrency()
		{
			SCGameEntity lEntity = GetGameEntityRef();
			int freqOfRenewItem = lEntity.GetFreqToRenewItem();
			mNoOfTimCurrencyGen = mNoOfTimCurrencyGen + 1;
			SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			int typeOfItemEarned = lEntity.GetTypeOfItemEarned();
			switch(typeOfItemEarned)
			{
			case (int)SCCurrencyTypes.eSCCurrencyGold:
				// Gold and diamond look up the collectible list with 10, and prime uses 7. An
				// empty list or a null first entry skips the dialog, but the state update below
				// still runs.
				List<SCGameEntity> goldObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 10);
				if(goldObjs.Count > 0)
				{
					SCGameEntity entity = goldObjs[0];
					if(entity != null)
					{
						lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), lEntity.GetQtyOfItemEarned(), false, false, 3);
					}
				}
				break;
			case (int)SCCurrencyTypes.eSCCurrencyPrime:
				List<SCGameEntity> silverObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 7);
				if(silverObjs.Count > 0)
				{
					SCGameEntity entity = silverObjs[0];
					if(entity != null)
					{
						lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), lEntity.GetQtyOfItemEarned(), false, false, 3);
					}
				}
				break;
			case (int)SCCurrencyTypes.eSCCurrencyDiamond:
				List<SCGameEntity> diamondObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 10);
				if(diamondObjs.Count > 0)
				{
					SCGameEntity entity = diamondObjs[0];
					if(entity != null)
					{
						lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), lEntity.GetQtyOfItemEarned(), false, false, 3);
					}
				}
				break;
			default:
				break;
			}
			
			if(freqOfRenewItem > mNoOfTimCurrencyGen)
			{
				mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCGenerate;
				double currTime = SCGameTimeManager.Instance().GetCurrentTime();
				mCurrencyGenStartTime = currTime;
			}
			else
			{
				mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCBuyItems;
				mCurrencyGenStartTime = 0;
				mNoOfTimCurrencyGen = 0;
			}
		}
		
		/// <summary>
		/// Pays a share of the earned quantity in proportion to elapsed generation time, capped at
		/// the full amount. Nothing is shown if no start time is set or the share rounds down to 0.
		/// The state, start time and count are left as they are.
		/// </summary>
		public void CollectAccumlatedCurrency()
		{
			SCGameEntity lEntity = GetGameEntityRef();
			SCUserInterfaceScene lScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			int typeOfItemEarned = lEntity.GetTypeOfItemEarned();
			double currTime = SCGameTimeManager.Instance().GetCurrentTime();
			int qtyOfItemEarned = 0;
			
			if(GetSpecialDecorativeGeneStartTime() > 0.0)
			{
				int duraOfItemGen = lEntity.GetDuraToEarnItem();
				// Elapsed time is truncated to whole units, and an overrun clamps delta to 0,
				// which gives 100 percent. For example, a duration of 100 started 40 ago gives
				// delta 60, 40 percent, and a quantity of 25 yields 10.
				int delta = duraOfItemGen - (int)(currTime - GetSpecialDecorativeGeneStartTime());
				if(delta < 0)
					delta= 0;
				float percentage = (float)(duraOfItemGen - delta)/ (float)duraOfItemGen * 100.0f;
				int totalQty = lEntity.GetQtyOfItemEarned();
				qtyOfItemEarned = (int)((percentage * totalQty)/100.0);
			}
			
			if(qtyOfItemEarned > 0)
			{
				switch(typeOfItemEarned)
				{
				case (int)SCCurrencyTypes.eSCCurrencyGold:
					List<SCGameEntity> goldObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 10);
					if(goldObjs.Count > 0)
					{
						SCGameEntity entity = goldObjs[0];
						if(entity != null)
						{
							lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), qtyOfItemEarned, false, false, 3);
						}
					}
					break;
				case (int)SCCurrencyTypes.eSCCurrencyPrime:
					List<SCGameEntity> silverObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 7);
					if(silverObjs.Count > 0)
					{
						SCGameEntity entity = silverObjs[0];
						if(entity != null)
						{
							lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), qtyOfItemEarned, false, false, 3);
						}
					}
					break;
				case (int)SCCurrencyTypes.eSCCurrencyDiamond:
					List<SCGameEntity> diamondObjs = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 10);
					if(diamondObjs.Count > 0)
					{
						SCGameEntity entity = diamondObjs[0];
						if(entity != null)
						{
							lScene.ShowCollectibleCollectedDialog(entity.GetEntityID(), qtyOfItemEarned, false, false, 3);
						}
					}
					break;
				default:
					break;
				}
			}	
		}
		
		/// <summary>
		/// Matches the buy branch of CollectGeneratedCurrency: the start time and collection count
		/// are cleared.
		/// </summary>
		public void SetCurrencyStateToBuy()
		{
			mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCBuyItems;
			mCurrencyGenStartTime = 0;
			mNoOfTimCurrencyGen = 0;
		}	
		
		/// <summary>
		/// Restarts the timer at the current time and keeps the collection count, as the generate
		/// branch of CollectGeneratedCurrency does.
		/// </summary>
		public void SetCurrencyStateToGenerate()
		{
			mCurrencyGenState = SCSpecialDecorativeGenerationState.eSCGenerate;
			double currTime = SCGameTimeManager.Instance().GetCurrentTime();
			mCurrencyGenStartTime = currTime;
		}
		
		/// <summary>
		/// Picks the bubble prefab path by currency type. Prime has its own path, while gold,
		/// diamond and any other type use the default path.
		/// </summary>
		public string GetBubbleSchemaName()
		{
			string lBubbleScheme = "special_objects/singer_collection";
			SCGameEntity lEntity = GetGameEntityRef();
			int typeOfItemEarned = lEntity.GetTypeOfItemEarned();
			switch(typeOfItemEarned)
			{
			case (int)SCCurrencyTypes.eSCCurrencyGold:
				lBubbleScheme = "special_objects/singer_collection";
				break;
			case (int)SCCurrencyTypes.eSCCurrencyPrime:
				lBubbleScheme = "special_objects/parking_collection";
				break;
			case (int)SCCurrencyTypes.eSCCurrencyDiamond:
				lBubbleScheme = "special_objects/singer_collection";
				break;
			default:
				break;
			}
			
			return lBubbleScheme;
		}
	}
}
