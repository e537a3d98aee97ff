/*
 * Shows why a gift's reward cannot be claimed, choosing a claimed, invalid or expired message from
 * the user's stored state for the reward id, the validity of the reward's items and the reward's
 * CanReward result. SCDialogScene calls SetupScene through the hook set in Awake. SetupScene
 * blanks the clouds, icon and texts, then runs UpdateUI to fill them for the reward passed to
 * SetRewardInfo. Last, it picks the animated character from whichever cloud ended up visible.
 * SetRewardInfo must come before scene setup, or UpdateUI leaves everything blank.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Explains why a gift cannot be claimed: already claimed, invalid or expired.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFBRewardErrorDialog : MonoBehaviour
	{
		/// <summary>
		/// Null from Awake until SetRewardInfo is called; while it is null, UpdateUI does nothing
		/// and the dialog shows only the blanks left by SetupScene.
		/// </summary>
		SCRewardInfo mRewardInfo;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			
			dialogScene = GetComponent<SCDialogScene>();
			// Assigned rather than added, so this replaces any setup handler already on the scene;
			// no show-complete hook is registered by this dialog.
			dialogScene.m_SetupScene = SetupScene;
			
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
		/// Fills the dialog for the current reward and needs at least one reward item. The message
		/// chosen depends on the user's stored state for this reward id at the time setup runs.
		/// </summary>
		public void UpdateUI()
		{
			if(GetRewardInfo() != null && GetRewardInfo().GetRewardItemInfos().Count > 0)
			{
				Dictionary<int, List<string>> dictOfGraphics = GetRewardInfo().GetGraphicsInfos();
				foreach(KeyValuePair<int, List<string>> item in dictOfGraphics)
				{
					CRenderElement renderElement = this.renderElement.ChildWithTag(item.Key);
					
					if(renderElement)
					{
						// An empty graphics list hides the element rather than leaving earlier
						// graphics visible.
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
				// Only the first reward item's icon and amount are shown, even when the reward
				// holds several items.
				SCRewardItemInfo rewardItem = GetRewardInfo().GetRewardItemInfos()[0];
				SCUserFBRewardInfo userRewardInfo = SCUserDetailsManager.Instance.GetUserFBRewardInfoWithId(GetRewardInfo().GetId());
				CRenderElement rewardImageContainer = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ICON, false);
				CRenderElement expiredCloud = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_EXPIRED_CLOUD, false);
				CRenderElement invalidCloud = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_INVALID_CLOUD, false);
				CRenderElement commonCloud = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_COMMON_CLOUD, false);
				CRenderElement expiredChar = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_EXPIRED_CLAIMED_CHAR,false);
				CRenderElement invalidChar = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_INVALID_CHAR,false);
				CTextImageElement headerText = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_HEADER_MSG, false);
				CTextImageElement descText = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_DESC_MSG, false);
				CTextImageElement amtText = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_AMT, false);

				// The amount is written before the branches below, so it stays visible for claimed
				// and expired rewards; only the invalid branch hides it.
				amtText.SetText(CUtilities.CStringWithFormat("%d",rewardItem.GetAmount()));
				List<string> icons = SCFacebookHandler.Instance.GetIcons(rewardItem);
				if(icons.Count > 0)
				{
					rewardImageContainer.SetGraphics(icons);
					// When no icons are found for the item, the icon stays cleared and hidden from
					// SetupScene.
					rewardImageContainer.SetIsVisible(true);
				}
				
				// Claimed and invalid share the invalid cloud; claimed takes priority, so a
				// claimed reward with bad items shows the claimed text.
				if(userRewardInfo.GetState() == SCUserFBRewardInfo.FBREWARDSTATEENUM_CLAIMED || !SCFacebookHandler.Instance.HasValidFBRewardItems(GetRewardInfo()))
				{
					if(invalidCloud != null)
				   	{
				    	invalidCloud.SetIsVisible(true);
				   	}
					// This branch hides the common cloud and both characters; the expired branch
					// below leaves them as SetupScene left them.
					commonCloud.SetIsVisible(false);
					expiredChar.SetIsVisible(false);
					invalidChar.SetIsVisible(false);
					
					if(userRewardInfo.GetState() == SCUserFBRewardInfo.FBREWARDSTATEENUM_CLAIMED)
					{
						headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_CLMD_HEAD"));
						descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_CLMD_DESC"));
					}
					else if(!SCFacebookHandler.Instance.HasValidFBRewardItems(GetRewardInfo()))
					{
						// Invalid rewards hide the amount, since the item it names cannot be
						// given.
						amtText.renderElement.SetIsVisible(false);
						headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_INVLD_HEAD"));
						descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_INVLD_DESC"));
					}
				}
				else if( !GetRewardInfo().CanReward())
				{
					// Reached only when the reward is unclaimed and its items are valid but
					// CanReward is false. If CanReward is true as well, no branch runs, and the
					// header and description stay empty from SetupScene.
					if(expiredCloud != null)
					{
				   		expiredCloud.SetIsVisible(true);
					}
					
					headerText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_EXPD_HEAD"));
					descText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RWD_ERR_EXPD_DESC"));
				}
			}
		}
		
		/// <summary>
		/// Both clouds start hidden and mirrored; UpdateUI then shows at most one of them.
		/// </summary>
		public void SetupScene()
		{
			// Base scene setup runs first; the resets below then blank this dialog's elements so a
			// reused dialog shows nothing from the last reward.
			dialogScene.SetupScene();
			CRenderElement element = null;
			CTextImageElement textImageElement = null;
			element = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_EXPIRED_CLOUD, false);
			
			if(element != null)
			{
				element.SetIsVisible(false);
				element.SetRotationAngle(0);
				// Negating the horizontal scale mirrors the cloud. Each call flips it again, so
				// running setup twice leaves it facing back.
				CPoint scale = element.GetScaleValue();
				element.SetScaleValue(CGeometry.CPointMake(-scale.x, scale.y));
			}
			
			element = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_INVALID_CLOUD, false);
			
			if(element != null)
			{
				element.SetIsVisible(false);
				element.SetRotationAngle(0);
				CPoint scale = element.GetScaleValue();
				element.SetScaleValue(CGeometry.CPointMake(-scale.x, scale.y));
			}
			
			// The icon is cleared and hidden here; UpdateUI shows it again only when icons exist
			// for the first item.
			element = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ICON, false);
			element.ClearGraphics();
			element.SetIsVisible(false);
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_HEADER_MSG, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_err_head");
			textImageElement.SetText(string.Empty);
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_DESC_MSG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_err_desc");
			textImageElement.SetText(string.Empty);
			
			// The button text only gets its style here; its wording is not set by this method.
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_BUTTON, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_err_ok");
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_AMT, true);	
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "fb_rwd_err_amt");
			textImageElement.SetText(string.Empty);
			
			
			// Must follow the resets above, or they would wipe the values UpdateUI writes.
			UpdateUI();
			
			// Fetched again after UpdateUI, so the visibility check below sees the cloud that
			// UpdateUI chose.
			CRenderElement expiredCloud = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_EXPIRED_CLOUD, false);
			CRenderElement invalidCloud = renderElement.ChildWithTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_INVALID_CLOUD, false);
			
			
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
	        // The character animated on show is whichever cloud is visible, with the invalid cloud
	        // as the fallback, so both cloud elements must exist here.
	        animator.SetCharacterTag((expiredCloud.IsVisible()? expiredCloud.GetTag() : invalidCloud.GetTag()));
	        animator.SetDialogBGTag((int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_DLG_GROUP);
	        dialogScene.SetShowAnimator(animator);
		}
		
		/// <summary>
		/// Only the close button is handled; every other tag is ignored rather than passed on to
		/// the scene.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
            {
				case (int)SCFBRewardErrorDialogTags.UI_FRIEND_REWARD_ERROR_CLOSE_BUTTON:
					dialogScene.CloseDialog();
					break;
				
				default:
					break;
			}
		}
	}
}
