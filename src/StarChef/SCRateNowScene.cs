/*
 * Drives a rate-the-app dialog with a mirrored character, a star glow and three sparkle slots that
 * play one after another. Awake registers SetupScene with the dialog scene and resets the sparkle
 * index. SetupScene fills the texts, shows the goodie reward, starts both animations and installs
 * a character show animator. Each of the three buttons plays the tap sound and then calls RateNow,
 * NeverAsk or RemindLater. Each of these closes the dialog and sends its own status event.
 * UpdateSparkleAnimation passes itself to the animation loader and moves the shared mSparkleIndex
 * forward on each call.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCRateNowScene : MonoBehaviour
	{
		/// <summary>
		/// Offset from tag 9066 of the current sparkle slot; it starts at 0 and the modulo keeps it
		/// at 0, 1 or 2.
		/// </summary>
		uint mSparkleIndex;

		//References
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			//Get Reference
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			//Allow the scene to do its initial setup lazily.
			dialogScene.m_SetupScene = SetupScene;

			mSparkleIndex = 0;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CRenderElement charTag = null;
			charTag = renderElement.ChildWithTag((int)RateNowGUI.kRateNow_CharacterTag, false);
			if (charTag != null)
			{
				charTag.SetRotationAngle(0);
				CPoint tempScale = charTag.GetScaleValue();
				// Negating the x scale mirrors the character horizontally, so a scale of (1, 1)
				// becomes (-1, 1); running setup a second time would flip it back.
				charTag.SetScaleValue(CGeometry.CPointMake(-tempScale.x, tempScale.y));
			}

			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_TextTag1, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement,"rate_now_desc");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_ThankYouTag, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement,"rate_now_thank");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_TextTag2, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "rate_now_gift");
			uint goodieCount = (uint)SCGameVariablesConfigManager.Instance().GetRateNowGoodiesCount();
			// The configured text is replaced by the reward count with a plus sign, so a count of
			// 5 shows "+5"; RateNow reads the same config value when it grants the reward.
			textElement.SetText("+" + goodieCount.ToString());

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_ButtonOkText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement,"rate_now_rate");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_ButtonNeverText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "rate_now_never_ask");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_ButtonCancelText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "rate_now_remind_later");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)RateNowGUI.kRateNow_Congrats, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "rate_star_chef_hdr");

			// Tags 9066 to 9068 are the three sparkle slots, and all of them are hidden before the
			// cycle starts.
			for (uint i = 0; i < 3; ++i)
			{
				renderElement.ChildWithTag(9066 + i).SetIsVisible(false);
			}
			// Starts the cycle: with the index at 0, this hides 9066, moves the index to 1 and
			// loads the first sparkle on 9067.
			UpdateSparkleAnimation(null);

			CRenderElement tempElement = renderElement.ChildWithTag(9065);
			// The glow on tag 9065 is loaded once, with true where the sparkles pass false and
			// with no callback, so nothing in the shown code reloads it.
			CAnimatorHelper twinkleAnim = SCSchemaManager.Instance.LoadAnimationForElement(
				tempElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
				"ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
			twinkleAnim.AlwaysPlay = true;


			// Tags 9012 and 9010 go to the animator's character and background setters, and 9065
			// goes into its list of other tags.
			SCCharacterDialogAnimator dialogAnim = new SCCharacterDialogAnimator();
			dialogAnim.SetCharacterTag(9012);
			dialogAnim.SetDialogBGTag(9010);
			System.Collections.Generic.List<int> otherTags = new System.Collections.Generic.List<int>();
			otherTags.Add(9065);
			dialogAnim.SetOtherTags(otherTags);
		
			dialogScene.SetShowAnimator(dialogAnim);
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				case (int)RateNowGUI.kRateNow_ButtonOk:
				SCAudioManager.SC_PLAY_SFX("tap");
				RateNow();
				break;
				
				case (int)RateNowGUI.kRateNow_ButtonNever:
				
				SCAudioManager.SC_PLAY_SFX("tap");
				NeverAsk();
				break;
				
				case (int)RateNowGUI.kRateNow_ButtonCancel:
				SCAudioManager.SC_PLAY_SFX("tap");
				RemindLater();
				break;
			}
		}

		public void RateNow()
		{
			uint goodieCount = (uint)SCGameVariablesConfigManager.Instance().GetRateNowGoodiesCount();
			// The reward is granted before the link opens and before the dialog closes.
			SCUserDetailsManager.Instance.AddToPurchasedGoodies((int)goodieCount, true);
			
			// Open the android link for the app.
			SCUtilities.OpenURL(SCDefaults.SC_ANDROID_APP_LINK);
			
			//Don't ask to rate the app again
			SCUserDetailsManager.Instance.SetCanRateThisApp(false);
			
			//Close the dialog
			dialogScene.CloseDialog();

			// The status event is sent after CloseDialog, and NeverAsk and RemindLater keep the
			// same order.
			SCEventManager.Instance.SendRateNowDialogEvents((int)RateNowDialogStatus.SC_RATE_NOW_ACCEPTED);
		}
		
		public void NeverAsk()
		{
			//Don't ask to rate the app again
			SCUserDetailsManager.Instance.SetCanRateThisApp(false);
			
			//Close the dialog
			dialogScene.CloseDialog();

			SCEventManager.Instance.SendRateNowDialogEvents((int)RateNowDialogStatus.SC_RATE_NOW_DENIED);
		}
		
		/// <summary>
		/// SetCanRateThisApp is not called here, so the rate flag keeps whatever value it already
		/// had.
		/// </summary>
		public void RemindLater()
		{
			//Close the dialog
			dialogScene.CloseDialog();

			SCEventManager.Instance.SendRateNowDialogEvents((int)RateNowDialogStatus.SC_RATE_NOW_POSTPONED);
		}

		public void UpdateSparkleAnimation(object inObject)
		{
			// Hides the slot that just played, then moves on; index 2 wraps to 0, so the slots run
			// 9067, 9068, 9066, 9067 and so on.
			renderElement.ChildWithTag(9066 + mSparkleIndex).SetIsVisible(false);
			mSparkleIndex = (mSparkleIndex + 1) % 3;
			CRenderElement newSparkle = renderElement.ChildWithTag(9066 + mSparkleIndex);
			// The slot's old graphics are cleared before the new animation is loaded on it.
			newSparkle.ClearGraphics();
			// Passing this method as the last argument is the only place the shown code re-enters
			// the cycle; its inObject argument is never read.
			CAnimatorHelper twinkleAnim = SCSchemaManager.Instance.LoadAnimationForElement(
				newSparkle, 
				renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), 
				"ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
			twinkleAnim.AlwaysPlay = true;
		}
	}

}
