/*
 * Shows a reward-claim dialog for a reward record handed in through SetRewardInfo, and credits
 * that reward to the player when the positive button is pressed. Awake wires SetupScene and
 * DialogShowComplete into the sibling SCDialogScene, so the dialog scene drives the order: setup
 * and UI fill first, then the spark loop once the show animation ends. ClaimRewards credits each
 * item by type, plays a collect animation from the button toward the matching top-menu icon, and
 * marks the user's record claimed so a later call does nothing. The reward info field is the only
 * state shared between claiming and UI filling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFBRewardClaimDialog : MonoBehaviour
	{
		/// <summary>
		/// Reward being shown and claimed; null until SetRewardInfo is called, and both UpdateUI
		/// and ClaimRewards do nothing while it is null.
		/// </summary>
		SCRewardInfo mRewardInfo;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			
			dialogScene = GetComponent<SCDialogScene>();
			// The dialog scene calls this delegate to build the layout, so SetupScene runs on the
			// dialog scene's schedule rather than from this component.
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			
			mRewardInfo = null;
		}
		
		public void SetRewardInfo(SCRewardInfo inRewardInfo)
		{
			mRewardInfo = inRewardInfo;
		}
		
		public SCRewardInfo GetRewardInfo()
		{
			return mRewardInfo;
		}
		
		/// <summary>
		/// Credits every item only if the user's matching record is not yet in the claimed state;
		/// once it is set claimed at the end, repeat calls (say a double tap) skip the whole loop.
		/// </summary>
		public void ClaimRewards()
		{
			if(GetRewardInfo() != null)
			{
				List<SCRewardItemInfo> rewardInfo = GetRewardInfo().GetRewardItemInfos();
				SCUserFBRewardInfo userRewardInfo = SCUserDetailsManager.Instance.GetUserFBRewardInfoWithId(GetRewardInfo().GetId());
				if(userRewardInfo.GetState() != SCUserFBRewardInfo.FBREWARDSTATEENUM_CLAIMED) 
				{
					for(int i = 0;i < rewardInfo.Count; ++i)
					{
						SCRewardItemInfo rewardItem = rewardInfo[i];
						
						switch(rewardItem.GetRewardType())
						{
						case (int)SCFBRewardType.eSCRewardTypeCash:
							{
								// The collect animation starts from the positive button's touch
								// rect, converted by GetUIRect into the interface scene's
								// coordinates.
								CRect rect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_POSITIVE, false).GetTouchRect());
								SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
								if(scene != null)
								{
									SCTopMenu topMenu = scene.renderElement.ChildWithTag<SCTopMenu>((int)SCFBRewardClaimDialogTags.UI_BOTTOM_MENU, false);
									if(topMenu != null)
									{
										CSize size = topMenu.GetCashIconSize();
										// A zero icon size leaves the animation rect as the full
										// button rect; otherwise the rect is shrunk to the icon
										// size and kept centred on the button, e.g. button at
										// (100,200) sized 80x40 with a 20x20 icon gives origin
										// (130,210) sized 20x20.
										if(CGeometry.CSizeEqualToSize(size, CGeometry.CSizeZero) == false)
										{
											rect.origin.x = rect.origin.x + rect.size.width/2 - size.width/2;
											rect.origin.y = rect.origin.y + rect.size.height/2 - size.height/2;
											rect.size = size;
										}
									}
								}
						
								// The balance is credited even when no interface scene exists;
								// only the animation depends on the scene.
								SCUserDetailsManager.Instance.AddToCashCount(rewardItem.GetAmount(), false);
								if(scene != null)
								{
									scene.ShowCashCollectingAnimation(rect, rewardItem.GetAmount());
								}
						
								// Cash and coin claims also report the amount as a reward source
								// for analytics; the XP and goodies cases send no such event.
								SCEventManager.Instance.SendCashSourcesByLevel((int)SCEventManager.CASHSOURCESBYLEVELEnum.CASH_SOURCES_ENUM_FB_REWARD, rewardItem.GetAmount());
							}
							break;
						case (int)SCFBRewardType.eSCRewardTypeCoins:
							{
								CRect rect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_POSITIVE, false).GetTouchRect());
								SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
								if(scene != null)
								{
									SCTopMenu topMenu = scene.renderElement.ChildWithTag<SCTopMenu>((int)SCFBRewardClaimDialogTags.UI_BOTTOM_MENU, false);
									if(topMenu != null)
									{
										CSize size = topMenu.GetCoinsIconSize();
										if(CGeometry.CSizeEqualToSize(size, CGeometry.CSizeZero) == false)
										{
											rect.origin.x = rect.origin.x + rect.size.width/2 - size.width/2;
											rect.origin.y = rect.origin.y + rect.size.height/2 - size.height/2;
											rect.size = size;
										}
									}
								}
						
								SCUserDetailsManager.Instance.AddToCoinsCount(rewardItem.GetAmount(), false);
								if(scene != null)
								{
									scene.ShowCoinsCollectingAnimation(rect, rewardItem.GetAmount());
								}
						
								SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCEventManager.COINSOURCESBYLEVELEnum.COIN_SOURCES_ENUM_FB_REWARD, rewardItem.GetAmount());
							}
							break;
						case (int)SCFBRewardType.eSCRewardTypeXP:
							{
								CRect rect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_POSITIVE, false).GetTouchRect());
								SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
								if(scene != null)
								{
									SCTopMenu topMenu = scene.renderElement.ChildWithTag<SCTopMenu>((int)SCFBRewardClaimDialogTags.UI_BOTTOM_MENU, false);
									if(topMenu != null)
									{
										CSize size = topMenu.GetXPIconSize();
										if(CGeometry.CSizeEqualToSize(size, CGeometry.CSizeZero) == false)
										{
											rect.origin.x = rect.origin.x + rect.size.width/2 - size.width/2;
											rect.origin.y = rect.origin.y + rect.size.height/2 - size.height/2;
											rect.size = size;
										}
									}
								}
						
								SCUserDetailsManager.Instance.AddXP(rewardItem.GetAmount());
								if(scene != null)
								{
									scene.ShowXpCollectingAnimation(rect, rewardItem.GetAmount(), false);
								}
							}
							break;
						case (int)SCFBRewardType.eSCRewardTypeGoodies:
							{
								CRect rect = SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_POSITIVE, false).GetTouchRect());
								SCUserInterfaceScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						
								if(scene != null)
								{
									SCTopMenu topMenu = scene.renderElement.ChildWithTag<SCTopMenu>((int)SCFBRewardClaimDialogTags.UI_BOTTOM_MENU, false);
									if(topMenu != null)
									{
										CSize size = topMenu.GetGoodiesIconSize();
										if(CGeometry.CSizeEqualToSize(size, CGeometry.CSizeZero) == false)
										{
											rect.origin.x = rect.origin.x + rect.size.width/2 - size.width/2;
											rect.origin.y = rect.origin.y + rect.size.height/2 - size.height/2;
											rect.size = size;
										}
									}
								}
						
								SCUserDetailsManager.Instance.AddToPurchasedGoodies(rewardItem.GetAmount(), false);
								if(scene != null)
								{
									scene.ShowGoodiesCollectionAnimation(rewardItem.GetAmount());
								}
							}
							break;
						default:
							break;
						}
					}	
							
					// Marked claimed only after all items are credited, then the claim is reported
					// with the player's current level and the reward id.
					userRewardInfo.SetState(SCUserFBRewardInfo.FBREWARDSTATEENUM_CLAIMED);
					SCEventManager.Instance.SendFacebookOfferInfo((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(), GetRewardInfo().GetId());
				}		
			}
		}
		
		/// <summary>
		/// Fills the dialog from the reward info, and only when it has at least one item. Each
		/// graphics entry is keyed by a child tag: an empty list clears and hides that child, a
		/// non-empty one replaces its graphics. The icon, amount and caption are taken from the
		/// first item only.
		/// </summary>
		public void UpdateUI()
		{
			if(GetRewardInfo() != null && GetRewardInfo().GetRewardItemInfos().Count > 0)
			{
				Dictionary<int, List<string>> dictOfGraphics = GetRewardInfo().GetGraphicsInfos();
				foreach(KeyValuePair<int, List<string>> item in dictOfGraphics)
				{
					// This local shadows the field, which is why the lookups below use
					// this.renderElement explicitly.
					CRenderElement renderElement = this.renderElement.ChildWithTag(item.Key);
					
					if(renderElement)
					{
						if(item.Value.Count == 0)
						{
							renderElement.ClearGraphics();
							renderElement.SetIsVisible(false);
						}
						else
						{
							renderElement.ClearGraphics();
							renderElement.SetGraphics(item.Value);
						}
					}
				}
				SCRewardItemInfo rewardItem = GetRewardInfo().GetRewardItemInfos()[0];
				CRenderElement rewardImageContainer = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_REWARD_IMAGE);
				CTextImageElement rewardAmountText = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_REWARD_AMOUNT, true);
				CTextImageElement rewardText = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_REWARD_TEXT, true);
				List<string> icons = SCFacebookHandler.Instance.GetIcons(rewardItem);
				// With no icons the image container keeps whatever graphics it already had.
				if(icons.Count > 0)
				{
					rewardImageContainer.SetGraphics(icons);
					rewardImageContainer.SetColor(CGeometry.CRectMake(1,1,1,1));
				}
				// The amount is formatted with a C-style pattern, so an amount of 250 shows as
				// "250".
				rewardAmountText.SetText(CUtilities.CStringWithFormat("%d",rewardItem.GetAmount()));
				rewardText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_CLAIM"));
			}
		}
		
		/// <summary>
		/// Runs the dialog scene's own setup first, then resets the parts this dialog controls
		/// before UpdateUI fills them.
		/// </summary>
		public void SetupScene()
		{
			dialogScene.SetupScene();
			CRenderElement element = null;
			CTextImageElement textImageElement = null;
			element = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_REWARD_ICON_BG);
			element.ClearGraphics();
			element.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// The three spark elements sit on consecutive tags starting at SPARKSIZELARGE_ORIG;
			// all start cleared and hidden until UpdateSparkAnimation shows one.
			element = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.SPARKSIZELARGE_ORIG);
			element.ClearGraphics();
			element.SetIsVisible(false);
			element = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.SPARKSIZELARGE_ORIG+1);
			element.ClearGraphics();
			element.SetIsVisible(false);
			element = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.SPARKSIZELARGE_ORIG+2);
			element.ClearGraphics();
			element.SetIsVisible(false);
			element = renderElement.ChildWithTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_CHAR_POSITIVE);
			
			if(element != null)
			{
				element.SetRotationAngle(0);
				CPoint scale = element.GetScaleValue();
				// Negating the x scale mirrors the character horizontally.
				element.SetScaleValue(CGeometry.CPointMake(-scale.x, scale.y));
			}
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_REWARD_AMOUNT, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_amt");
			// Amount and description are blanked here so they stay empty if UpdateUI finds no
			// reward items.
			textImageElement.SetText(string.Empty);
			
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_REWARD_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_desc");
			textImageElement.SetText(string.Empty);
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_HEADER_TEXT, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_clct");
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_HEADER_TEXT+1, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "gift_for_you_hdr");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("GIFT_FOR_YOU"));
			
			UpdateUI();
			
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
	        animator.SetCharacterTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_CHAR_POSITIVE);
	        animator.SetDialogBGTag((int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_CLAIM_DLG_GROUP);
	        dialogScene.SetShowAnimator(animator);
		}
		
		/// <summary>
		/// Starts the spark loop once the show animation is done; null means there is no previous
		/// spark to hide.
		/// </summary>
		public void DialogShowComplete(object inObject)
		{
			this.UpdateSparkAnimation(null);
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
            {
            	// Rewards are claimed before the dialog closes, so the claim animation reads the
            	// button rect while the dialog is still present.
            	case (int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_POSITIVE:
					ClaimRewards();
					dialogScene.CloseDialog();
				break;

            	case (int)SCFBRewardClaimDialogTags.UI_FRIEND_REWARD_DLG_BTN_NEGATIVE:
					dialogScene.CloseDialog();
            		break;
				
				default:
					dialogScene.HandleButtonAction(inButtonTag);
					break;
            }
		}

		/// <summary>
		/// Passed to LoadAnimationForElement as its callback, so each finished spark calls back
		/// here, gets hidden, and a new spark starts, repeating until the dialog goes away.
		/// </summary>
		public void UpdateSparkAnimation(object inObject)
	    {
	        if (inObject != null)
	        {
	            CRenderElement element = (CRenderElement)inObject;
	            element.SetIsVisible(false);
	        }
	
	        // Picks one of the three spark tags by truncating a random offset, e.g. a random value
	        // of 0.7 gives 2.1, so tag SPARKSIZELARGE_ORIG+2.
	        int spark_tag = (int)SCFBRewardClaimDialogTags.SPARKSIZELARGE_ORIG + (int)(UnityEngine.Random.value * 3.0f);
	        CRenderElement spark = renderElement.ChildWithTag(spark_tag);
	        if (spark != null)
	        {
	            spark.ClearGraphics();
	            spark.SetIsVisible(true);
	            CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(spark, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkAnimation);
	            // AlwaysPlay is set on every new spark animation the loop starts.
	            anim.AlwaysPlay = true;
	        }
	    }
	}
}
