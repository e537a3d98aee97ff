/*
 * Drives a dialog that invites the player to log in to Facebook for a cash reward. Awake caches
 * the sibling render element and dialog scene, and it points the scene's setup hook at SetupScene.
 * SetupScene fills the text elements, starts a star glow and a sparkle that rotates between three
 * slots, and installs the show animator. HandleButtonAction either starts the Facebook login or
 * closes the dialog. FacebookLoginDidComplete credits the reward at most once and then closes the
 * dialog.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPlayWithFriendDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		/// <summary>
		/// Index of the sparkle slot now playing, among the elements tagged 9063 to 9065. It only
		/// holds 0, 1 or 2, and SetupScene does not reset it.
		/// </summary>
		private uint mSparkleIndex;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
			mSparkleIndex = 0;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement text = renderElement.ChildWithTag<CTextImageElement>(11022, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "new_recipe_scene_ok");
			text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLAY_WITH_FRIENDS_LOGIN"));

			text  = renderElement.ChildWithTag<CTextImageElement>(11023, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "pwf_login_cash_value");
			// The amount shown here is the same count that FacebookLoginDidComplete later credits,
			// so the displayed reward and the granted reward match.
			text.SetText(SCFestiveRewardConfigManager.Instance.GetFBLoginCashRewardCount().ToString());

			text  = renderElement.ChildWithTag<CTextImageElement>(11025, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "reminder_ui_header_txt");
			text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLAY_WITH_FRIENDS_LOGIN_BONUS"));

			text  = renderElement.ChildWithTag<CTextImageElement>(11021, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "daily_login_msg_text");
			text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLAY_WITH_FRIENDS_DESC1"));

			text  = renderElement.ChildWithTag<CTextImageElement>(11024, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "soc_scene_profile_desc");
			text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PLAY_WITH_FRIENDS_ALERT"));

			text  = renderElement.ChildWithTag<CTextImageElement>(11026, true);
			// This header gets its text config only; no SetText call follows.
			SCTextConfigManager.Instance().ApplyConfigToTextElement (text, "play_with_friends_hdr");


			// Hides all three sparkle slots so that only the slot chosen by UpdateSparkleAnimation
			// is shown.
			for(uint i=0; i<3; i++)
			{
				renderElement.ChildWithTag(9063+i).SetIsVisible(false);
			}

			// Starts the sparkle cycle. Right after Awake, mSparkleIndex is 0, so this call hides
			// 9063, moves the index to 1 and plays on 9064.
			UpdateSparkleAnimation(null);

			CRenderElement animElement = renderElement.ChildWithTag(9062);
			CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up", true, 1, null);
			// The glow is set to always play and gets no callback, unlike the sparkle, which
			// passes UpdateSparkleAnimation back in.
			animHelper.AlwaysPlay = true;

			SCCharacterDialogAnimator animator = new SCCharacterDialogAnimator();
			animator.SetCharacterTag(9026);
			animator.SetDialogBGTag(9021);
			var otherTags = new List<int>();
			otherTags.Add(9062);
			animator.SetOtherTags(otherTags);

			dialogScene.SetShowAnimator(animator);
		}

		/// <summary>
		/// Hides the current slot, advances mSparkleIndex modulo 3 and plays the sparkle on the
		/// next slot. It passes itself as the callback, so each time the helper invokes it, the
		/// sparkle moves on one slot. For example, index 2 hides 9065, wraps to 0 and plays on
		/// 9063.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			renderElement.ChildWithTag(9063+mSparkleIndex).SetIsVisible(false);
			mSparkleIndex = (mSparkleIndex+1) %3;
			CRenderElement animElement =renderElement.ChildWithTag(9063+mSparkleIndex);
			animElement.ClearGraphics();
			CAnimatorHelper animHelper = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", "", "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
			animHelper.AlwaysPlay = true;
		}
	
		public void HandleButtonAction(int inButtonTag)
		{
			// Any tag other than these two is ignored.
			switch (inButtonTag)
			{
			case 10022:
				SCFacebookFriend.Instance.LoginToFacebook();
				break;
			
			case 10021:
				dialogScene.CloseDialog();
				break;
			}
		}

		/// <summary>
		/// The login flag is set, the cash reward added and the login event sent only when the user
		/// is not yet flagged as logged in. Later calls go straight to closing, so the reward is
		/// not credited twice.
		/// </summary>
		public void FacebookLoginDidComplete()
		{
			if(!SCUserDetailsManager.Instance.GetIsLoggedInToFB())
			{
				SCUserDetailsManager.Instance.SetIsLoggedInToFB(true);
				SCUserDetailsManager.Instance.AddToCashCount(SCFestiveRewardConfigManager.Instance.GetFBLoginCashRewardCount(),true);
				
				SCEventManager.Instance.SendFacebookLoginEvents((int)SCEvents.EvtFacebookLoginSource.eSCFacebookLoginSourceLoginPage);
			}

			dialogScene.CloseDialog();
		}
	}
}
