/*
 * Fills and drives a level-up share dialog built on top of SCFBShareDialog. SetupScene looks up
 * share info for the user's current level, fills the message and cash texts, optionally swaps in
 * custom art, and sets a character show animator. The share button assembles an Open Graph story
 * dictionary from that share info or from a fallback story record, publishes it through
 * SCFacebookHandler, disables the share button and closes. Closing can start tutorial step 135
 * when the user's level equals the restaurant vote level.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCFBShareDialog))]
	public class SCFBLevelUpShareDialog : MonoBehaviour
	{
		/// <summary>
		/// Stays null until SetupScene runs, and can remain null when no info exists for the level.
		/// Null makes the share button fall back to the stored story's header and description.
		/// </summary>
		public SCShareInfo					mShareInfo;
		internal SCFBShareDialog			fbShareDialog;
		internal CRenderElement				renderElement;
		internal SCDialogScene				dialogScene;
		
		public SCFBLevelUpShareDialog() 
			: base()
		{
			
		}
		void Awake()
		{
			fbShareDialog = GetComponent<SCFBShareDialog>();
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			mShareInfo = null;
			// The base scene's close and setup calls are redirected here, so the tutorial check
			// and level-specific content run on every open and close.
			dialogScene.m_CloseDialog = new CloseDialogOverride(CloseDialog);
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
		}
		
		public void SetupScene()
		{
			fbShareDialog.SetupScene();
			mShareInfo = SCShareConfigManager.Instance.GetLevelUpShareInfo((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());

            CRenderElement shareArtSpot = null;
			CTextImageElement shareText1 = null;
			CTextImageElement shareText2 = null;
			CTextImageElement cashCount = null;
			
			// The overlay is always shown. Its graphics are replaced only when the share info has
			// a non-empty image path, and in that case the share art spot is shown as well.
			CRenderElement overlayImage = renderElement.ChildWithTag(9395, false);
			overlayImage.SetIsVisible(true);
			
			string shareMessage1 = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_SHR_LVL_DESC_1");
			string shareMessage2 = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_SHR_LVL_DESC_2");
            if (mShareInfo != null)
            {
                if (mShareInfo.GetImagePath().Length > 0)
                {
                    overlayImage.ClearGraphics();
                    overlayImage.SetGraphics(SCUtilities.GetStringArray(mShareInfo.GetImagePath(), null));

                    shareArtSpot = renderElement.ChildWithTag(9983);
                    shareArtSpot.SetIsVisible(true);
                }
                string subHeader = mShareInfo.GetSubHeader();
                // A non-empty sub-header replaces only the first message. The second message
                // always uses its localized default.
                if (subHeader.Length > 0)
                {
                    shareMessage1 = subHeader;
                }
            }
            
            shareText1 = renderElement.ChildWithTag<CTextImageElement>(11397, false);
            shareText1.SetText(shareMessage1);
            
            cashCount = renderElement.ChildWithTag<CTextImageElement>(11398, false);
            // The reward is looked up again for the current level, so 500 is shown as "+500". The
            // same value is sent as the story's reward amount.
            cashCount.SetText(string.Format("+{0}", SCShareConfigManager.Instance.GetLevelUpShareCash((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber())));
            
            shareText2 = renderElement.ChildWithTag<CTextImageElement>(11399, false);
            shareText2.SetText(shareMessage2);
			
			SCCharacterDialogAnimator charAnimator = new SCCharacterDialogAnimator();
			charAnimator.SetCharacterTag(9399);
			charAnimator.SetDialogBGTag(9393);
			
			dialogScene.SetShowAnimator(charAnimator);
		}
		
		public void CloseDialog()
		{
			// The dialog closes before the tutorial check. Step 135 is shown only while it is
			// incomplete and the user's level exactly equals the vote level.
			dialogScene.CloseDialog();
			if (!SCTutorialManager.Instance().IsTutorialStepCompleted(135))
			{
				if (SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() == SCGameVariablesConfigManager.Instance().GetRestaurantVoteLevel())
				{
					SCTutorialManager.Instance().ShowTutorialStep(135);
				}
			}
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch ((SCFBShareDialogTags)inButtonTag)
			{
				// Any tag other than the share button is passed to the base share dialog's
				// handler.
				default:
				{
					fbShareDialog.HandleButtonAction(inButtonTag);
					break;
				}
				case SCFBShareDialogTags.eSCFBShareButton:
				{
					string header = string.Empty;
					string description = string.Empty;
					string shareArtPath = string.Empty;
					shareArtPath = "http://www.gamestudio.example/sc/share/level_up_icon.png";
					
					// Story 11 is the fallback record. It is replaced by the share info's story ID
					// only when that ID resolves to a story.
					SCFBStoryInfo storyReference = SCShareConfigManager.Instance.GetFBStoryInfo(11);
					
					if (mShareInfo != null)
					{
						header = mShareInfo.GetHeader();
						description = mShareInfo.GetDescription();
						// When share info exists, its header and description are used even if they
						// are empty. The story's own texts are used only when there is no share
						// info.
						if (mShareInfo.GetImagePath().Length > 0)
						{
							shareArtPath = mShareInfo.GetImagePath();
						}
						
						shareArtPath = "http://www.gamestudio.example/sc/share/" + CUtilities.LastPathComponent(shareArtPath);
						
						if (SCShareConfigManager.Instance.GetFBStoryInfo(mShareInfo.GetStoryID()) != null)
						{
							storyReference = SCShareConfigManager.Instance.GetFBStoryInfo(mShareInfo.GetStoryID());
						}
					}
					else if (storyReference != null)
					{
						header = storyReference.GetHeader(string.Empty);
						description = storyReference.GetDescription(string.Empty);
					}

					// Without a story record nothing is published, but the share button is still
					// disabled and the dialog still closes.
					if (storyReference != null)
					{
						Dictionary<string,object> storyObject = new Dictionary<string, object>();
						storyObject.Add(CFacebookHandler.kFBGraphStoryObjectTitle, header);
						storyObject.Add(CFacebookHandler.kFBGraphStoryObjectType, storyReference.GetObjectType());
						storyObject.Add(CFacebookHandler.kFBGraphStoryObjectDescription, description);
						// The description is also used as the story caption.
						storyObject.Add(CFacebookHandler.kFBGraphStoryObjectCaption, description);
						
						shareArtPath = "http://www.gamestudio.example/sc/share/" + CUtilities.LastPathComponent(shareArtPath);
						
						storyObject.Add(CFacebookHandler.kFBGraphStoryObjectImagePath, shareArtPath);
						storyObject.Add(CFacebookHandler.kFBGraphStoryActionType, storyReference.GetActionType());
						storyObject.Add(CFacebookHandler.kFBGraphStoryActionProperty, storyReference.GetActionProperty());
						storyObject.Add(SCFacebookHandler.kSCFBOGShareRewardAmount, SCShareConfigManager.Instance.GetLevelUpShareCash((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()));
						storyObject.Add(SCFacebookHandler.kSCFBOGShareRewardType, 1);
						storyObject.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
						storyObject.Add(SCFacebookHandler.kSCFBOGShareSource, 3);
						storyObject.Add(CFacebookHandler.kFBGraphStoryActionGraphPath, storyReference.GetActionGraphPath());
						storyObject.Add(SCFacebookHandler.kSCFBOGShareStoryID, storyReference.GetID());
						SCFacebookHandler.Instance.PublishOpenGraphStory(storyObject, null, null, null);
					}
					
					// The share button is disabled before closing, whether or not a story was
					// published.
					fbShareDialog.SetShareButtonActive(false);
					
					CloseDialog();
					break;
				}
			}
		}
	}
}
