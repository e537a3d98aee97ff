/*
 * Shows a dialog announcing a raised goodies limit for one unlock area and, on OK, records that
 * the raised limit now applies there. Awake hands SetupScene to the dialog as its setup callback
 * and defaults the area id to 0, which SetUnlockAreaId may replace first. SetupScene chooses the
 * description key and the increment from the area id. HandleButtonAction then sets the matching
 * user-details flag, plays the top-menu goodies animation and closes. Ids other than 0, 1 and 2
 * show the generic text with the unincreased limit and set no flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCIncreasedGoodiesMaxCount : MonoBehaviour 
	{
		/// <summary>
		/// Both references are read from this GameObject in Awake, and the RequireComponent
		/// attribute makes sure the SCDialogScene is present.
		/// </summary>
		internal CRenderElement				renderElement;
		internal SCDialogScene				dialogScene;

		/// <summary>
		/// The values 0, 1 and 2 pick the garden, catering and friend-count branches in both
		/// SetupScene and HandleButtonAction. Any other value falls to the generic branch.
		/// </summary>
		private int							mUnlkAreaId;
		
		#region InstantDialog Implementation
		private void Awake()
		{
			renderElement 					= GetComponent<CRenderElement>();
			dialogScene 					= GetComponent<SCDialogScene>();
			// The dialog calls this SetupScene as its callback, and it runs the dialog's own
			// SetupScene first before filling in the texts.
			dialogScene.m_SetupScene 		= SetupScene;
			mUnlkAreaId						= 0;
		}
		
		/// <summary>
		/// Must be called before SetupScene runs. Without it, the garden variant (0, set in Awake)
		/// is shown.
		/// </summary>
		public void SetUnlockAreaId(int inUnlkAreaId)
		{
			mUnlkAreaId					= inUnlkAreaId;
		}
		
		public void SetupScene()
		{			
			dialogScene.SetupScene();		
			CRenderElement characterImageElement 	= renderElement.ChildWithTag((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_CHAR);
			// An x scale of -1 mirrors the character horizontally.
			characterImageElement.SetScaleValue(CGeometry.CPointMake(-1, 1));
			
			CTextImageElement textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_OK_BUTTON_TEXT,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "goody_max_cnt_ok");
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_HEADER,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "goody_max_cnt_head");
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_DESCRIPTION,true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "goody_max_cnt_desc");
			
			// Only the final else branch uses this key. Ids 0 to 2 replace it with their own key
			// before formatting.
			string goodiesMaxLimit  		= CLocalizationManager.Instance().GetLocalizedStringForKey("GOODY_MAX_CNT_DESC");
			// The text shows the limit after the increase, so a base of 50 plus an increment of 10
			// reads 60.
			int goodiesCount				= SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
			if(mUnlkAreaId == 0)
			{
				goodiesCount				+= SCGameVariablesConfigManager.Instance().GetGardenRestaurantGoodiesIncreamentLimit();
				goodiesMaxLimit				= CLocalizationManager.Instance().GetLocalizedStringForKey("GOODY_GARD_MAX_CNT_DESC");
				textImageElement.SetText(CUtilities.CStringWithFormat(goodiesMaxLimit, goodiesCount));
			}
			else if(mUnlkAreaId == 1)
			{
				goodiesCount				+= SCGameVariablesConfigManager.Instance().GetCateringUnlockGoodiesIncreamentLimit();
				goodiesMaxLimit				= CLocalizationManager.Instance().GetLocalizedStringForKey("GOODY_CATER_MAX_CNT_DESC");
				textImageElement.SetText(CUtilities.CStringWithFormat(goodiesMaxLimit, goodiesCount));
			}
			else if(mUnlkAreaId == 2)
			{
				// The friend count is read when the dialog is set up and appears only in the text.
				// It is not added to goodiesCount.
				goodiesCount				+= SCGameVariablesConfigManager.Instance().GetFBFrdAddGoodiesIncreamentLimit();
				int frdCount				= 0;
				frdCount					= SCFriendInfoManager.Instance.GetFacebookFriendCount();
				
				goodiesMaxLimit				= CLocalizationManager.Instance().GetLocalizedStringForKey("GOODY_FB_FRD_MAX_CNT_DESC_1");
				
				// This format takes two values: the new limit and the friend count.
				textImageElement.SetText(CUtilities.CStringWithFormat(goodiesMaxLimit, goodiesCount, frdCount));
			}
			else
			{
				textImageElement.SetText(CUtilities.CStringWithFormat(goodiesMaxLimit, goodiesCount));
			}			

			// The character and background tags are passed to this animator, which the dialog then
			// uses as its show animation.
			SCCharacterDialogAnimator characterAnimator = new SCCharacterDialogAnimator();			
			characterAnimator.SetCharacterTag((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_CHAR);
			characterAnimator.SetDialogBGTag((int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_BACK);
						
			dialogScene.SetShowAnimator(characterAnimator);
		}
		#endregion InstantDialog Implementation
		
		#region InstantDialog Button Methods
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag) 
			{
			case (int)SCIncreasedGoodiesMaxCountTags.STAR_CHEF_ELEMENT_INC_GOODIE_MAX_CNT_OK_BUTTON:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					// Sets the flag that makes the raised limit apply for this area, and area 1
					// also creates the catering truck first. Other ids set nothing but still play
					// the collection animation and close.
					if(mUnlkAreaId == 0)
					{
						SCUserDetailsManager.Instance.SetUseGardenRestGoodiesMaxLimit(true);
					}
					else if(mUnlkAreaId == 1)
					{	
						SCUserInterfaceManager.Instance().GetGameScene().CheckAndCreateCateringTruck();
						SCUserDetailsManager.Instance.SetUseCaterUnlkGodyMaxLimit(true);
					}
					else if(mUnlkAreaId == 2)
					{
						SCUserDetailsManager.Instance.SetUseFBFriendAddGodyMaxLimit(true);
					}
					

					// This runs after any area flag has been set.
					SCUserInterfaceScene inUserInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					inUserInterface.ShowTopMenuGoodiesCollectionAnimation();

					dialogScene.CloseDialog();
					break;
				}
				
			// Any other tag is ignored, and the dialog stays open.
			default:
				break;
			}
		}
		#endregion
	}
}
