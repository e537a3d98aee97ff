/*
 * Sets up and handles the dialog offered before a video ad. Its content depends on the video ad
 * type stored through SetVideoAdType, and its play button routes to the matching ad provider or to
 * an error alert. Awake resets the type to 0, so SetVideoAdType must be called after Awake and
 * before setup runs, which SCDialogScene triggers through the m_SetupScene hook.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCVideoAdBeginDialog : MonoBehaviour 
	{
		private int mVideoAdType;
		internal Neuron.CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		public void SetVideoAdType(int inType)
		{
			mVideoAdType = inType;
		}
		
		private int GetVideoAdType()
		{
			return mVideoAdType;
		}
		// Use this for initialization
		void Awake()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = SetupScene;
			mVideoAdType = 0;	
		}
		
		public void SetupScene()
		{
			// Base setup runs first, then this method fills the texts, starts the star glow
			// animation and sets the reward image.
			dialogScene.SetupScene();
			Neuron.CTextImageElement _textImageElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.VIDEO_AD_BEGIN_HEADER_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_textImageElement, "vid_ad_bgn_hdr");
			_textImageElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.VIDEO_AD_BEGIN_DESC_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_textImageElement, "vid_ad_bgn_dec");
			_textImageElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.VIDEO_AD_BEGIN_PLAY_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_textImageElement, "vid_ad_bgn_ply");
			_textImageElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.VIDEO_AD_BEGIN_COINS_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_textImageElement, "vid_ad_bgn_csh");
			
			Neuron.CRenderElement starGlowElement = renderElement.ChildWithTag(SCDefines.VIDEO_AD_BEGIN_STAR_ICON_ANIM, false);
			Neuron.CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(starGlowElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
			animator.AlwaysPlay = true;
			
			Neuron.CRenderElement _imageElement = renderElement.ChildWithTag(SCDefines.VIDEO_AD_BEGIN_COINS_IMAGE_TAG);
			_imageElement.ClearGraphics();
			int _coinsCount = 0;
			List<string> _coinList = new List<string>();
			bool _showCoins = false;
			// The cash pack is shown only for the SuperSonic type and only while the per-day count
			// is 0, and in that case the close button is hidden; otherwise the image and the coin
			// text are hidden, though the text is still set.
			if (SCUserDetailsManager.Instance.GetSuperSonicAddCountPerDay() == 0)
			{
				_showCoins = true;
			}

			if(mVideoAdType == SCDefines.SC_VIDEO_AD_TOUCH_TYPE_SUPERSONIC && _showCoins)
			{
				// cash pack 
				_coinList.Add("assets/images/ui_graphics/in_app_scene/cash_pack_0004.png");
				_coinsCount = SCFestiveRewardConfigManager.Instance.GetVideoRewardCashCount();
				renderElement.ChildWithTag(SCDefines.DIALOG_CLOSE_BUTTON).SetIsVisible(false);
			}
			else
			{
				_imageElement.SetIsVisible(false);
				renderElement.ChildWithTag(SCDefines.VIDEO_AD_BEGIN_COINS_TAG).SetIsVisible(false);
			}
			_imageElement.SetGraphics(_coinList);
			_textImageElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.VIDEO_AD_BEGIN_COINS_TAG, true);
			// Shows the configured reward count with a plus sign, or +0 when no cash pack applies.
			_textImageElement.SetText("+"+_coinsCount.ToString());
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{	
			// Dispatches on the stored type and closes the dialog afterwards whatever the type; an
			// unmatched type only closes it.
			case SCDefines.VIDEO_AD_BEGIN_PLAY_BUTTON_TAG:
				{
					if(mVideoAdType == SCDefines.SC_VIDEO_AD_TOUCH_TYPE_SUPERSONIC)
					{
						SCEventManager.Instance.SendSuperSonicVideoAdViewsEvent();
						SCUserDetailsManager.Instance.SetVideoAdPlacement(SCDefines.VIDEO_AD_PLACEMENT_SUPERSONIC);
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSuperSonicVideoAdsInTerrainTV();
					}
					else if(mVideoAdType == SCDefines.SC_VIDEO_AD_TOUCH_TYPE_TAPJOY)
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTapjoyVideoAd();
					}
					else if(mVideoAdType == SCDefines.SC_VIDEO_AD_TOUCH_TYPE_NONE)
					{
						// With no ad type, an error alert is shown and the in-terrain TV is
						// hidden.
						string _title = CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_ERR_TIT");
						string _description = CLocalizationManager.Instance().GetLocalizedStringForKey("VID_AD_ERR_DES");
						SCUtilities.ShowAlertDialogForKey(_title,_description);
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideVideoAdTVinTerrain();
					}
					dialogScene.CloseDialog();
				}
				break;
			case SCDefines.VIDEO_AD_BEGIN_CANCEL_BUTTON_TAG:
				{
					dialogScene.CloseDialog();
				}
				break;
			}
		}
	}
}
