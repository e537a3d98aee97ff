/*
 * Runs the fortune hut dialog as a small state machine. SetupScene checks or regenerates the
 * reward set, builds the intro, selection and wait panels and hides them, and then SetUpUI picks
 * the first state from saved progress. SetState runs OnExit for the old state and then OnEnter for
 * the new one, and most later transitions come from animation end handlers rather than direct
 * calls. A purchase spends cash, coins or chef hats and records the icon and amount for the
 * character's hat animations. It then chains through several animated states into crediting, and
 * the collection dialog's finish callback saves and calls SetUpUI again. The cached options
 * mCurrencyInfo1 and mCurrencyInfo2 are shared by the panel, highlight and touch code, so
 * CheckAndGenerateRewards must run before any of them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Needs an SCDialogScene on the same object, because Awake routes that scene's setup and close
	/// calls here and every loaded schema uses its touch handlers.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFortuneHutDialog : MonoBehaviour
	{
		// Animation asset paths
		public const string kSCFortuneGuyIdleAnim1 = "fortuneguy/m_fortuneguy_idle_01";
		/// <summary>
		/// Second idle loop, which CharacterIdleAnimationDidEnd picks about 2 times in 6.
		/// </summary>
		public const string kSCFortuneGuyIdleAnim2 = "fortuneguy/m_fortuneguy_idle_02";
		/// <summary>
		/// Reveal played when exactly one reward item was selected. PlayCharacterAnim chooses the
		/// reveal by item count, not by which reveal name it is given.
		/// </summary>
		public const string kSCFortuneGuyRevealAnim1 = "fortuneguy/m_fortuneguy_reveal_01";
		/// <summary>
		/// Reveal played when the selection holds anything other than exactly one item.
		/// </summary>
		public const string kSCFortuneGuyRevealAnim2 = "fortuneguy/m_fortuneguy_reveal_02";
		/// <summary>
		/// Played on entering SHOW_THROW_GUY_ANIMATION and replayed while mShuffleAnimRepeatCount
		/// stays above zero.
		/// </summary>
		public const string kSCFortuneGuyShuffleAnim = "fortuneguy/m_fortuneguy_shuffle";
		/// <summary>
		/// Loaded through the dedicated wear hat loader together with the icon of the currency just
		/// paid.
		/// </summary>
		public const string kSCFortuneGuyWearHatAnim = "fortuneguy/m_fortuneguy_wear_hat_01";
		/// <summary>
		/// Played while the character slides to the centre. The end of this animation, not the end
		/// of the move, advances the state to SHOW_THROW_GUY_ANIMATION.
		/// </summary>
		public const string kSCFortuneGuyDragAnim = "fortuneguy/m_fortuneguy_wear_hat_02";
		/// <summary>
		/// Played in the WAIT state with no end handler, so finishing it triggers no transition.
		/// </summary>
		public const string kSCFortuneGuyWaitAnim = "fortuneguy/m_fortuneguy_wait";
		
		// Animation time
		public static readonly float SC_FH_SEL_PANEL_SHOW_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.84f : 0.78f;
		/// <summary>
		/// Each duration is picked once when the class is first used. iPad gets slightly longer
		/// values, for example 0.82 s instead of 0.76 s for hiding the selection panel.
		/// </summary>
		public static readonly float SC_FH_SEL_PANEL_HIDE_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.82f : 0.76f;
		/// <summary>
		/// Length of the move to the horizontal centre in SHOW_THROW_RANDOM_ITEM.
		/// </summary>
		public static readonly float SC_FH_CHAR_MOVE_CENTER_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.86f : 0.80f;
		/// <summary>
		/// Length of the move back to the character's original origin when the selection state is
		/// entered.
		/// </summary>
		public static readonly float SC_FH_CHAR_MOVE_LEFT_ANIM_DUR = SCUtilities.IsDeviceIPad() ? 0.80f : 0.72f;
		
		// Scene
		internal CRenderElement renderElement;
		/// <summary>
		/// Set in Awake. Its touch begin and end handlers are attached to every panel and button
		/// after each schema load.
		/// </summary>
		internal SCDialogScene dialogScene;
		
		// State
		private int mState;
		
		// Animation counters/states
		private int mShuffleAnimRepeatCount;
		
		// Currency Info ref
		private int mCurrencyAmount;
		
		// chest stuff
		private SCFortuneHutRewardInfo mFortuneHutRewardInfo = new SCFortuneHutRewardInfo();
		/// <summary>
		/// Holds the cash option if the reward set has one, otherwise the coins option, and is null
		/// when it has neither. It drives the side cash button or its centred twin.
		/// </summary>
		private SCCurrencyInfo mCurrencyInfo1 = new SCCurrencyInfo();
		/// <summary>
		/// Holds the chef hats option. When it is null, the selection panel switches to the single
		/// centred cash layout.
		/// </summary>
		private SCCurrencyInfo mCurrencyInfo2 = new SCCurrencyInfo();
		
		// Misc
		private bool mHightlightCurrencyButtons;
		/// <summary>
		/// True only while RewardItemsCollectionDidFinish has shown the top menu.
		/// SCFortuneHutDialogClose reads it so it does not show the menu a second time.
		/// </summary>
		private bool mTopMenuShown;
		/// <summary>
		/// Name of the last character animation requested. OnEnter reads it so it does not restart
		/// an idle loop that is already playing.
		/// </summary>
		private string mCharacterAnim;
		/// <summary>
		/// Path of the first graphic of the paid currency's icon. It is set at purchase together
		/// with mCurrencyAmount and read by the hat collection and wear hat animations.
		/// </summary>
		private string mCurrencyIconPath;
		
		/// <summary>
		/// Hooks the scene's setup and close overrides to this component. It clears the default
		/// reward objects so nothing counts as loaded before CheckAndGenerateRewards, then hides or
		/// deactivates the shared top menu, chef hats button and bottom buttons while the hut is
		/// open.
		/// </summary>
		private void Awake()
		{
			this.renderElement = this.GetComponent<CRenderElement>();
			this.dialogScene = this.GetComponent<SCDialogScene>();
			
			// These delegates are how the dialog scene reaches SetupScene and CloseDialog in this
			// class.
			this.dialogScene.m_SetupScene = new SetupSceneOverride(this.SetupScene);
			this.dialogScene.m_CloseDialog = new CloseDialogOverride(this.CloseDialog);
			
			this.mFortuneHutRewardInfo = null;
			this.mCurrencyInfo1 = null;
			this.mCurrencyInfo2 = null;
			
			// 0 is the initial state. The first SetState call runs OnExit(0), which starts the
			// origami idle animations.
			this.mState = 0;
			this.mShuffleAnimRepeatCount = 0;
			this.mTopMenuShown = false;
			this.mHightlightCurrencyButtons = false;
			this.mCurrencyAmount = 0;
			
			// Each call here has a matching call with the opposite flag in
			// SCFortuneHutDialogClose, so opening and closing leave the shared UI as it was.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(false);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIChefHatsButtonActive(false);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringTopMenuToFront(true);
		    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomLeftButtons(false, true);
		    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtons(false, true);
		}

		/// <summary>
		/// Restores the shared UI that Awake hid. The top menu is made visible only if a reward
		/// credit is not already showing it. Timed selectors registered for this object with the
		/// time manager are then removed.
		/// </summary>
		public void SCFortuneHutDialogClose()
		{
			if (!mTopMenuShown)
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
			
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuActive(true);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUIChefHatsButtonActive(true);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().BringTopMenuToFront(false);
		    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomLeftButtons(true, true);
		    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBottomRightButtons(true, true);
			CTimeManager.Instance().RemoveAllSelectorsForObject(this);
		}
		
		/// <summary>
		/// Asks the fortune hut manager to check or regenerate rewards for the user's current
		/// level, then reloads the reward set by its stored id and re-derives both currency
		/// options. Both options are reset to null first, so a reward set that cannot be found
		/// leaves no option to buy with.
		/// </summary>
		private void CheckAndGenerateRewards()
		{
			SCFortuneHutManager.Instance.CheckAndGenerateRewards((int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
			
			this.mFortuneHutRewardInfo = SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoWithId(SCUserDetailsManager.Instance.GetFortuneHutRewardId());
			
			this.mCurrencyInfo1 = null;
			this.mCurrencyInfo2 = null;
			
			if (this.mFortuneHutRewardInfo != null)
			{
				SCCurrencyInfo currencyInfo = null;
				
				// Cash has priority. Coins are looked up only when the set has no cash entry, so
				// mCurrencyInfo1 holds at most one of the two.
				currencyInfo = this.mFortuneHutRewardInfo.GetCurrencyInfoWithEntitySubType((int) SCCurrencyType.eSCCurrencyCash);
				
				if (currencyInfo != null)
				{
					this.mCurrencyInfo1 = currencyInfo;
				}
				else
				{
					currencyInfo = this.mFortuneHutRewardInfo.GetCurrencyInfoWithEntitySubType((int) SCCurrencyType.eSCCurrencyCoins);
				
					if (currencyInfo != null)
					{
						this.mCurrencyInfo1 = currencyInfo;
					}
				}
				
				// Chef hats are looked up independently of the cash or coins choice. A set with
				// both cash and hats therefore produces two buttons.
				currencyInfo = this.mFortuneHutRewardInfo.GetCurrencyInfoWithEntitySubType((int) SCCurrencyType.eSCCurrencyChefHats);
				
				if (currencyInfo != null)
				{
					this.mCurrencyInfo2 = currencyInfo;
				}
			}
		}
		
		/// <summary>
		/// Loads the intro schema into its placeholder and makes the container transparent and
		/// hidden. It then applies text configs to the heading and description; ShowIntroPanel
		/// decides visibility later.
		/// </summary>
		private void SetUpIntroPanel()
		{
			CRenderElement eleIntroPanel = this.renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Intro_Panel);
			
			CTextImageElement textElement = null;
			
			SCSchemaManager.Instance.LoadSceneSchemaForElement(eleIntroPanel, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_hut_intro_dialog", true);
			// UpdateChildList has to follow the schema load so the newly created children receive
			// the dialog's touch handlers. The same load, update, clear and colour sequence
			// repeats for every panel and button below.
			eleIntroPanel.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
			eleIntroPanel.ClearGraphics();
			eleIntroPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
			eleIntroPanel.SetIsVisible(false);
			
			textElement = eleIntroPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Intro_Heading, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_int_hd");
			
			textElement = eleIntroPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Intro_Desc, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_int_disc");
		}
		
		/// <summary>
		/// Builds the selection panel: its texts, three price buttons from one shared button schema
		/// (side cash, centred cash, chef hats) and the gift box grid.
		/// SetUpSelectionPanelCurrencyUI then fills in prices and visibility.
		/// </summary>
		private void SetUpSelectionPanel()
		{
			CRenderElement eleSelectionPanel = this.renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(eleSelectionPanel, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_selection", true);
			eleSelectionPanel.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
			eleSelectionPanel.ClearGraphics();
			eleSelectionPanel.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			CTextImageElement textElement = null;
			
			textElement = eleSelectionPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Heading, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_sel_hd");
			
			textElement = eleSelectionPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Available, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_sel_or");
			
			textElement = eleSelectionPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_First_Desc, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_sel_csh_desc");
			
			textElement = eleSelectionPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Second_Desc, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_sel_chf_hats_desc");
			
			textElement = eleSelectionPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Select_Desc, true);
			// The centred layout's description uses the same text config as the side cash
			// description.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_sel_csh_desc");
			
			// CASH button
			CRenderElement eleCashButton = eleSelectionPanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button, false);
		
			SCSchemaManager.Instance.LoadSceneSchemaForElement(eleCashButton, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_btn", true);
			eleCashButton.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
			eleCashButton.ClearGraphics();
			eleCashButton.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			textElement = eleCashButton.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_btn_amt");
			// The price starts empty. SetUpSelectionPanelCurrencyUI writes it later from the
			// cached currency options.
			textElement.SetText(string.Empty);
			
			// CASH button - centered version
			CRenderElement eleCashCenteredButton = eleSelectionPanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false);
			
			SCSchemaManager.Instance.LoadSceneSchemaForElement(eleCashCenteredButton, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_btn", true);
			eleCashCenteredButton.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
			eleCashCenteredButton.ClearGraphics();
			eleCashCenteredButton.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			textElement = eleCashCenteredButton.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_btn_amt");
			textElement.SetText(string.Empty);

            // ChefHats button
            CRenderElement eleChefHatsButton = eleSelectionPanel.ChildWithTag((int)SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button, false);
            
            SCSchemaManager.Instance.LoadSceneSchemaForElement(eleChefHatsButton, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_btn", true);
            eleChefHatsButton.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
            eleChefHatsButton.ClearGraphics();
            eleChefHatsButton.SetColor(SCDefaults.SC_CLEAR_COLOR);
            
            textElement = eleChefHatsButton.ChildWithTag<CTextImageElement>((int)SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_btn_amt");
            textElement.SetText(string.Empty);
			
			// GiftBoxes
			int counter = 0;
			// Covers nine consecutive tags, Element_1 through Element_1 + 8 inclusive. counter
			// turns each tag into a 0-based item index.
			for (int i = (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_GiftBox_Element_1; i <= (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_GiftBox_Element_1 + 8; i++)
			{
				counter = i - (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_GiftBox_Element_1;
				
				CRenderElement eleGiftBox = eleSelectionPanel.ChildWithTag(i);

				SCSchemaManager.Instance.LoadSceneSchemaForElement(eleGiftBox, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/gift_display", true);
				eleGiftBox.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
				eleGiftBox.ClearGraphics();
				eleGiftBox.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				// Only boxes with a matching reward item get content. With 5 items, indices 0 to 4
				// are filled and boxes 5 to 8 stay cleared and empty.
				if (counter < SCUserDetailsManager.Instance.GetFortuneHutRewardItemInfos().Count)
				{
					this.UpdateGiftBox(eleGiftBox, SCUserDetailsManager.Instance.GetFortuneHutRewardItemInfos()[counter]);
				}
			}
			
			this.SetUpSelectionPanelCurrencyUI();
		}
		
		/// <summary>
		/// Chooses between the one-button and two-button layouts and writes each button's icon and
		/// price. It changes nothing when the stored reward id resolves to no reward set; otherwise
		/// it relies on mCurrencyInfo1 and mCurrencyInfo2 from the last CheckAndGenerateRewards.
		/// ShowSelectionPanel calls it again on every show.
		/// </summary>
		public void SetUpSelectionPanelCurrencyUI()
		{
			SCFortuneHutRewardInfo fortuneHutRewardInfo = SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoWithId(SCUserDetailsManager.Instance.GetFortuneHutRewardId());
			
			if (fortuneHutRewardInfo != null)
			{
				CRenderElement elePanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
				CRenderElement eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button, false);
				CRenderElement eleChefHatsButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button, false);
				CRenderElement eleStaticFirstDesc = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_First_Desc, false);
				CRenderElement eleStaticSecondDesc = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Second_Desc, false);
				
				// With no hats option, the side cash button and its description are swapped for
				// the centred versions. From here on, eleCashButton and eleStaticFirstDesc refer
				// to the centred elements.
				if (this.mCurrencyInfo2 == null)
				{
					eleCashButton.SetIsVisible(false);
					eleStaticFirstDesc.SetIsVisible(false);
					
					eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false);
					eleStaticFirstDesc = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Select_Desc, false);
					
					eleCashButton.SetIsVisible(true);
					eleStaticFirstDesc.SetIsVisible(true);
				}
				else
				{
					// With a hats option, the side layout is shown and the centred one hidden, so
					// the two layouts never appear together.
					eleCashButton.SetIsVisible(true);
					eleStaticFirstDesc.SetIsVisible(true);
					
					// eleCashButton is visible
					elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false).SetIsVisible(false);
					
					// eleStaticFirstDesc is visible
					elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Select_Desc, false).SetIsVisible(false);
				}
				
				CTextImageElement textElement = null;
				CRenderElement eleCurrencyIcon = null;
				
				// Cash/Coins
				if (this.mCurrencyInfo1 != null)
				{
					// Each branch shows exactly one of the three icon children inside the button
					// and writes the manager's price for this option. A price of 25, for example,
					// shows the text 25.
					if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCash))
					{
						// Icon
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Cash);
						eleCurrencyIcon.SetIsVisible(true);
						
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Coins);
						eleCurrencyIcon.SetIsVisible(false);
						
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Hats);
						eleCurrencyIcon.SetIsVisible(false);
						
						// Text
						textElement = eleCashButton.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
						textElement.SetText(SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId()).ToString());
					}
					else if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCoins))
					{
						// Icon
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Cash);
						eleCurrencyIcon.SetIsVisible(false);
						
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Coins);
						eleCurrencyIcon.SetIsVisible(true);
						
						eleCurrencyIcon = eleCashButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Hats);
						eleCurrencyIcon.SetIsVisible(false);
						
						// Text
						textElement = eleCashButton.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
						textElement.SetText(SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId()).ToString());
					}
				}
									
				// Hats
				if (this.mCurrencyInfo2 != null)
				{
					// The hat icon comes from the chef hats config for this entity, so each hat
					// kind shows its own graphic. If no config is found, the button keeps whatever
					// icon and price it already had.
					SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithEntityId(this.mCurrencyInfo2.GetEntityId());
					
					if (chefHatsInfo != null)
					{
						// Icon
						eleCurrencyIcon = eleChefHatsButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Cash);
						eleCurrencyIcon.SetIsVisible(false);
						
						eleCurrencyIcon = eleChefHatsButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Coins);
						eleCurrencyIcon.SetIsVisible(false);
						
						eleCurrencyIcon = eleChefHatsButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Hats);
						eleCurrencyIcon.SetGraphics(SCUtilities.GetStringArray(chefHatsInfo.GetIconPath(), null));
						eleCurrencyIcon.SetIsVisible(true);
						
						// Text
						textElement = eleChefHatsButton.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Selection_Price, true);
						textElement.SetText(SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo2.GetId()).ToString());
					}
				}
				
				// With both options, both buttons return to their original frames and the second
				// description is shown. With cash or coins only, the hats button and its text are
				// hidden. With only a hats option, neither branch runs.
				if (this.mCurrencyInfo1 != null && this.mCurrencyInfo2 != null)
				{
					eleCashButton.SetIsVisible(true);
					eleCashButton.SetFrame(eleCashButton.GetOriginalFrame(), false);
					
					eleChefHatsButton.SetIsVisible(true);
					eleChefHatsButton.SetFrame(eleChefHatsButton.GetOriginalFrame(), false);
					
					eleStaticSecondDesc.SetIsVisible(true);
				}
				else if (this.mCurrencyInfo1 != null)
				{
					eleChefHatsButton.SetIsVisible(false);
					eleStaticSecondDesc.SetIsVisible(false);
				}
			}
		}
		
		/// <summary>
		/// Loads the wait schema over a translucent black background at alpha 0.55 and leaves it
		/// hidden.
		/// </summary>
		private void SetUpWaitPanel()
		{
			CRenderElement eleWaitPanel = this.renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Wait_Panel);
			
			SCSchemaManager.Instance.LoadSceneSchemaForElement(eleWaitPanel, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/fortune_hut_wait_scene", true);
			eleWaitPanel.UpdateChildList(this.dialogScene.m_TouchBeginHandler, this.dialogScene.m_TouchEndHandler);
			eleWaitPanel.ClearGraphics();
			eleWaitPanel.SetColor(CGeometry.CRectMake(0.0f, 0.0f, 0.0f, 0.55f));
			eleWaitPanel.SetIsVisible(false);
			
			// Each child below is moved left and up by half the panel's size. For a 400 by 300
			// panel, a child at (250, 200) ends up at (50, 50).
			CRect parentFrame = eleWaitPanel.GetFrame();
			CTextImageElement textElement = null;
			
			// Text
			textElement = eleWaitPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Wait_Heading, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_wait_hd");
			
			CRect childFrame = textElement.renderElement.GetFrame();
			textElement.renderElement.SetFrame(CGeometry.CRectMake(childFrame.origin.x - (parentFrame.size.width / 2), childFrame.origin.y - (parentFrame.size.height / 2), childFrame.size.width, childFrame.size.height), false);
			
			textElement = eleWaitPanel.ChildWithTag<CTextImageElement>((int) SCFortuneHutDialogTags.Text_FortuneHut_Wait_Desc, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "ftn_wait_disc");
			
			childFrame = textElement.renderElement.GetFrame();
			textElement.renderElement.SetFrame(CGeometry.CRectMake(childFrame.origin.x - (parentFrame.size.width / 2), childFrame.origin.y - (parentFrame.size.height / 2), childFrame.size.width, childFrame.size.height), false);
			
			// Btn
			CRenderElement eleWaitButton = eleWaitPanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Wait_Button, false);
			childFrame = eleWaitButton.GetFrame();
			eleWaitButton.SetFrame(CGeometry.CRectMake(childFrame.origin.x - (parentFrame.size.width / 2), childFrame.origin.y - (parentFrame.size.height / 2), childFrame.size.width, childFrame.size.height), false);
		}
		
		/// <summary>
		/// Picks the state to show from saved progress. It runs on setup, after the intro play
		/// button is tapped and after each credit cycle. The checks go in order: an unseen intro
		/// with rewards available, then rewards already selected but not yet finished, then a fresh
		/// round.
		/// </summary>
		private void SetUpUI()
		{
			// check if intro-panel needs to be shown
			if (!SCUserDetailsManager.Instance.HasShownFortuneHutIntroDialog() && SCUserDetailsManager.Instance.GetFortuneHutRewardItemInfos().Count > 0)
			{
				this.SetState((int)FH_DIALOG_STATE.eFH_DIALOG_STATE_INTRO);
			}
			// check if user has selected rewards already
			else if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count > 0) // meaning we showed user his prize already
			{
				// Selected rewards mean the player already paid, so the credit state starts
				// straight away. The character is parked fully past the left edge first (x =
				// -width, for example -300 for a 300 wide element), and a later return to
				// selection animates it back from there.
				CRenderElement eleGuy = this.renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
				CRect newFrame = eleGuy.GetFrame();
				
				newFrame.origin.x = -newFrame.size.width;
				eleGuy.SetFrame(newFrame, false);
				
				this.PlayCharacterAnim(kSCFortuneGuyIdleAnim1, new AniamtionSelector(this.CharacterIdleAnimationDidEnd));
				
				this.SetState((int)FH_DIALOG_STATE.eFH_DIALOG_STATE_CREDIT);
			}
			// new chance
			else if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 0)
			{
				SCFortuneHutRewardInfo rewardInfo = null;
				rewardInfo = SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoWithId(SCUserDetailsManager.Instance.GetFortuneHutRewardId());
				
				if (rewardInfo != null)
				{
					// The dialog waits if the trial limit is reached or nothing is left to win.
					// For example, a trial count of 3 against a limit of 3 goes to WAIT. If the
					// reward set cannot be found, no state is entered at all.
					if (SCUserDetailsManager.Instance.GetFortuneHutTrialCount() >= rewardInfo.GetTrialCount() || SCUserDetailsManager.Instance.GetFortuneHutRewardItemInfos().Count == 0)
					{
						this.SetState((int)FH_DIALOG_STATE.eFH_DIALOG_STATE_WAIT);
					}
					else
					{
						this.SetState((int)FH_DIALOG_STATE.eFH_DIALOG_STATE_SELECTION);
					}
				}
			}
		}
		
		/// <summary>
		/// Fills a gift box's item slot from the game entity looked up by the reward item's id,
		/// using that entity's type and entity id. A null element or item leaves the box untouched.
		/// </summary>
		private void UpdateGiftBox(CRenderElement inElement, SCRewardItemInfo inItemInfo)
		{
			if (inElement != null && inItemInfo != null)
			{
				// item graphic
				CRenderElement eleItemContainer = null;
				eleItemContainer = inElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_GiftBox_Item);
				eleItemContainer.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				SCGameObjectManager.Instance.FillItemForElement(eleItemContainer, SCGameEntityManager.Instance.GetGameEntity((uint) inItemInfo.GetID()).GetEntityType(), (int) SCGameEntityManager.Instance.GetGameEntity((uint) inItemInfo.GetID()).GetEntityID(), true, true);
			}
		}
		
		/// <summary>
		/// Shows or hides the intro panel and resets its play button. The button's graphics and the
		/// animation element's animations are cleared on every call; the bounce is added and the
		/// animation element hidden only when showing.
		/// </summary>
		private void ShowIntroPanel(bool inState)
		{
		    CRenderElement eleIntroPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Intro_Panel);
			eleIntroPanel.SetIsVisible(inState);
			
			CCompositeControlElement playButton = eleIntroPanel.ChildWithTag<CCompositeControlElement>((int) SCFortuneHutDialogTags.Control_FortuneHut_Intro_Play_Button, true);
			CRenderElement elePlayAnimElement = eleIntroPanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Intro_Button_AnimElement);
			
			playButton.renderElement.ClearGraphics();
			playButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			elePlayAnimElement.RemoveAllAnimations();
			
			if (inState)
			{
				SCAnimationManager.Instance.LoadDoneBounceAnimation(playButton);
				elePlayAnimElement.SetIsVisible(false);
			}
		}
		
		/// <summary>
		/// Only toggles visibility; the contents were positioned once in SetUpWaitPanel.
		/// </summary>
		private void ShowWaitPanel(bool inState)
		{
		    CRenderElement eleWaitPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Wait_Panel);
			eleWaitPanel.SetIsVisible(inState);
		}

		/// <summary>
		/// Slides the selection panel in to its original origin, or out past the right edge, while
		/// fading the background to 1 or 0. Any earlier tagged move or fade is found and removed
		/// first, and the buttons are disabled until an end handler enables them again. Without
		/// animation, the frame and alpha are set at once and the same handlers are called directly
		/// with null, so both paths finish in the same state.
		/// </summary>
		private void ShowSelectionPanel(bool inState, bool canAnimate)
		{
			CRenderElement eleSelectionPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			CRenderElement eleDialogBg = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_BG);
			
			var panelFrame = eleSelectionPanel.GetFrame();
			
			// animation
			float finalAlpha = 0.0f;
			CMoveAnimation moveAnim = null;
			CFadeAnimation alphaAnim = null;
			
			moveAnim = (CMoveAnimation) SCUtilities.AnimationWithTag(eleSelectionPanel.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_SelectionPanel_Move_Anim);
		
			if (moveAnim != null)
			{
				renderElement.RemoveAnimation(moveAnim);
				moveAnim = null;
			}
			
			alphaAnim = (CFadeAnimation) SCUtilities.AnimationWithTag(eleDialogBg.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Fade_Anim);
			
			if (alphaAnim != null)
			{
				renderElement.RemoveAnimation(alphaAnim);
				alphaAnim = null;
			}

			this.EnableSelectionPanelButtons(false);
			
			if (inState) // show
			{
				// Prices and layout are refreshed on every show, because a purchase or credit may
				// have changed the available options.
				this.SetUpSelectionPanelCurrencyUI();
			
				panelFrame.origin = eleSelectionPanel.GetOriginalFrame().origin;
			
				finalAlpha = 1.0f;
				
				if (canAnimate)
				{
					moveAnim = new CMoveAnimation().Init(SCFortuneHutDialog.SC_FH_SEL_PANEL_SHOW_ANIM_DUR, panelFrame.origin);
					moveAnim.SetTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_SelectionPanel_Move_Anim);
					moveAnim.SetEase(new CEaseCubicOut());
					moveAnim.GetEase().Dispose();
					// The panel becomes visible only when the move starts, through
					// SelectionPanelShowAnimationWillStart, and its buttons are enabled when the
					// move ends.
					moveAnim.SetAnimationWillStartSelector(new AniamtionHandler(this.SelectionPanelShowAnimationWillStart));
				    moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(this.SelectionPanelShowAnimationDidEnd));
					eleSelectionPanel.AddAnimation(moveAnim);
					moveAnim.Release();
				
					alphaAnim = new CFadeAnimation().Init(SCFortuneHutDialog.SC_FH_SEL_PANEL_SHOW_ANIM_DUR, finalAlpha);
					alphaAnim.SetTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Fade_Anim);
					alphaAnim.SetEase(new CEaseCubicOut());
					alphaAnim.GetEase().Dispose();
					eleDialogBg.AddAnimation(alphaAnim);
					alphaAnim.Release();
				
					SCAudioManager.SC_PLAY_SFX("starchef_sfx_hut_cupboard");
				}
				else
				{
					eleSelectionPanel.SetFrame(panelFrame, false);
					eleDialogBg.SetAlpha(finalAlpha);
					this.SelectionPanelShowAnimationWillStart(null);
					this.SelectionPanelShowAnimationDidEnd(null);
				}
			}
			else // hide
			{
				CRect selfFrame = renderElement.GetFrame();
			
				// The target x is 15 past the dialog's width (1039 for a 1024 wide dialog), and
				// the current y is kept so the panel slides straight out.
				panelFrame.origin.x = selfFrame.size.width + 15;
				
				CRect oldFrame = eleSelectionPanel.GetFrame();
				
				panelFrame.origin.y = oldFrame.origin.y;
				
				finalAlpha = 0.0f;
				
				if (canAnimate)
				{
					moveAnim = new CMoveAnimation().Init(SCFortuneHutDialog.SC_FH_SEL_PANEL_HIDE_ANIM_DUR, panelFrame.origin);
					moveAnim.SetTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_SelectionPanel_Move_Anim);
					// When the slide ends, the panel is hidden and its buttons are enabled again,
					// ready for the next show.
					moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(this.SelectionPanelHideAnimationDidEnd));
					moveAnim.SetEase(new CEaseCubicIn());
					moveAnim.GetEase().Dispose();
					eleSelectionPanel.AddAnimation(moveAnim);
					moveAnim.Release();
				
					alphaAnim = new CFadeAnimation().Init(SCFortuneHutDialog.SC_FH_SEL_PANEL_HIDE_ANIM_DUR, finalAlpha);
	            	alphaAnim.SetTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Fade_Anim);
					alphaAnim.SetEase(new CEaseCubicOut());
					alphaAnim.GetEase().Dispose();
					eleDialogBg.AddAnimation(alphaAnim);
					alphaAnim.Release();
				}
				else
				{
					eleSelectionPanel.SetFrame(panelFrame, false);
					eleDialogBg.SetAlpha(finalAlpha);
					this.SelectionPanelHideAnimationDidEnd(null);
				}
			}
		}
		
			
		/// <summary>
		/// Sets the active flag on the select control inside all three buttons, including whichever
		/// layout is currently hidden.
		/// </summary>
		private void EnableSelectionPanelButtons(bool inState)
		{
			CRenderElement elePanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			CRenderElement eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button, false);
			CRenderElement eleChefHatsButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button, false);
			CRenderElement eleCashCenteredButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false);
			
			CControlElement control = null;
			
			control = eleCashButton.ChildWithTag<CControlElement>((int) SCFortuneHutDialogTags.Control_FortuneHut_Select_Currency, true);
			control.SetIsActive(inState);
			
			control = eleChefHatsButton.ChildWithTag<CControlElement>((int) SCFortuneHutDialogTags.Control_FortuneHut_Select_Currency, true);
			control.SetIsActive(inState);
			
			control = eleCashCenteredButton.ChildWithTag<CControlElement>((int) SCFortuneHutDialogTags.Control_FortuneHut_Select_Currency, true);
			control.SetIsActive(inState);
		}
		
		/// <summary>
		/// Adds or removes the bounce guide on the price buttons, depending on
		/// mHightlightCurrencyButtons; the object parameter lets PerformSelectorAfterDelay schedule
		/// it. With highlighting on, a button gets the guide only if the player can afford its
		/// price and no tagged guide is already on it. The chef hats button is checked only when
		/// the cash or coins button has just received one.
		/// </summary>
		private void HighlightSelectionPanelButtons(object inObject)
		{
			CRenderElement elePanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			CRenderElement eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button, false);
			CRenderElement eleChefHatsButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button, false);
			
			// Without a hats option, the centred cash button is the one on screen, so it is the
			// one highlighted or cleared.
			if (this.mCurrencyInfo2 == null)
			{
				eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false);
			}
			
			CSegmentedAnimation glowAnim = null;
			
			if (mHightlightCurrencyButtons)
			{
				if (this.mCurrencyInfo1 != null)
				{
					if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCash))
					{
						// user has enough cash, highlight it
						int userCoins = SCUserDetailsManager.Instance.GetCashCount();
						int numCoins = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId());
						
						// Affordable means price <= balance. A price of 20 against 25 cash
						// qualifies; a price of 30 does not.
						if (numCoins <= userCoins && SCUtilities.AnimationWithTag(eleCashButton.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim) == null)
						{
							// The scale is reset before the guide starts, so the bounce begins
							// from normal size.
							eleCashButton.m_Container.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
							glowAnim = SCSchemaManager.Instance.LoadGuideAnimationForElement(eleCashButton.m_Container, "guide/attribute_pack_bounce", false, null);
						}
					}
					else if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCoins))
					{
						// user has enough coins, highlight it
						int userCoins = SCUserDetailsManager.Instance.GetCoinsCount();
						int numCoins = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId());
						
						if (numCoins <= userCoins && SCUtilities.AnimationWithTag(eleCashButton.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim) == null)
						{
							eleCashButton.m_Container.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
							glowAnim = SCSchemaManager.Instance.LoadGuideAnimationForElement(eleCashButton.m_Container, "guide/attribute_pack_bounce", false, null);
						}
					}
				}
				
				if (glowAnim != null && this.mCurrencyInfo2 != null)
				{
					SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithEntityId(this.mCurrencyInfo2.GetEntityId());
					
					if (chefHatsInfo != null)
					{
						int numHats = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo2.GetId());
						int userHats = SCUserDetailsManager.Instance.GetChefHats(chefHatsInfo.GetId());
						
						if (numHats <= userHats && SCUtilities.AnimationWithTag(eleChefHatsButton.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim) == null)
						{
							eleChefHatsButton.m_Container.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
							glowAnim = SCSchemaManager.Instance.LoadGuideAnimationForElement(eleChefHatsButton.m_Container, "guide/attribute_pack_bounce", false, null);
						}
					}
				}
				
				// Only the last guide started here gets the tag and the end handler. Its end
				// schedules a recheck through SelectionPanelButtonHighlightAnimationDidEnd.
				if (glowAnim != null)
				{
					glowAnim.SetTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim);
					glowAnim.SetAnimationDidEndSelector(new AniamtionHandler(this.SelectionPanelButtonHighlightAnimationDidEnd));
				}
			}
			else
			{
				// With highlighting off, any tagged guide is removed from either button and that
				// button's scale is reset.
				glowAnim = (CSegmentedAnimation) SCUtilities.AnimationWithTag(eleCashButton.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim);
				
				if (glowAnim != null)
				{
					eleCashButton.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
					renderElement.RemoveAnimation(glowAnim);
					glowAnim = null;
				}
				
				glowAnim = (CSegmentedAnimation) SCUtilities.AnimationWithTag(eleChefHatsButton.Animations(), (int) SCFortuneHutDialogTags.Tag_FortuneHut_Select_Currency_Guide_Anim);
				
				if (glowAnim != null)
				{
					eleChefHatsButton.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
					renderElement.RemoveAnimation(glowAnim);
					glowAnim = null;
				}
			}
		}
		
		/// <summary>
		/// Builds an (id, amount) list from the selected rewards and opens the entity collection
		/// dialog from a start point derived from the notice element's cards.
		/// RewardItemsCollectionDidFinish is registered as the dialog's finish callback.
		/// </summary>
		private void ShowCreditPanel()
		{
			List<SCRewardItemInfo> selectedItemList = SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos();
			List<KeyValuePair<int, int>> collectionItemList = new List<KeyValuePair<int, int>>();
			
			foreach (SCRewardItemInfo itemInfo in selectedItemList)
			{
				collectionItemList.Add(new KeyValuePair<int, int>(itemInfo.GetID(), itemInfo.GetAmount()));
			}
			
			// calculations for ele-origin
			CPoint eleOrigin = new CPoint(-1.0f, -1.0f);
			
			CRenderElement eleNoticeElement = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
			List<CRenderElement> subElements = eleNoticeElement.GetSubElements();
			
			// Children that carry info are treated as cards; each one is hidden and its graphics
			// cleared.
			for (int i = 0; i < subElements.Count; i++)
			{
				CRenderElement itemEle = subElements[i];
				
				// offscreen card itself
				if (itemEle.GetInfo() != null)
				{
                    itemEle.SetIsVisible(false);
                    itemEle.ClearGraphics();

					CRect eleTouchFrame = SCUserInterfaceManager.Instance().GetUIRect(itemEle.GetTouchRect());
					
					// since all the cards are at the same height, just confirm that the value of Y is updated at least once
					if (eleOrigin.y < eleTouchFrame.origin.y)
					{
						eleOrigin.y = eleTouchFrame.origin.y + (eleTouchFrame.size.width / 2);
						
						// X -> check since the collection dialog will add width/2 to the x
						eleOrigin.x = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/collectable_2").width / 2;
					}
				}
			}

			SCEntityCollectionDialog collectionDialog = SCDialogManager.Instance.ShowEntityCollectionDialog(collectionItemList, renderElement, SCDialogManager.kSCDialogEntityCollection, 90, eleOrigin);
			
			// If the dialog opened, it gets a flourish sound, the finish callback, a translucent
			// background, a small start scale and the limit check. The close control is then
			// brought in front of it, and RewardItemsCollectionDidFinish resets that control's
			// z-order afterwards.
			if (collectionDialog != null)
			{
				SCAudioManager.SC_PLAY_SFX("smooth_flourish_02_48k");
				
				collectionDialog.SetCollectionDidFinishSelector(new CSelectorWithParam(this.RewardItemsCollectionDidFinish));
				collectionDialog.dialogScene.SetBGColor(CGeometry.CRectMake(0.0f, 0.0f, 0.0f, 0.55f));
				collectionDialog.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.2f, 0.2f));
				collectionDialog.SetCheckLimit(true);
				
				// push offscreen ele to front
				renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Control_Close_Dialog, false).BringToFront();
			}
		}
		
		/// <summary>
		/// Runs the entry actions for a state and is reached only through SetState. Several entries
		/// start animations whose end handlers call SetState again. This forms the chain
		/// SHOW_CURRENCY_COLLECTION, SHOW_PREPARE_4_THROW_RANDOM_ITEM, SHOW_THROW_RANDOM_ITEM,
		/// SHOW_THROW_GUY_ANIMATION, CHARACTER_THNAK_YOU_ANIMATION, then CREDIT.
		/// </summary>
		public void OnEnter(int inState)
		{
			switch (inState)
			{
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_INTRO:
					this.ShowIntroPanel(true);
					
					// The idle is restarted only when neither idle is current, so entering again
					// does not cut a running idle short.
					if (this.mCharacterAnim != kSCFortuneGuyIdleAnim1 && this.mCharacterAnim != kSCFortuneGuyIdleAnim2)
					{
						this.PlayCharacterAnim(kSCFortuneGuyIdleAnim1, new AniamtionSelector(this.CharacterIdleAnimationDidEnd));
					}
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SELECTION:
					this.ShowSelectionPanel(true, true);
					
					if (this.mCharacterAnim != kSCFortuneGuyIdleAnim1 && this.mCharacterAnim != kSCFortuneGuyIdleAnim2)
					{
						this.PlayCharacterAnim(kSCFortuneGuyIdleAnim1, new AniamtionSelector(this.CharacterIdleAnimationDidEnd));
					}
					
					CRenderElement eleGuy = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
					
					// The character may be past the left edge after a credit, or centred after a
					// throw. Only when it is away from its original origin is it moved back.
					if (!CGeometry.CPointEqualToPoint(eleGuy.GetOriginalFrame().origin, eleGuy.GetFrame().origin))
					{
						CMoveAnimation moveAnim = new CMoveAnimation().Init(SCFortuneHutDialog.SC_FH_CHAR_MOVE_LEFT_ANIM_DUR, eleGuy.GetOriginalFrame().origin);
						
						// Starting from x > 0, for example centred, the move eases in. Starting
						// from x <= 0, the element's other animations are paused during the move
						// and resumed by CharacterMoveToOriginalPositionAnimationDidEnd.
						if (eleGuy.GetFrame().origin.x > 0)
						{
							moveAnim.SetEase(new CEaseCubicIn());
						}
						else
						{
							eleGuy.PauseAnimations();
							
							moveAnim.SetEase(new CEaseCubicOut());
							moveAnim.SetAnimationDidEndSelector(new AniamtionHandler(this.CharacterMoveToOriginalPositionAnimationDidEnd));
						}
						
						eleGuy.AddAnimation(moveAnim);
						moveAnim.GetEase().Dispose();
						moveAnim.Release();
					}
					
					// The select controls are activated here as soon as the state is entered.
					this.EnableSelectionPanelButtons(true);
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_CURRENCY_COLLECTION:
					
					// Turns highlighting off and calls HighlightSelectionPanelButtons to strip the
					// guides. It then plays the hat collection animation with the icon path and
					// amount recorded at purchase; that animation's end moves on to
					// SHOW_PREPARE_4_THROW_RANDOM_ITEM.
					CRenderElement eleAnimElementCurrency = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice_AnimElement_Tertiary);
					
					eleAnimElementCurrency.SetIsVisible(true);
					eleAnimElementCurrency.RemoveAllAnimations();
					
					this.mHightlightCurrencyButtons = false;
					this.HighlightSelectionPanelButtons(null);
					
					int attireId = SCUserDetailsManager.Instance.GetFortuneHutGuyAttireId();
					// The attire id is zero-padded to three digits, so id 7 gives the folder
					// ending in fortuneguy/007.
					string attirePath = CUtilities.CStringWithFormat("assets/images/character/male/fortuneguy/%s", attireId.ToString("000"));
					
					SCAnimationManager.Instance.LoadFortuneGuyHatCurrencyCollectionAnimation(eleAnimElementCurrency, "fortuneguy/m_fortuneguy_hat", attirePath, mCurrencyIconPath, mCurrencyAmount, new AniamtionSelector(this.CurrencyCollectionAnimationDidEnd));
					
					CRenderElement.UpdateElement(eleAnimElementCurrency);

					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_CREDIT:
					
					this.ShowCreditPanel();
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_PREPARE_4_THROW_RANDOM_ITEM:
					
					// The wear hat animation's end handler moves on to SHOW_THROW_RANDOM_ITEM.
					this.PlayCharacterAnim(kSCFortuneGuyWearHatAnim, new AniamtionSelector(this.CharacterWearHatAnimationDidEnd));
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_THROW_RANDOM_ITEM:
					
					// This state plays the drag animation, slides the character to the centre and
					// slides the selection panel out, all at the same time.
					SCAudioManager.SC_PLAY_SFX("starchef_sfx_hut_cupboard");
					
					// Guy to Center > START
					this.PlayCharacterAnim(kSCFortuneGuyDragAnim, new AniamtionSelector(this.CharacterMoveToCenterAnimationDidEnd));
					
					eleGuy = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
					
					CPoint centerFrame = eleGuy.GetFrame().origin;
					// Horizontal centre inside the parent: (parent width - own width) / 2, for
					// example (1024 - 300) / 2 = 362, keeping the current y.
					centerFrame.x = (eleGuy.GetParentElement().GetFrame().size.width - eleGuy.GetFrame().size.width) / 2;
					
					// This move has no end handler; the drag animation's end handler advances the
					// state.
					CMoveAnimation moveToCenterAnim = new CMoveAnimation().Init(SCFortuneHutDialog.SC_FH_CHAR_MOVE_CENTER_ANIM_DUR, centerFrame);
                    eleGuy.AddAnimation(moveToCenterAnim);
					
					moveToCenterAnim.Release();
					// Guy to Center > END
					
					this.ShowSelectionPanel(false, true);
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_THROW_GUY_ANIMATION:
					
					// With the counter at 0, the shuffle plays once before
					// CharacterShuffleAnimationDidEnd moves on.
					this.mShuffleAnimRepeatCount = 0;
					
					this.PlayCharacterAnim(kSCFortuneGuyShuffleAnim, new AniamtionSelector(this.CharacterShuffleAnimationDidEnd));
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_CHARACTER_THNAK_YOU_ANIMATION:
					
					// The reveal variant follows the number of selected items, and
					// PlayCharacterAnim checks the same count again when it loads the animation.
					if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 1)
					{
						this.PlayCharacterAnim(kSCFortuneGuyRevealAnim1, new AniamtionSelector(this.CharacterRevealAnimationDidEnd));
					}
					else
					{
						this.PlayCharacterAnim(kSCFortuneGuyRevealAnim2, new AniamtionSelector(this.CharacterRevealAnimationDidEnd));
					}

					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_WAIT:
					
					// Snaps the character to the horizontal centre without animation, using the
					// same arithmetic as the throw state. The frame is rewritten only when it
					// differs.
					eleGuy = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
					
					centerFrame = eleGuy.GetFrame().origin;
					centerFrame.x = (eleGuy.GetParentElement().GetFrame().size.width - eleGuy.GetFrame().size.width) / 2;
					
					if (!CGeometry.CPointEqualToPoint(centerFrame, eleGuy.GetFrame().origin))
					{
						eleGuy.SetFrame(CGeometry.CRectMake(centerFrame.x, centerFrame.y, eleGuy.GetFrame().size.width, eleGuy.GetFrame().size.height), false);
					}
					
					this.PlayCharacterAnim(kSCFortuneGuyWaitAnim, null);
					this.ShowWaitPanel(true);
					
					break;
			}
		}
		
		/// <summary>
		/// Undoes what the previous state set up when it was entered. Leaving the initial state 0
		/// starts the origami idles, and leaving SHOW_THROW_RANDOM_ITEM starts the origami swing,
		/// whose end returns each piece to idle. States without a case here do nothing on exit.
		/// </summary>
		public void OnExit(int inState)
		{
			switch (inState)
			{
				case 0: // initial state
					
					this.PlayOrigamiAnim(0);
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_INTRO:
					
					this.ShowIntroPanel(false);
					
					this.mHightlightCurrencyButtons = true; // after intro is SELECTION let's highlight
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SELECTION:
					
					// Only the buttons are deactivated here; the panel slides away when
					// SHOW_THROW_RANDOM_ITEM is entered.
					this.EnableSelectionPanelButtons(false);
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_CURRENCY_COLLECTION:
					
					CRenderElement eleAnimElementCurrency = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice_AnimElement_Tertiary);
					eleAnimElementCurrency.SetIsVisible(false);
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_PREPARE_4_THROW_RANDOM_ITEM:
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_THROW_RANDOM_ITEM:
					
					this.PlayOrigamiAnim(1);
					
					break;
					
				case (int) FH_DIALOG_STATE.eFH_DIALOG_STATE_WAIT:
					
					this.ShowWaitPanel(false);
					
					break;
			}
		}
		
		/// <summary>
		/// OnExit sees the old mState and OnEnter sees the new one. Calling SetState with the
		/// current state still runs both exit and entry.
		/// </summary>
		private void SetState(int inState)
		{
			this.OnExit(mState);
			this.mState = inState;
			this.OnEnter(mState);
		}
		
		/// <summary>
		/// Replaces the character's animator. It remembers the name, removes any animator already
		/// carrying the character tag, loads the new one and tags it so the next call can find and
		/// remove it. Wear hat and reveal use dedicated loaders, and everything else goes through
		/// the generic schema loader. inDidEndSel may be null, as in the wait state.
		/// </summary>
		private void PlayCharacterAnim(string inAnimName, AniamtionSelector inDidEndSel)
		{	
			CRenderElement eleGuy = this.renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
			
			int characterAnimTag = (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Character_Anim_Tag;
			
			mCharacterAnim = inAnimName;
			
			CAnimatorHelper anim = SCSchemaManager.Instance.GetAnimatorWithTag(eleGuy, characterAnimTag);

			int attireId = SCUserDetailsManager.Instance.GetFortuneHutGuyAttireId();
			// Same zero-padded attire folder as in OnEnter, built again on every call, so a
			// changed attire id takes effect on the next animation.
			string attirePath = CUtilities.CStringWithFormat("assets/images/character/male/fortuneguy/%s", attireId.ToString("000"));
			
			if (anim != null)
			{
				eleGuy.RemoveAnimator(anim);
				anim = null;
			}
			
			if (inAnimName == kSCFortuneGuyWearHatAnim)
			{
				anim = SCAnimationManager.Instance.LoadFortuneGuyWearHatAnimation(
					eleGuy, kSCFortuneGuyWearHatAnim, attirePath, 
					mCurrencyIconPath, inDidEndSel);
			}
			else if (inAnimName == kSCFortuneGuyRevealAnim1 || inAnimName == kSCFortuneGuyRevealAnim2)
			{
				List<SCRewardItemInfo> selectedItemList = SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos();
				List<int> collectionItemList = new List<int>();
			
				foreach (SCRewardItemInfo itemInfo in selectedItemList)
				{
					collectionItemList.Add(itemInfo.GetID());
				}
				
				string animName;
				
				// The variant comes from the selected item count: reveal 1 for exactly one item
				// and reveal 2 otherwise, whichever reveal name was passed in.
				if (collectionItemList.Count == 1)
				{
					animName = kSCFortuneGuyRevealAnim1;
				}
				else
				{
					animName = kSCFortuneGuyRevealAnim2;
				}
				
				anim = SCAnimationManager.Instance.LoadFortuneGuyGiftsRevealAnimation(
					eleGuy, animName, attirePath, 
					collectionItemList, inDidEndSel);
			}
			else
			{
				anim = SCSchemaManager.Instance.LoadAnimationForElement(eleGuy, 
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
					inAnimName, string.Empty, attirePath, false, 1, inDidEndSel);
			}
				
			if (anim != null)
			{
				// AlwaysPlay and the character tag are set on every animator loaded here,
				// whichever loader produced it.
				anim.AlwaysPlay = true;
				anim.Tag = characterAnimTag;
			}
		}
		
		/// <summary>
		/// Loads the idle (type 0) or swing (type 1) animation for one origami piece, chosen by its
		/// tag. Both swirl tags share one asset and both diamond tags share another. Swing
		/// animations return to idle through OrigamiSwingAnimationDidEnd. A null element, another
		/// tag or another type loads nothing.
		/// </summary>
		private void PlayOrigamiAnim(CRenderElement inEle, int inType)
		{
			if (inEle != null)
			{
				CAnimatorHelper anim = null;
				
				switch(inType)
				{
					case 0: // idle
					
						switch(inEle.GetTag())
						{
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl1:
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl3:
								
								anim = SCSchemaManager.Instance.LoadAnimationForElement(
								inEle, 
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
								"ui/origami_01_idol_anim", string.Empty, 
								"assets/images/ui_graphics/fortune_hut", true, 1, null);
								
								break;
								
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond1:
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond2:
								
								anim = SCSchemaManager.Instance.LoadAnimationForElement(
								inEle, 
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
								"ui/origami_02_idol_anim", string.Empty, 
								"assets/images/ui_graphics/fortune_hut", true, 1, null);
								
								break;
						}
						
						break;
					
					case 1: // swing
						
						switch(inEle.GetTag())
						{
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl1:
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl3:
								
								anim = SCSchemaManager.Instance.LoadAnimationForElement(
								inEle, 
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
								"ui/origami_01_swing_anim", string.Empty, 
								"assets/images/ui_graphics/fortune_hut", false, 1, new AniamtionSelector(this.OrigamiSwingAnimationDidEnd));
								
								break;
								
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond1:
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond2:
								
								anim = SCSchemaManager.Instance.LoadAnimationForElement(
								inEle, 
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, 
								"ui/origami_02_swing_anim", string.Empty, 
								"assets/images/ui_graphics/fortune_hut", false, 1, new AniamtionSelector(this.OrigamiSwingAnimationDidEnd));
								
								break;
						}
						
						break;
				}
				
				if (anim != null)
				{
					anim.AlwaysPlay = true;
				}
				
				// Swirl3 uses the swirl asset mirrored. Its horizontal scale is negated and its
				// rotation reset on every call for this element.
				if (inEle.GetTag() == (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl3)
				{
					CPoint scale = inEle.GetScaleValue();
					scale.x = -scale.x;
					inEle.SetScaleValue(scale);
					
					inEle.SetRotationAngle(0.0f);
				}
			}
		}
		
		/// <summary>
		/// Applies type 0 (idle) or type 1 (swing) to all four origami pieces. Pieces that are not
		/// found arrive as null and are skipped by the per-element overload; other types do
		/// nothing.
		/// </summary>
		public void PlayOrigamiAnim(int inType)
		{
			CRenderElement eleOrigamiSwirl1 = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl1, false);
			CRenderElement eleOrigamiDiamond1 = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond1, false);
			CRenderElement eleOrigamiSwirl3 = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl3, false);
			CRenderElement eleOrigamiDiamond2 = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond2, false);

			switch (inType)
			{
				case 0:
					this.PlayOrigamiAnim(eleOrigamiSwirl1, 0);
					this.PlayOrigamiAnim(eleOrigamiDiamond1, 0);
					this.PlayOrigamiAnim(eleOrigamiSwirl3, 0);
					this.PlayOrigamiAnim(eleOrigamiDiamond2, 0);
					break;

				case 1:
					this.PlayOrigamiAnim(eleOrigamiSwirl1, 1);
					this.PlayOrigamiAnim(eleOrigamiDiamond1, 1);
					this.PlayOrigamiAnim(eleOrigamiSwirl3, 1);
					this.PlayOrigamiAnim(eleOrigamiDiamond2, 1);
					break;

				default:
					break;
			}
		}
		
		#region public
		/// <summary>
		/// The order matters. Base scene setup runs first, then the rewards and currency options
		/// that the selection panel's price setup reads, then panel construction. Every panel is
		/// hidden without animation before SetUpUI picks the opening state.
		/// </summary>
		public void SetupScene()
		{
			this.dialogScene.SetupScene();
			
			this.CheckAndGenerateRewards();
		
			this.SetUpIntroPanel();
			this.SetUpSelectionPanel();
			this.SetUpWaitPanel();
			
			ShowIntroPanel(false);
			// The non-animated hide snaps the panel past the right edge and calls
			// SelectionPanelHideAnimationDidEnd directly, so the first show slides in from there.
			ShowSelectionPanel(false, false);
			ShowWaitPanel(false);
			
			// to add the animations
			CRenderElement eleTemp = null;
			
			// Animation hosts are emptied and made transparent so only the animations added later
			// are drawn. The origami pieces are optional and skipped when absent.
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice);
			
			eleTemp.ClearGraphics();
			eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Notice_AnimElement_Tertiary);

			eleTemp.ClearGraphics();
			eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl1, false);
			if (eleTemp != null)
			{
				eleTemp.ClearGraphics();
				eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond1, false);
			if (eleTemp != null)
			{
				eleTemp.ClearGraphics();
				eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Swirl3, false);
			if (eleTemp != null)
			{
				eleTemp.ClearGraphics();
				eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			
			eleTemp = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Origami_Diamond2, false);
			if (eleTemp != null)
			{
				eleTemp.ClearGraphics();
				eleTemp.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}

			
			this.SetUpUI();
			
			// Clipping keeps off-screen content, such as the panel past the right edge or the
			// character past the left edge, from drawing outside the dialog.
			this.renderElement.SetSubElementsClipped(true);
		}
		
		/// <summary>
		/// Dispatches on the tag of the touched control. Price buttons all share one control tag,
		/// so the tag of the control's parent tells which button was tapped.
		/// </summary>
		public void HandleTouchEndEvent(CControlElement target)
		{
			CRenderElement eleTemp = target.renderElement;
			
			switch (eleTemp.GetTag())
			{
				case (int) SCFortuneHutDialogTags.Control_Close_Dialog:
					
					this.CloseDialog();
					
					break;
					
				case (int) SCFortuneHutDialogTags.Control_FortuneHut_Select_Currency:
					
					CRenderElement eleButton = eleTemp.GetParentElement();
					if (eleButton != null)
					{
						switch (eleButton.GetTag())
						{
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button:
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button:
							
						
							// The side and centred cash buttons both buy with mCurrencyInfo1,
							// whichever layout is showing.
							if (this.mCurrencyInfo1 != null)
							{
								if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCash))
								{
									int userCoins = SCUserDetailsManager.Instance.GetCashCount();
									int numCoins = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId());
								
									// A purchase goes ahead only when the price is affordable and
									// no reward is already selected, so a tap while a reward is
									// pending does nothing. When the price is not affordable, the
									// in-app store for cash opens instead.
									if (numCoins <= userCoins)
									{
										if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 0)
										{
											// Rewards are chosen before the payment. The icon path
											// and amount have to be stored before SetState,
											// because OnEnter for the currency collection state
											// reads them, and the user state is saved after the
											// state change.
											SCFortuneHutManager.Instance.SelectRandomRewardItems(this.mCurrencyInfo1);
											SCUserDetailsManager.Instance.SpendCash(numCoins, false);
                                            SCEventManager.Instance.SendCashSinksByLevelEvent(25, numCoins);
											
											// graphic path
											mCurrencyIconPath = eleButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Cash).GetGraphics()[0];
											mCurrencyAmount = numCoins;
											
											this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_CURRENCY_COLLECTION);
											SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
										}
									}
									else
									{
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
									}
								}
								else if (this.mCurrencyInfo1.IsOfCurrencyType((int) SCCurrencyType.eSCCurrencyCoins))
								{
									int userCoins = SCUserDetailsManager.Instance.GetCoinsCount();
									int numCoins = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo1.GetId());
								
									// Same flow for coins; only the balance, the spend call, the
									// sink event and the store page differ.
									if (numCoins <= userCoins)
									{
										if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 0)
										{
											SCFortuneHutManager.Instance.SelectRandomRewardItems(this.mCurrencyInfo1);
											SCUserDetailsManager.Instance.SpendCoins(numCoins);
                                            SCEventManager.Instance.SendCoinSinksByLevelEvent(10, numCoins);
											
											// graphic path
											mCurrencyIconPath = eleButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Coins).GetGraphics()[0];
											mCurrencyAmount = numCoins;
											
											this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_CURRENCY_COLLECTION);
											SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
										}
									}
									else
									{
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCoins);
									}
								}
							}
							break;
							
							case (int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button:
							
							if (this.mCurrencyInfo2 != null)
							{
								SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithEntityId(this.mCurrencyInfo2.GetEntityId());
								
								if (chefHatsInfo != null)
								{
									int numHats = SCFortuneHutManager.Instance.GetCurrencyAmount(this.mCurrencyInfo2.GetId());
									int userHats = SCUserDetailsManager.Instance.GetChefHats(chefHatsInfo.GetId());
								
									// Hats are compared against the player's count of this
									// specific hat kind from the chef hats config. The same
									// select, spend, event, record and save order follows.
									if (numHats <= userHats)
									{
										if (SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 0)
										{
											SCFortuneHutManager.Instance.SelectRandomRewardItems(this.mCurrencyInfo2);
											SCUserDetailsManager.Instance.SpendChefHats(chefHatsInfo.GetId(), numHats);
                                            SCEventManager.Instance.SendChefHatSinkEvent(1, numHats, chefHatsInfo.GetId(), 0, string.Empty);
											
											// graphic path
											mCurrencyIconPath = eleButton.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Currency_Icon_Hats).GetGraphics()[0];
											mCurrencyAmount = numHats;
											
											this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_CURRENCY_COLLECTION);
											SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
										}
									}
									else
									{
										SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
									}
								}
							}
							
							break;
						}
					}
					
					break;
					
				case (int) SCFortuneHutDialogTags.Control_FortuneHut_Intro_Play_Button:
					
					// show selection panel
					SCUserDetailsManager.Instance.SetFortuneHutIntroDialogShown(true);
					
					this.SetUpUI();
					
					break;
					
				case (int) SCFortuneHutDialogTags.Control_FortuneHut_Button_Guide_Transition:
					
					// Re-highlights only while highlighting is on and neither visible button has
					// any animation running.
					if (this.mHightlightCurrencyButtons)
					{
						CRenderElement elePanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
						CRenderElement eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Button, false);
						CRenderElement eleChefHatsButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_ChefHats_Button, false);
						
						if (this.mCurrencyInfo2 == null)
						{
							eleCashButton = elePanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Cash_Centered_Button, false);
						}
						
						if (eleCashButton.Animations().Count == 0 && eleChefHatsButton.Animations().Count == 0)
						{
							this.HighlightSelectionPanelButtons(null);
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// Switches the music back and closes any open collection dialog at once, without animation
		/// and without crediting on close. It then closes this dialog's scene and restores the
		/// shared UI.
		/// </summary>
		public void CloseDialog()
		{
			SCEntityCollectionDialog collectionDialog = renderElement.ChildWithTag<SCEntityCollectionDialog>(SCDialogManager.kSCDialogEntityCollection, false);
			
            SCAudioManager.SC_STOP_MUSIC();
			SCAudioManager.SC_PLAY_MUSIC("main-street");
			
			if (collectionDialog != null)
			{
				collectionDialog.dialogScene.SetAnimateShowHide(false);
				collectionDialog.SetCreditOnClose(false);
				collectionDialog.CloseDialog();
			}
			
			this.dialogScene.CloseDialog();
            SCFortuneHutDialogClose();
		}
		
		/// <summary>
		/// Credits each selected item still in the NOTICE state, so items already credited are
		/// skipped and their events are not sent twice. Cash, coins or crops rewards show the top
		/// menu and hide the close button until RewardItemsCollectionAnimationDidEnd. Rewards are
		/// then regenerated and the user state saved before the delayed call to SetUpUI.
		/// </summary>
		public void RewardItemsCollectionDidFinish(object inObject)
		{
			List<SCRewardItemInfo> itemList = SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos();
			
			bool showTopMenu = false;
			
			foreach (SCRewardItemInfo itemInfo in itemList)
			{
				SCRewardItemInfo itemInfoTemp = itemInfo;
				
				if (itemInfoTemp.GetState() == (int) FH_COLLECTION_ITEM_STATE.eFH_COLLECTION_ITEM_STATE_NOTICE)
				{
					itemInfoTemp.SetState((int) FH_COLLECTION_ITEM_STATE.eFH_COLLECTION_ITEM_STATE_CREDITED);
					
					if (itemInfoTemp.GetRewardType() == (int) SCFortuneHutRewardType.eSCFortuneHutRewardTypeCash || itemInfoTemp.GetRewardType() == (int) SCFortuneHutRewardType.eSCFortuneHutRewardTypeCoins || itemInfoTemp.GetRewardType() == (int) SCFortuneHutRewardType.eSCFortuneHutRewardTypeCrops)
					{
						showTopMenu = true;
					}
					
					// count is the size of the whole selected list, not only the items credited in
					// this pass.
					int count = itemList.Count;
                    SCEventManager.Instance.SendFortuneHutEvent(itemInfoTemp.GetRewardType(), count, itemInfoTemp.GetAmount());

					switch (itemInfoTemp.GetRewardType())
					{
						case (int) SCFortuneHutRewardType.eSCFortuneHutRewardTypeCash:
							SCEventManager.Instance.SendCashSourcesByLevel(13, itemInfoTemp.GetAmount());
							break;
						case (int) SCFortuneHutRewardType.eSCFortuneHutRewardTypeCoins:
							SCEventManager.Instance.SendCoinSourcesByLevelEvent(11, itemInfoTemp.GetAmount());
							break;
					}
				}
			}

			// if user has accumulated cash/coins, then show them all
			if (this.mTopMenuShown == false && showTopMenu == true)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(true, true);
				this.mTopMenuShown = true;
				
				CRenderElement eleCloseButton = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Control_Close_Dialog, false);
				eleCloseButton.SetIsVisible(false);
			}
			
			CheckAndGenerateRewards();
			SCUserStateManager.Instance.SaveUserStateForPlayer(false, false);
			
			// The delay is the screen width divided by the collect animation value. For example,
			// 1024 / 512 gives 2 seconds.
			float animDuration = SCUserInterfaceManager.Instance().GetUIScreenSize().width / SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetCollectAnimDuration();
			
			renderElement.PerformSelectorAfterDelay(new CSelectorWithParam(this.RewardItemsCollectionAnimationDidEnd), animDuration);
			renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Control_Close_Dialog, false).ResetZOrder();
		}
		
		/// <summary>
		/// Picks the next state through SetUpUI and reverses the top menu and close button changes
		/// made by RewardItemsCollectionDidFinish.
		/// </summary>
		public void RewardItemsCollectionAnimationDidEnd(object inObject)
		{
			this.SetUpUI();
			
			if (this.mTopMenuShown == true)
			{
				// hide top menu
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetUITopMenuVisibility(false, true);
				this.mTopMenuShown = false;
				
				CRenderElement eleCloseButton = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Control_Close_Dialog, false);
				eleCloseButton.SetIsVisible(true);
			}
		}
		
		/// <summary>
		/// Clears the intro's play animation element and loads the play animation into it from the
		/// gameplay scene graphics, set to always play.
		/// </summary>
		public void IntroPanelPlayAnimationDidEnd(object inObject)
		{			
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement eleIntroPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Intro_Panel);
			CRenderElement elePlayAnimElement = eleIntroPanel.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Intro_Button_AnimElement);
			
			elePlayAnimElement.ClearGraphics();

			CAnimatorHelper anim = SCSchemaManager.Instance.LoadAnimationForElement(elePlayAnimElement, uiScene.renderScene, "ui/play_anim", string.Empty, "assets/images/ui_graphics/gameplay_scene", true, 1, null);
            anim.AlwaysPlay = true;
		}
		
		/// <summary>
		/// Makes the panel visible as its slide-in starts, since it was hidden while parked off
		/// screen.
		/// </summary>
		public void SelectionPanelShowAnimationWillStart(object inObject)
		{
			CRenderElement eleSelectionPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			eleSelectionPanel.SetIsVisible(true);
		}
		
		/// <summary>
		/// Runs once the panel is in place: the buttons become active, the origami pieces swing and
		/// the highlight check runs.
		/// </summary>
		public void SelectionPanelShowAnimationDidEnd(object inObject)
		{
			this.EnableSelectionPanelButtons(true);
			this.PlayOrigamiAnim(1);
			
			this.HighlightSelectionPanelButtons(null);
		}
		
		/// <summary>
		/// Hides the panel once it is off screen and enables its buttons again, so the next show
		/// starts with them active.
		/// </summary>
		public void SelectionPanelHideAnimationDidEnd(object inObject)
		{
			CRenderElement eleSelectionPanel = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Selection_Panel);
			eleSelectionPanel.SetIsVisible(false);
			
			this.EnableSelectionPanelButtons(true);
		}
		
		/// <summary>
		/// Random.Range(0, 6) returns 0 to 5. Values 0 to 3 replay idle 1 and 4 or 5 play idle 2,
		/// and both end back here, so the idle keeps going until another animation replaces it.
		/// </summary>
		public void CharacterIdleAnimationDidEnd(object inObject)
		{
			int rand = UnityEngine.Random.Range(0, 6);
			
			// for 4 out 6 times, play idle-1
			if (rand <= 3)
			{
				this.PlayCharacterAnim(kSCFortuneGuyIdleAnim1, new AniamtionSelector(this.CharacterIdleAnimationDidEnd));
				
				CRenderElement eleIntro = renderElement.ChildWithTag((int) SCFortuneHutDialogTags.Tag_FortuneHut_Dialog_Intro_Panel, false);
				
				if (eleIntro.IsVisible())
					rand = 1;
				else
					rand = UnityEngine.Random.Range(0, 6);
			}
			else // for 2 out 6 times, play idle-2 
			{
				this.PlayCharacterAnim(kSCFortuneGuyIdleAnim2, new AniamtionSelector(this.CharacterIdleAnimationDidEnd));
				rand = 1;
			}
		}
		
		/// <summary>
		/// Ends the currency collection animation by moving to SHOW_PREPARE_4_THROW_RANDOM_ITEM.
		/// </summary>
		public void CurrencyCollectionAnimationDidEnd(object inObject)
		{
			this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_PREPARE_4_THROW_RANDOM_ITEM);
		}
		
		public void CharacterWearHatAnimationDidEnd(object inObject)
		{
			this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_THROW_RANDOM_ITEM);
		}
		
		/// <summary>
		/// inObject is the finished move animation. Its receiver is the character, whose animations
		/// paused when the selection state was entered are resumed here.
		/// </summary>
		public void CharacterMoveToOriginalPositionAnimationDidEnd(object inObject)
		{
			if (inObject != null)
			{
				CAnimation anim = (CAnimation) inObject;
			
				CRenderElement eleOriginal = anim.GetAnimationReceiver();
				
				eleOriginal.ResumeAnimations();
			}
		}
		
		public void CharacterMoveToCenterAnimationDidEnd(object inObject)
		{
			// Guy is currently in center
			this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_SHOW_THROW_GUY_ANIMATION);
		}
		
		/// <summary>
		/// The post-decrement compares the old value. From 0 it moves straight on and leaves the
		/// counter at -1; from 2 the shuffle would replay twice more.
		/// </summary>
		public void CharacterShuffleAnimationDidEnd(object inObject)
		{
			if (this.mShuffleAnimRepeatCount-- > 0)
			{
				this.PlayCharacterAnim(kSCFortuneGuyShuffleAnim, new AniamtionSelector(this.CharacterShuffleAnimationDidEnd));
			}
			else
			{
				this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_CHARACTER_THNAK_YOU_ANIMATION);
			}
		}
		
		/// <summary>
		/// After the reveal ends, the credit state opens the collection dialog.
		/// </summary>
		public void CharacterRevealAnimationDidEnd(object inObject)
		{
			this.SetState((int) FH_DIALOG_STATE.eFH_DIALOG_STATE_CREDIT);
		}
		
		/// <summary>
		/// inObject is the origami element whose swing just finished, and it returns to its idle
		/// animation.
		/// </summary>
		public void OrigamiSwingAnimationDidEnd(object inObject)
		{
			if (inObject != null)
			{
				CRenderElement eleOrigami = (CRenderElement) inObject;
				
				this.PlayOrigamiAnim(eleOrigami, 0);
			}
		}
		
		/// <summary>
		/// Schedules HighlightSelectionPanelButtons after 10 seconds. That call re-adds a guide
		/// only if highlighting is still on and a button is still affordable and has no guide.
		/// </summary>
		public void SelectionPanelButtonHighlightAnimationDidEnd(object inObject)
		{
			// guide transition trick to wait 10secs and then
			// check again if this anim needs to be played again
			// idle state
			this.renderElement.PerformSelectorAfterDelay(new CSelectorWithParam(this.HighlightSelectionPanelButtons), 10f);
		}
		#endregion
	}
}
