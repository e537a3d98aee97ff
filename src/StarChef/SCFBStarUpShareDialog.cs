/*
 * Turns the generic share dialog into a star-rating share offer: it shows the current star
 * rating's icon and the cash reward for sharing it, and posts a story when the share button is
 * pressed. It needs SCFBShareDialog on the same object, runs that component's SetupScene first and
 * then overwrites the text, and passes on any button it does not handle to it.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCFBShareDialog))]
	public class SCFBStarUpShareDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		internal SCFBShareDialog fbShareDialog;
		
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			
			dialogScene = GetComponent<SCDialogScene>();
			fbShareDialog = GetComponent<SCFBShareDialog>();
			// SCFBShareDialog also assigns this delegate in its own Awake; this component's
			// SetupScene calls the base setup itself, so the shared layout is still built when it
			// is the one assigned.
			dialogScene.m_SetupScene = SetupScene;
		}
		
		public void SetupScene()
		{
			fbShareDialog.SetupScene();
			SCStarRating starRating = null;
			
			// The rating details may be null, in which case the icon is left cleared and only the
			// texts are filled.
			starRating = SCStarRatingConfigManager.Instance().GetStarRatingDetails(SCUserDetailsManager.Instance.GetStarRating());
				
			CRenderElement iconHolder = null;
			CTextImageElement textImageElement = null;
			
			iconHolder = renderElement.ChildWithTag((int)SCFBShareDialogTags.UI_STATUS_ICON_FRIEND, false);
			iconHolder.ClearGraphics();
			
			if(starRating != null)
			{
				iconHolder.SetGraphics(new List<string>{starRating.GetIconPath()});
				iconHolder.UseLocalizedTexture(true);
				iconHolder.SetIsVisible(true);
			}
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_DESC, false);	
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_SHR_STR_DESC_1"));
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_AMOUNT, false);	
			// Shows the share reward for the current star rating with a plus sign, e.g. 50 becomes
			// "+50".
			textImageElement.SetText(CUtilities.CStringWithFormat("+%d",SCShareConfigManager.Instance.GetStarUpShareCash((int)SCUserDetailsManager.Instance.GetStarRating())));
			
			textImageElement = this.renderElement.ChildWithTag<CTextImageElement>((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_DESC_1, false);	
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("FB_SHR_STR_DESC_2"));
			
			
			// Replaces the animator that the base setup just installed, using the same character
			// and background tags.
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
	        animator.SetCharacterTag((int)SCFBShareDialogTags.UI_FRIEND_SHARE_CHAR_NEGATIVE);
	        animator.SetDialogBGTag((int)SCFBShareDialogTags.UI_FRIEND_SHARE_DLG_GROUP);
	        dialogScene.SetShowAnimator(animator);
		}
		
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
            {
            	// Publishes only when both the rating details and its story entry exist; the
            	// dialog closes either way.
            	case (int)SCFBShareDialogTags.UI_STATUS_SHARE_BTN_ACTION:
					SCStarRating starRating = SCStarRatingConfigManager.Instance().GetStarRatingDetails(SCUserDetailsManager.Instance.GetStarRating());
					if(starRating != null)
					{
						SCFBStoryInfo fbStoryInfo = SCShareConfigManager.Instance.GetFBStoryInfo(starRating.GetFBStoryID());
						if(fbStoryInfo != null)
						{
							Dictionary<string,object> dict = new Dictionary<string, object>();
							dict.Add(CFacebookHandler.kFBGraphStoryObjectTitle,CLocalizationManager.Instance().GetLocalizedStringForKey(starRating.GetChefDesignationKey()));
							dict.Add(CFacebookHandler.kFBGraphStoryObjectType,fbStoryInfo.GetObjectType());
							dict.Add(CFacebookHandler.kFBGraphStoryObjectDescription,CLocalizationManager.Instance().GetLocalizedStringForKey(starRating.GetChefDesignationDescriptionKey()));
							dict.Add(CFacebookHandler.kFBGraphStoryObjectCaption,CLocalizationManager.Instance().GetLocalizedStringForKey(starRating.GetChefDesignationDescriptionKey()));
							string image_path = starRating.GetIconPath();
							// Only the icon's file name is kept and joined to a fixed web prefix,
							// so the posted story refers to a hosted copy of the image rather than
							// the local asset path.
							image_path = "http://www.share-host.example/sc/share/" + CUtilities.LastPathComponent(image_path);
							dict.Add(CFacebookHandler.kFBGraphStoryObjectImagePath,image_path);
							dict.Add(CFacebookHandler.kFBGraphStoryActionType,fbStoryInfo.GetActionType());
							dict.Add(CFacebookHandler.kFBGraphStoryActionProperty,fbStoryInfo.GetActionProperty());
							// The reward amount, reward type and source travel with the story
							// data, so whatever handles the publish result can credit the cash
							// share reward.
							dict.Add(SCFacebookHandler.kSCFBOGShareRewardAmount, SCShareConfigManager.Instance.GetStarUpShareCash((int)SCUserDetailsManager.Instance.GetStarRating()));
							dict.Add(SCFacebookHandler.kSCFBOGShareRewardType, (int)SCFBRewardType.eSCRewardTypeCash);
							dict.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
							dict.Add(SCFacebookHandler.kSCFBOGShareSource, (int)SCFBOGShareSource.eSCFBOGShareSourceStarUp);
							dict.Add(CFacebookHandler.kFBGraphStoryActionGraphPath, fbStoryInfo.GetActionGraphPath());
							dict.Add(SCFacebookHandler.kSCFBOGShareStoryID, fbStoryInfo.GetID());
							SCFacebookHandler.Instance.PublishOpenGraphStory(dict, null, null, null);
							// Disabled right after publishing so the same story cannot be sent
							// twice before the dialog closes.
							fbShareDialog.SetShareButtonActive(false);
						}
					}
					
					dialogScene.CloseDialog();
				break;
				
				default:
					// Other buttons go to the base share dialog, which handles close and passes
					// the rest on to the dialog scene.
					fbShareDialog.HandleButtonAction(inButtonTag);
					break;
            }
		}
	}
}
