/*
 * Runs a one-time cash gift dialog on top of an SCDialogScene, which it drives through callbacks
 * that Awake wires in. SetupScene resets the sparkles, character and text styles, and UpdateUI
 * then fills in the gift amount from the game variables config. The reward button credits the cash
 * and plays a cash-collect animation that starts from the button. Either button closes the dialog,
 * and the hide-complete callback tells the tile map scene that the gift was credited. Once the
 * dialog is shown, the sparkle animation keeps itself going, because each run's completion
 * callback starts the next one.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent (typeof (SCDialogScene))]
	public class SCAndroidGiftDialog : MonoBehaviour
	{
		private const int TOP_MENU = 1001;
		private const int DIALOG_BG = 9532;
		private const int CHARACTER_LAYER = 9533;
		private const int GIFT_SPARKLE_LT = 9535;
		private const int GIFT_SPARKLE_RT = 9536;
		private const int GIFT_SPARKLE_RB = 9537;
		private const int ANDROID_GIFT_LAYER = 9850;
		private const int REWARD_BTN = 10531;
		private const int CLOSE_BTN = 10532;
		private const int ANDROID_GIFT_TEXT_BG_KEY = 11530;
		private const int REWARD_TEXT = 11531;
		private const int ANDROID_GIFT_TEXT_BG_DESC = 11532;
		private const int ANDROID_GIFT_AMOUNT = 11533;
		private const int TITLE_TEXT = 11534;

		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake ()
		{
			renderElement = GetComponent<CRenderElement> ();
			
			dialogScene = GetComponent<SCDialogScene> ();
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_DialogHideComplete += DialogHideComplete;
			dialogScene.m_SetupScene = SetupScene;
		}

		public void ClaimRewards ()
		{
			// The flag is written before the amount check, so claiming marks the gift as handled
			// even when the configured amount is zero or negative.
			PlayerPrefs.SetInt ("ShowAndroidGiftDialog", 1);
			int giftAmount = SCGameVariablesConfigManager.Instance ().GetAndroidUserGift ();
			if (giftAmount > 0) {
				// The reward button's touch rect, in UI coordinates, is where the cash-collect
				// animation starts.
				CRect uiRect = SCUserInterfaceManager.Instance ().GetUIRect (renderElement.ChildWithTag (REWARD_BTN).GetTouchRect ());
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance ().GetUserInterfaceScene ();
				if (uiScene != null) {
					SCTopMenu topMenu = uiScene.renderElement.ChildWithTag<SCTopMenu> (TOP_MENU);
					if (topMenu != null) {
						CSize countSize = topMenu.GetCashIconSize ();
						// This shrinks the rect to the cash icon size and centers it on the
						// button. For example, a button at (100,200) sized 80x40 with a 20x20 icon
						// gives origin (100+40-10, 200+20-10) = (130,210) and size 20x20. A zero
						// icon size leaves the full button rect.
						if (!CGeometry.CSizeEqualToSize (countSize, CGeometry.CSizeZero)) {
							uiRect.origin.x += (uiRect.size.width / 2.0f) - (countSize.width / 2.0f);
							uiRect.origin.y += (uiRect.size.height / 2.0f) - (countSize.height / 2.0f);
							uiRect.size = countSize;
						}
					}
				}

				// Cash is added before the animation plays, so the balance is already updated even
				// when there is no UI scene to animate.
				SCUserDetailsManager.Instance.AddToCashCount (giftAmount, false);

				if (uiScene != null) {
					uiScene.ShowCashCollectingAnimation (uiRect, giftAmount);
				}
			}
		}

		public void UpdateUI ()
		{
			int giftAmount = SCGameVariablesConfigManager.Instance ().GetAndroidUserGift ();
			// With no positive amount the gift layer keeps the hidden state SetupScene gave it,
			// and the texts stay empty.
			if (giftAmount > 0) {
				CRenderElement giftLayer = renderElement.ChildWithTag (ANDROID_GIFT_LAYER);
				CTextImageElement giftText = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_AMOUNT, true);
				CTextImageElement rewardKey = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_TEXT_BG_KEY, true);
				CTextImageElement rewardDesc = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_TEXT_BG_DESC, true);

				List<string> uiArtPath = new List<string> ();
				uiArtPath.Add ("assets/images/ui_graphics/gameplay_scene/cash_icon.png");

				giftLayer.SetIsVisible (true);
				giftText.SetText (string.Format ("+{0}", giftAmount));
				rewardDesc.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("ANDROID_GIFT_DESCRIPTION"));
				rewardKey.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("ANDROID_GIFT_KEY"));
			}
		}

		public void SetupScene ()
		{
			// The shared dialog setup runs first; everything below only changes child elements.
			dialogScene.SetupScene ();

			CRenderElement tempElement = null;
			CTextImageElement tempText = null;

			//Setup Sparkles
			tempElement = renderElement.ChildWithTag (GIFT_SPARKLE_LT);
			tempElement.ClearGraphics ();
			tempElement.SetIsVisible (false);
			tempElement = renderElement.ChildWithTag (GIFT_SPARKLE_RT);
			tempElement.ClearGraphics ();
			tempElement.SetIsVisible (false);
			tempElement = renderElement.ChildWithTag (GIFT_SPARKLE_RB);
			tempElement.ClearGraphics ();
			tempElement.SetIsVisible (false);

			//Character Setup
			tempElement = renderElement.ChildWithTag (CHARACTER_LAYER);
			if (tempElement != null) {
				tempElement.SetRotationAngle (0.0f);

				CPoint scValue = tempElement.GetScaleValue ();
				// Negating the current x scale mirrors the character horizontally. Because it
				// flips whatever scale is already there, running SetupScene twice would flip the
				// character back.
				tempElement.SetScaleValue (CGeometry.CPointMake (-scValue.x, scValue.y));
			}

			tempElement = renderElement.ChildWithTag (ANDROID_GIFT_LAYER);
			tempElement.SetIsVisible (false);

			tempText = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_AMOUNT, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "spl_rwd_amt");
			tempText.SetText (string.Empty);

			tempText = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_TEXT_BG_KEY, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "spl_rwd_head_droid");
			tempText.SetText (string.Empty);

			tempText = renderElement.ChildWithTag<CTextImageElement> (ANDROID_GIFT_TEXT_BG_DESC, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "spl_rwd_desc_droid");
			tempText.SetText (string.Empty);

			//Message
			tempText = renderElement.ChildWithTag<CTextImageElement> (REWARD_TEXT, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "spl_rwd_clct");

			tempText = renderElement.ChildWithTag<CTextImageElement> (TITLE_TEXT, true);
			SCTextConfigManager.Instance ().ApplyConfigToTextElement (tempText, "gift_for_you_hdr");
			tempText.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("GIFT_FOR_YOU"));

			// UpdateUI runs after the amount and key/description texts have been styled and
			// cleared, so its text replaces the empty strings.
			UpdateUI ();

			// This animator, which is keyed to the character and dialog background tags, is
			// registered as the show animation for the dialog scene.
			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator ();
			animator.SetCharacterTag (CHARACTER_LAYER);
			animator.SetDialogBGTag (DIALOG_BG);
			dialogScene.SetShowAnimator (animator);
		}

		public void DialogShowComplete (object inObject)
		{
			// The sparkle chain starts only once the show animation finishes; null means there is
			// no previous sparkle to hide.
			UpdateSparkAnimation (null);
		}

		public void DialogHideComplete (CAnimation inObject)
		{
			SCTileMapScene tilemapScene = SCGameObjectManager.Instance.GetTileMapScene ();
			// This runs on every hide, whichever button closed the dialog.
			tilemapScene.creditedAndroidGift ();

		}

		/// <summary>
		/// The reward button claims before closing; tags this class does not handle go to the
		/// shared dialog scene.
		/// </summary>
		public void HandleButtonAction (int inButtonTag)
		{
			switch (inButtonTag) {
			case REWARD_BTN:
				ClaimRewards ();
				dialogScene.CloseDialog ();
				break;
			case CLOSE_BTN:
				dialogScene.CloseDialog ();
				break;
			default:
				dialogScene.HandleButtonAction (inButtonTag);
				break;
			}
		}

		public void UpdateSparkAnimation (object inObject)
		{
			if (inObject != null) {
				CRenderElement elem = (CRenderElement)inObject;
				elem.SetIsVisible (false);
			}
				
			// Random.value times 3, truncated, gives offset 0, 1 or 2, which picks LT, RT or RB;
			// for example 0.5 becomes 1, which picks RT. The null check skips the step when no
			// child matches the computed tag.
			CRenderElement renderSparkle = renderElement.ChildWithTag (GIFT_SPARKLE_LT + (int)(UnityEngine.Random.value * 3));
			if (renderSparkle != null) {
				renderSparkle.ClearGraphics ();
				renderSparkle.SetIsVisible (true);

				// The completion callback is this same method, which receives the finished
				// element, hides it, and starts a new random sparkle. The result is an endless
				// chain.
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement (renderSparkle, renderElement.GetParentElement ().gameObject.GetComponent<CRenderScene> (), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkAnimation);
				animator.AlwaysPlay = true;
			}
		}
	}
}
