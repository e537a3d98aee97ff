/*
 * Shows a booster pack that has been collected and its remaining active time, on top of an
 * SCDialogScene. Awake clears the pack info, so SetBoosterPackInfo has to be called afterwards,
 * before SetupScene runs, or the pack-specific content is skipped. SetupScene shows the logo and
 * texts that match the pack type, loads the pack's icon animation, starts a star glow and starts a
 * chain of sparkles. UpdateScene refreshes the countdown on each call and closes the dialog once
 * the pack is no longer active. Every way of closing goes through CloseDialog, which first plays a
 * collection animation from the icon when the pack is active.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent (typeof (SCDialogScene))]
	public class SCBoosterPackCollectDialog : MonoBehaviour
	{
		private const			int										BOOST_ICON_LAYER = 9757;
		private const			int										BOOST_ICON_LAYER_LOGO = 9758;
		private const			int										BOOST_ICON_LAYER_X3_LOGO = 9759;
		private const			int										BOOST_COLLECT_STAR = 9761;
		private const			int										SPARKLE_LT = 9762;
		private const			int										SPARKLE_RT = 9763;
		private const			int										CLOSE_BTN = 10752;
		private const			int										CLOSE_BTN_2 = 101909;
		private const			int										BOOST_DLG_ACTIVITY_TIMER = 11553;
		private const			int										BOOST_DLG_ACTIVITY_MULTIPLIER = 11554;
		private const			int										BOOST_TEXT_BG_BACK = 11752;
		private const			int										BOOST_TEXT_TIMER_UNLIMTED_SUB = 11755;
		private const			int										BOOST_TEXT_TIMER_X3_SUB = 11756;
		private const			int										BOOST_DLG_ACTIVITY_TIMER_DESCRIPTION = 11769;
		private const			int										BOOST_ICON_LABEL = 13040;

		private					SCUserBoosterPackInfo 					mBoosterPackInfo;
		
		//Required Monobehavior Properties
		internal 				CRenderElement							renderElement;
		internal 				SCDialogScene							dialogScene;
		
		public void SetBoosterPackInfo (SCUserBoosterPackInfo inPackInfo)
		{
			mBoosterPackInfo = inPackInfo;
		}
		
		void Awake ()
		{
			renderElement = GetComponent<CRenderElement> ();
			
			dialogScene = GetComponent<SCDialogScene> ();
			dialogScene.m_CloseDialog = CloseDialog;
			// The field is reset here, so any SetBoosterPackInfo call made before Awake is lost.
			mBoosterPackInfo = null;

			// Both outside taps and background taps are sent to this class's CloseDialog, so the
			// collection animation runs however the dialog is dismissed.
			dialogScene.CanCloseDialogForOutsideTap = true;
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_BGTapHandle = CloseDialog;
		}
		
		public void SetupScene ()
		{
			dialogScene.SetupScene ();

			CRenderElement tempElement = null;
			CTextImageElement tempText = null;
		
			if (mBoosterPackInfo != null) {
				tempElement = renderElement.ChildWithTag (BOOST_ICON_LAYER_LOGO);	
				// The 1x type shows the plain logo and the 2x type shows the logo layer named X3.
				// Any other type shows neither.
				tempElement.SetIsVisible (mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_1x));
				
				tempElement = renderElement.ChildWithTag (BOOST_ICON_LAYER_X3_LOGO);
				tempElement.SetIsVisible (mBoosterPackInfo.IsOfType((int)eBoosterPackType.BoosterPackType_Mulitplier_2x));
				
				//Setup Sparkles
				tempElement = renderElement.ChildWithTag (SPARKLE_LT);
				tempElement.ClearGraphics ();
				tempElement.SetIsVisible (false);
				
				tempElement = renderElement.ChildWithTag (SPARKLE_RT);
				tempElement.ClearGraphics ();
				tempElement.SetIsVisible (false);
				
				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_ACTIVITY_TIMER, true);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_tme");

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_ACTIVITY_MULTIPLIER, true);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_prcnt");
				// The multiplier is shown as a percentage, for example 50 becomes "50%", and the
				// text is visible only for the 2x type.
				tempText.SetText(string.Format("{0}%", mBoosterPackInfo.GetMultiplier()));
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_2x));
				
				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_TEXT_BG_BACK, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_head");
		
				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_TEXT_TIMER_UNLIMTED_SUB, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_unlmtd");
				// The unlimited-time subtitle is shown only for the 1x type.
				tempText.renderElement.SetIsVisible (mBoosterPackInfo.IsOfType ((int)eBoosterPackType.BoosterPackType_Mulitplier_1x));
				
				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_TEXT_TIMER_X3_SUB, true);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_desc");
				tempText.SetText (mBoosterPackInfo.GetActiveDescription());
			
				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_ACTIVITY_TIMER_DESCRIPTION, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_tme_desc");

				tempText = renderElement.ChildWithTag<CTextImageElement> (BOOST_ICON_LABEL, true);
				tempText.SetText (string.Empty);
				SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "boost_clct_nme");
				// The label is cleared before the style is applied and then filled with the pack's
				// status header.
				tempText.SetText (mBoosterPackInfo.GetStatusHeader ());
			
				tempElement = renderElement.ChildWithTag (BOOST_ICON_LAYER);
				SCAnimationManager.Instance.LoadBoosterAnimation (tempElement, mBoosterPackInfo.GetIconPath ());
			}

			// The star glow is set up whether or not pack info is present.
			tempElement = renderElement.ChildWithTag (BOOST_COLLECT_STAR);
			tempElement.ClearGraphics ();

			//Play Animation
			if (tempElement.Animations ().Count == 0) {
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement (tempElement, SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animator.AlwaysPlay = true;
			}

			UpdateSparkleAnimation (null);
		}

		public void HandleButtonAction (int inButtonTag)
		{
			switch (inButtonTag) {
			case CLOSE_BTN:
			case CLOSE_BTN_2:
				// Close taps are ignored while the dialog's own element is still animating.
				if (renderElement.Animations ().Count == 0) {
					CloseDialog ();
				}
				break;
			default:
				dialogScene.HandleButtonAction (inButtonTag);
				break;
			}
		}

		public void CloseDialog ()
		{
			// The icon is updated first so its touch rect is current; that rect, in UI
			// coordinates, is where the collection animation starts.
			if (mBoosterPackInfo.IsActive ()) {
				CRenderElement image = renderElement.ChildWithTag (BOOST_ICON_LAYER);
				CRenderElement.UpdateElement (image);

				SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowBoosterPackCollectionAnimation (mBoosterPackInfo, SCUserInterfaceManager.Instance ().GetUIRect (image.GetTouchRect ()));
			}
				
			dialogScene.CloseDialog ();
		}

		public void UpdateScene (object inVal)
		{
			dialogScene.UpdateScene (inVal);

			CTextImageElement timer = null;

			if (mBoosterPackInfo != null) {
				if (mBoosterPackInfo.IsActive ()) {
					timer = renderElement.ChildWithTag<CTextImageElement> (BOOST_DLG_ACTIVITY_TIMER, true);

					// Remaining time is purchase time plus active duration minus now. For example,
					// 1000 + 3600 − 2800 = 1800, which is then formatted as a short string. The
					// text is only replaced when the formatted value changes.
					string timerString = SCUtilities.GetShortStringForTime (mBoosterPackInfo.GetPurchasedTime () + mBoosterPackInfo.GetActiveDuration () - SCGameTimeManager.Instance ().GetCurrentTime ());
					if (timer.GetText () != timerString) {
						timer.SetText (timerString);
					}
				} else {
					// Once the pack stops being active, the update loop closes the dialog itself.
					CloseDialog ();
				}
			}
		}

		public void UpdateSparkleAnimation (object inObject)
		{
			if (inObject != null) {
				CRenderElement elem = (CRenderElement)inObject;
				elem.SetIsVisible (false);
			}
			//Sparkle
			CRenderElement renderSparkle = renderElement.ChildWithTag (SPARKLE_LT + (int)(UnityEngine.Random.value * 2));
			if (renderSparkle != null) {
				renderSparkle.ClearGraphics ();
				renderSparkle.SetIsVisible (false);
				
				// Passing this method as the completion callback hides each finished sparkle and
				// starts the next one.
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement (renderSparkle, SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
				animator.AlwaysPlay = true;
			}
		}		
	}
}
