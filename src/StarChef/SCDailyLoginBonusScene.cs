/*
 * Runs the daily login bonus dialog. When the dialog scene calls SetupScene, four bonus slots (XP,
 * goodies, coins and mystery) are each built from the shared "main_ui/daily_bonus_item" schema.
 * Each regular slot's amount is a base count plus a per-day increment times the consecutive login
 * count, capped at a configured maximum. A sparkle animation moves across the slots by re-arming
 * itself when each run ends. Taps arrive through HandleTouchEndEvent or HandleButtonAction, which
 * dispatch by tag to one Gift method; that method credits the player, reports events and ends in
 * GiftBought, which sets mIsCollecting to block further taps and closes the dialog after a
 * one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Neuron;
using StarChef;

namespace StarChef
{
	/// <summary>
	/// Awake reads SCDialogScene from the same GameObject and writes its setup callback, so the
	/// attribute guarantees that component is present.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCDailyLoginBonusScene : MonoBehaviour
	{
		/// <summary>
		/// Tags of the four slot containers and the close button. HandleTouchEndEvent matches a
		/// claim button's parent against these, while HandleButtonAction matches the button's own
		/// tag.
		/// </summary>
		private const int kTagXpButton = 10510;
		private const int kTagCoinsButton = 10511;
		private const int kTagGoodiesButton = 10512;
		private const int kTagMysteryButton = 10513;
		private const int kTagCloseButton = 10515;
		/// <summary>
		/// Cover element that stays hidden and cleared until GiftRandom shows it for the booster
		/// unwrap animation.
		/// </summary>
		private const int kTagUnwrapCover = 11055;
		private const int kTagTitleLabel = 11513;
		private const int kTagDescLabel = 11510;
		private const int kTagHeaderLabel = 11520;
		private const int kTagDayLabel = 11511;
		/// <summary>
		/// The four sparkle tags are consecutive: sparkle i has tag kTagFirstSparkle + i for i from
		/// 0 to 3, so kTagLastSparkle is the sparkle at index 3, the one skipped when there is no
		/// mystery reward.
		/// </summary>
		private const int kTagFirstSparkle = 9522;
		private const int kTagLastSparkle = 9525;

		/// <summary>
		/// Tags of children inside each bonus slot. These children exist only after the item schema
		/// has been loaded into the slot.
		/// </summary>
		private const int kTagItemNameBackground = 9512;
		private const int kTagItemIcon = 9513;
		private const int kTagItemClaimButton = 9514;
		private const int kTagItemStarGlow = 9526;
		private const int kTagItemValue = 11030;
		private const int kTagItemMysteryBox = 11031;
		private const int kTagItemMagicParticle = 11043;
		private const int kTagItemCollectedLabel = 11057;
		private const int kTagItemValueLabel = 11512;
		private const int kTagItemHeaderLabel = 13030;
		private const int kTagItemAvailableLabel = 13042;
		private const int kTagItemDaysLabel = 13043;

		/// <summary>
		/// Values returned by GetMysteryRewardType. GiftRandom acts on the last three, and None
		/// makes SetupBonus4 disable the mystery slot and makes the sparkle cycle skip index 3.
		/// </summary>
		private const int kMysteryRewardNone = 0;
		private const int kMysteryRewardInGameItems = 1;
		private const int kMysteryRewardBoosters = 2;
		private const int kMysteryRewardHats = 3;

		/// <summary>
		/// Entity id whose first game object GiftBought terminates once a reward is taken.
		/// </summary>
		private const uint kDailyBonusChefEntityId = 10103;

		/// <summary>
		/// Set to true only by GiftBought, and reset only in Awake, so after one reward every tap
		/// handler in this class returns at once.
		/// </summary>
		private bool mIsCollecting;
		/// <summary>
		/// Index from 0 to 3 of the sparkle that is currently animating.
		/// </summary>
		private int mSparkleIndex;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		/// <summary>
		/// Registers SetupScene as the dialog scene's setup callback, so the dialog decides when
		/// the slots are built. Both flags start cleared.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = SetupScene;

			mIsCollecting = false;
			mSparkleIndex = 0;
		}

		/// <summary>
		/// Builds the whole dialog. Slots are set up in XP, goodies, coins, mystery order, then the
		/// cover is hidden, the labels are styled, the day counter is written and the sparkle cycle
		/// is started.
		/// </summary>
		public void SetupScene()
		{
			// The base dialog setup runs before any slot loads its schema into this element's
			// children.
			dialogScene.SetupScene();
			SetupBonus1 ();
			SetupBonus2 ();
			SetupBonus3 ();
			SetupBonus4 ();

			//Cover button
			var coverButton = renderElement.ChildWithTag(kTagUnwrapCover);
			coverButton.ClearGraphics();
			coverButton.SetColor( SCDefaults.SC_CLEAR_COLOR );

			coverButton.SetIsVisible( false );

			//Title
			var titleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement , kTagTitleLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( titleLabel , "dly_lgn_choose" );

			titleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement , kTagDescLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( titleLabel , "dly_lgn_desc" );

			titleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement , kTagHeaderLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( titleLabel , "login_bonus_hdr" );

			titleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement , kTagDayLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( titleLabel , "dly_lgn_day" );

			// The day text is capped at the configured maximum and given a plus sign. With a count
			// of 12 and a maximum of 7 it reads the localized day word, then " 7+"; with a count
			// of 3 it reads the day word, then " 3".
			string kDAY = CLocalizationManager.Instance().GetLocalizedStringForKey( "DLY_LGN_DAY");
			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			string consecutiveLoginCountString = consecutiveLoginCount.ToString();
			string consecutiveLoginDay = kDAY + " " + consecutiveLoginCountString;
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCountString = consecutiveLoginCountMax.ToString();
				consecutiveLoginDay = kDAY + " " + consecutiveLoginCountString + "+";
			}

			titleLabel.SetText( consecutiveLoginDay );

			// All four sparkles start hidden; UpdateSparkleAnimation then loads the animation onto
			// one sparkle at a time.
			for (int i = 0; i < 4; ++i)
			{
				var sparkle = renderElement.ChildWithTag(kTagFirstSparkle + i);
				sparkle.SetIsVisible( false );
			}

			// Starts the cycle. mSparkleIndex is 0 after Awake, so the first call hides sparkle 0
			// and animates sparkle 1.
			UpdateSparkleAnimation(null);
		}

		/// <summary>
		/// Passed as the completion selector of the animation it loads, so each finished sparkle
		/// calls it again and the cycle runs without end. The inObject argument is not read.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{ 
			var currentSparkle = renderElement.ChildWithTag(kTagFirstSparkle + mSparkleIndex);
			currentSparkle.SetIsVisible( false );

			// The modulo keeps the index in 0..3: from 3 it wraps to 0.
			mSparkleIndex = (mSparkleIndex + 1) % 4;

			// Skip the mystery box if it's no longer available
			if (SCUserDetailsManager.Instance.GetMysteryRewardType() == kMysteryRewardNone
				&& kTagFirstSparkle + mSparkleIndex == kTagLastSparkle)
			{
				// Rewind
				mSparkleIndex = 0;
			}
			
			// Old graphics are cleared before the sparkle animation is loaded onto this element.
			var nextSparkle = renderElement.ChildWithTag(kTagFirstSparkle + mSparkleIndex);
			nextSparkle.ClearGraphics();
			
			// The animation is loaded into the CRenderScene found on the dialog element's parent.
			// This method is its callback, which re-arms the cycle.
			CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(nextSparkle ,
					this.renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>() ,
					"ui/sparkle_anim" , string.Empty ,
					"assets/images/ui_graphics/level_up" ,
					false , 0x1 , new Neuron.AniamtionSelector(this.UpdateSparkleAnimation));
			animatorHelper.AlwaysPlay = true;
		}

		/// <summary>
		/// Registered on every slot's claim button by SetupBonus1 to SetupBonus4. The target is the
		/// tapped button, and its parent is the slot container, whose tag picks the gift. The close
		/// button is not handled on this path.
		/// </summary>
		public void HandleTouchEndEvent(object target)
		{
			if(mIsCollecting)
				return;

			// The cast throws InvalidCastException if a target that is not a CControlElement is
			// passed.
			var element = (CControlElement)target;

			CRenderElement parentElement = element.renderElement.GetParentElement();
			if (parentElement != null)
			{
				uint parenTag = (uint)parentElement.GetTag();

				// A parent with any other tag falls through the switch and nothing happens.
				switch (parenTag)
				{
				case kTagXpButton:
					this.GiftXp ();
					break;

				case kTagGoodiesButton:
					this.GiftGoodies ();
					break;

				case kTagCoinsButton:
					this.GiftCoins ();
					break;

				case kTagMysteryButton:
					this.GiftRandom ();
					break;
				}
			}
		}

		/// <summary>
		/// Dispatch by tag that also covers the close button. While mIsCollecting is set the close
		/// tap is ignored as well, and the delayed close queued by GiftBought closes the dialog
		/// instead.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{		
			if(mIsCollecting)
				return;

			switch (inButtonTag)
			{
			case kTagCloseButton:
				dialogScene.CloseDialog();
				break;
			case kTagXpButton:
				this.GiftXp ();
				break;

			case kTagGoodiesButton:
				this.GiftGoodies ();
				break;

			case kTagCoinsButton:
				this.GiftCoins ();
				break;

			case kTagMysteryButton:
				this.GiftRandom ();
				break;
			}
		}

		/// <summary>
		/// Completion callback that GiftRandom passes to the mystery box unwrap animation. It
		/// enables the booster pack, shows the booster collect dialog, runs GiftBought, reports the
		/// pack's event name with a count of 1 and saves the user state. mIsCollecting is set only
		/// here, after the animation ends.
		/// </summary>
		public void BoosterUnWrapAnimationDidEnd(object inObject)
		{
			//Award
			var boosterPackInfo = SCUserDetailsManager.Instance.GetMysteryBoosterPackInfo();
			// The pack info is read when the animation ends, not when the box was tapped.
			SCOfferManager.Instance.EnableBoosterPack(boosterPackInfo);

			//Show the dialog
			var uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowBoosterPackCollectDialog();


			this.GiftBought ();

			//Send event
			SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW(boosterPackInfo.GetEventName() , 1);
			SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
		}

		/// <summary>
		/// Builds the mystery slot. It is always loaded and shown, then split by reward type: with
		/// a reward it runs the glow, box and particle animations; without one it shows when the
		/// next reward is due and deactivates the slot.
		/// </summary>
		public void SetupBonus4()
		{
			var uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			//Setup bonus item
			var bonusItem = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement , kTagMysteryButton , true );
			SCSchemaManager.Instance.LoadSceneSchemaForElement(bonusItem.renderElement , uiScene.renderScene, "main_ui/daily_bonus_item" , true);
			// Called after the schema load, passing the dialog's touch begin and end handlers to
			// the slot's child list.
			bonusItem.renderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			bonusItem.renderElement.SetIsVisible(true);

			// The clear color and cleared graphics leave the container blank, so only its children
			// draw.
			bonusItem.renderElement.SetColor( SCDefaults.SC_CLEAR_COLOR );
			bonusItem.renderElement.ClearGraphics();

			var icon = bonusItem.renderElement.ChildWithTag(kTagItemIcon);
			icon.ClearGraphics();
			icon.SetIsVisible(false);

			var nameBackground = bonusItem.renderElement.ChildWithTag(kTagItemNameBackground);
			nameBackground.SetIsVisible(false);
			
			//Value
			var valueCount = bonusItem.renderElement.ChildWithTag(kTagItemValue);
			var valueLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem.renderElement , kTagItemValueLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( valueLabel , "dly_lgn_val" );
			// The value label is given "?" but hidden, and the mystery slot never shows an amount.
			valueLabel.SetText( "?");
			valueLabel.renderElement.SetIsVisible(false);

			CControlElement topClaimButton = CRenderElement_Ext.ChildWithTag<CControlElement>(bonusItem.renderElement , kTagItemClaimButton , true );	
			
			//Claim button
			if(topClaimButton != null)
			{
				List<string> topClaimButtonGraphics = new List<string>();	
				topClaimButtonGraphics.Add( "assets/images/ui_graphics/social_scene/mystery_table_n.png");
				topClaimButtonGraphics.Add( "assets/images/ui_graphics/social_scene/mystery_table_p.png");
				topClaimButtonGraphics.Add( "assets/images/ui_graphics/social_scene/mystery_table_d.png");
				topClaimButton.renderElement.SetGraphics(topClaimButtonGraphics);
				topClaimButton.AddTarget(this.HandleTouchEndEvent , CTouchEventType.CTouchEnd);
			} 

			var collectedLabel = bonusItem.renderElement.ChildWithTag(kTagItemCollectedLabel);
			var mysteryBox = bonusItem.renderElement.ChildWithTag(kTagItemMysteryBox);
			var magicParticle = bonusItem.renderElement.ChildWithTag(kTagItemMagicParticle);
			var topClaimTitleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem.renderElement , kTagItemHeaderLabel , true );
			var topClaimAvailableLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem.renderElement , kTagItemAvailableLabel , true );
			var topClaimDayTitleLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem.renderElement , kTagItemDaysLabel , true );
			var starGlow = bonusItem.renderElement.ChildWithTag(kTagItemStarGlow);

			SCTextConfigManager.Instance().ApplyConfigToTextElement( topClaimTitleLabel , "dly_lgn_hd" );
			topClaimTitleLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "MYSTRY_BNS_H") );

			SCTextConfigManager.Instance().ApplyConfigToTextElement( topClaimAvailableLabel , "dly_lgn_avbl" );
			topClaimAvailableLabel.SetText(string.Empty);

			SCTextConfigManager.Instance().ApplyConfigToTextElement( topClaimDayTitleLabel , "dly_lgn_avbl_day" );
			topClaimDayTitleLabel.SetText(string.Empty);

			// Any value other than None counts as available here, including a value that
			// GiftRandom's default case ignores.
			if(SCUserDetailsManager.Instance.GetMysteryRewardType() != kMysteryRewardNone)
			{
				topClaimTitleLabel.renderElement.SetIsVisible(false);
				topClaimAvailableLabel.renderElement.SetIsVisible(false);
				topClaimDayTitleLabel.renderElement.SetIsVisible(false);

				CAnimatorHelper starGlowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow , uiScene.renderScene,
				                                                                                    "ui/star_glow_anim" , string.Empty ,
				                                                                                    "assets/images/ui_graphics/level_up" ,
				                                                                                    true , 0x1 , null);
				starGlowAnimator.AlwaysPlay = true;
				
				SCAnimationManager.Instance.LoadMysteryBoxAnimation(mysteryBox);
				
				CAnimatorHelper topClaimMagicParticleAnimator = SCSchemaManager.Instance.LoadAnimationForElement(magicParticle , uiScene.renderScene,
				                                                                                                 "ui/magic_particle_anim" , string.Empty ,
				                                                                                                 "assets/images/backyard" ,
				                                                                                                 true , 0x1 , null);
				topClaimMagicParticleAnimator.AlwaysPlay = true;

				collectedLabel.SetIsVisible(false);
			} 
			else
			{
				// Example: with a count of 4 and the next reward on day 7, the labels read
				// "available on" and day 7. With a count of 12 and the next on day 14, they read
				// "available in" and 2 days. If the next day is at or before the count, both
				// labels are hidden.
				int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
				int nextMysteryRewardDay = SCDailyLoginConfigManager.Instance.GetNextMysteryRewardDay(consecutiveLoginCount);

				if(nextMysteryRewardDay > consecutiveLoginCount)
				{
					// Mystery box available on day N, or in N days
					if(consecutiveLoginCount < 10)
					{
						topClaimAvailableLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "AVAILBLE_ON"));

						string dayTxt = CLocalizationManager.Instance().GetLocalizedStringForKey( "DAY_N");						
						topClaimDayTitleLabel.SetText(CUtilities.CStringWithFormat(dayTxt, new object[] { nextMysteryRewardDay }));
					}
					else
					{
						topClaimAvailableLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey( "AVAILBLE_IN"));

						string txt = CLocalizationManager.Instance().GetLocalizedStringForKey( "N_DAYS" );						
						topClaimDayTitleLabel.SetText(CUtilities.CStringWithFormat(txt, new object[] { nextMysteryRewardDay - consecutiveLoginCount }));
					}
				}
				else
				{
					topClaimAvailableLabel.renderElement.SetIsVisible(false);
					topClaimDayTitleLabel.renderElement.SetIsVisible(false);
				}

				// Deselect button and hide the box
				topClaimButton.SetIsActive(false);
				
				bonusItem.SetIsActive(false);
				valueCount.SetIsVisible(false);
				mysteryBox.SetIsVisible(false);
				magicParticle.SetIsVisible(false);
				starGlow.SetIsVisible(false);
			}
		}

		/// <summary>
		/// Builds the coin slot. The amount is the base coins plus the increment times (count - 1),
		/// with the count capped at the configured maximum. Example: a base of 100, an increment of
		/// 20 and a count of 5 give 180; a count of 0 gives 100; a count of 10 with a maximum of 7
		/// gives 220.
		/// </summary>
		public void SetupBonus3()
		{
			var uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			//Setup bonus item
			var bonusItem = renderElement.ChildWithTag(kTagCoinsButton);
			SCSchemaManager.Instance.LoadSceneSchemaForElement( bonusItem , uiScene.renderScene, "main_ui/daily_bonus_item" , true);
			bonusItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			bonusItem.SetIsVisible(true);

			bonusItem.SetColor( SCDefaults.SC_CLEAR_COLOR );
			bonusItem.ClearGraphics();

			var icon = bonusItem.ChildWithTag(kTagItemIcon);
			icon.ClearGraphics();
			List<string> coinGraphics = new List<string>();
			coinGraphics.Add("assets/images/ui_graphics/gameplay_scene/coin_gift.png");
			icon.SetGraphics(coinGraphics);

			//Value
			var valueCount = bonusItem.ChildWithTag(kTagItemValue);
			var valueLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemValueLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( valueLabel , "dly_lgn_val" );	

			// GiftCoins repeats this calculation, so the shown amount matches the credited one
			// only if these inputs are unchanged between setup and tap.
			int MAX_COINS_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseCoinsCount();
			int coinsAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncCoinsCount();

			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}

			int numCoinsPerAdventure = MAX_COINS_PER_DAY;
			// The guard keeps a count of 0 from giving a multiplier of -1, which would pay less
			// than the base.
			if(consecutiveLoginCount > 0)
			{
				numCoinsPerAdventure = MAX_COINS_PER_DAY + coinsAdvantureIncrement * (consecutiveLoginCount-1);
			}
			
			valueLabel.SetText(numCoinsPerAdventure.ToString());

			//Claim button
			var gameButton = CRenderElement_Ext.ChildWithTag<CControlElement>(bonusItem , kTagItemClaimButton , true );	
			if(gameButton != null)
			{
				// HandleTouchEndEvent later reads this button's parent, whose tag is
				// kTagCoinsButton, to choose GiftCoins.
				gameButton.AddTarget(this.HandleTouchEndEvent , CTouchEventType.CTouchEnd);
			}

			// The value element and the mystery-only children of the shared schema are hidden on
			// the regular slots.
			valueCount.SetIsVisible(false);

			var collectedLabel = bonusItem.ChildWithTag(kTagItemCollectedLabel);
			collectedLabel.SetIsVisible(false);

			var mysteryBox = bonusItem.ChildWithTag(kTagItemMysteryBox);
			mysteryBox.SetIsVisible(false);

			var magicParticle = bonusItem.ChildWithTag(kTagItemMagicParticle);
			magicParticle.SetIsVisible(false);

			var mysteryBoxLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemHeaderLabel , true );
			mysteryBoxLabel.renderElement.SetIsVisible(false);

			var availableLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemAvailableLabel , true );
			availableLabel.renderElement.SetIsVisible(false);

			var daysLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemDaysLabel , true );
			daysLabel.renderElement.SetIsVisible(false);

			// Unlike the mystery slot, the regular slots run the star glow with no condition.
			var starGlow = bonusItem.ChildWithTag(kTagItemStarGlow);
			
			CAnimatorHelper starGlowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow , uiScene.renderScene,
			                                                                                    "ui/star_glow_anim" , string.Empty ,
			                                                                                    "assets/images/ui_graphics/level_up" ,
			                                                                                    true , 0x1 , null);
			starGlowAnimator.AlwaysPlay = true;
		}

		/// <summary>
		/// Builds the goodies slot in the same way as the coin slot, but with the goodies base,
		/// increment and icon; its amount must match GiftGoodies.
		/// </summary>
		public void SetupBonus2()
		{
			var uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			//Setup bonus item
			var bonusItem = renderElement.ChildWithTag(kTagGoodiesButton);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(bonusItem , uiScene.renderScene, "main_ui/daily_bonus_item" , true);
			bonusItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			bonusItem.SetIsVisible(true);

			bonusItem.SetColor( SCDefaults.SC_CLEAR_COLOR );
			bonusItem.ClearGraphics();

			var icon = bonusItem.ChildWithTag(kTagItemIcon);
			icon.ClearGraphics();
			List<string> goodieGraphics = new List<string>();
			goodieGraphics.Add("assets/images/ui_graphics/in_app_scene/goodies_pack_0003.png");
			icon.SetGraphics(goodieGraphics);

			//Value
			var valueCount = bonusItem.ChildWithTag(kTagItemValue);
			var valueLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemValueLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( valueLabel , "dly_lgn_val" );

			// Same formula as the coin slot: a base of 2, an increment of 1 and a capped count of
			// 4 give 2 + 1 * 3 = 5.
			int MAX_GOODIES_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseGoodiesCount();
			int goodiesAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncGoodiesCount();

			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}
			
			int numGoodiesPerAdventure = MAX_GOODIES_PER_DAY;
			if(consecutiveLoginCount > 0)
			{
				numGoodiesPerAdventure = MAX_GOODIES_PER_DAY + goodiesAdvantureIncrement * (consecutiveLoginCount-1);
			}

			valueLabel.SetText(numGoodiesPerAdventure.ToString());

			//Claim button
			var gameButton = CRenderElement_Ext.ChildWithTag<CControlElement>(bonusItem , kTagItemClaimButton , true );	
			if(gameButton != null)
			{
				gameButton.AddTarget(this.HandleTouchEndEvent , CTouchEventType.CTouchEnd);
			}

			valueCount.SetIsVisible(false);

			var collectedLabel = bonusItem.ChildWithTag(kTagItemCollectedLabel);
			collectedLabel.SetIsVisible(false);
			
			var mysteryBox = bonusItem.ChildWithTag(kTagItemMysteryBox);
			mysteryBox.SetIsVisible(false);

			var magicParticle = bonusItem.ChildWithTag(kTagItemMagicParticle);
			magicParticle.SetIsVisible(false);

			var mysteryBoxLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemHeaderLabel , true );
			mysteryBoxLabel.renderElement.SetIsVisible(false);
			
			var availableLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemAvailableLabel , true );
			availableLabel.renderElement.SetIsVisible(false);
			
			var daysLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemDaysLabel , true );
			daysLabel.renderElement.SetIsVisible(false);

			var starGlow = bonusItem.ChildWithTag(kTagItemStarGlow);
			
			CAnimatorHelper starGlowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow , uiScene.renderScene,
			                                                                                    "ui/star_glow_anim" , string.Empty ,
			                                                                                    "assets/images/ui_graphics/level_up" ,
			                                                                                    true , 0x1 , null);
			starGlowAnimator.AlwaysPlay = true;
		}

		/// <summary>
		/// Builds the XP slot in the same way as the coin slot, but with the XP base, increment and
		/// icon; its amount must match GiftXp.
		/// </summary>
		public void SetupBonus1()
		{
			var uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			//Setup bonus item
			var bonusItem = renderElement.ChildWithTag(kTagXpButton);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(bonusItem , uiScene.renderScene, "main_ui/daily_bonus_item" , true);
			bonusItem.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			bonusItem.SetIsVisible(true);

			bonusItem.SetColor( SCDefaults.SC_CLEAR_COLOR );
			bonusItem.ClearGraphics();

			var icon = bonusItem.ChildWithTag(kTagItemIcon);
			icon.ClearGraphics();
			List<string> xpGraphics = new List<string>();
			xpGraphics.Add("assets/images/ui_graphics/gameplay_scene/xp_gift_icon.png");
			icon.SetGraphics(xpGraphics);

			//Value
			var valueCount = bonusItem.ChildWithTag(kTagItemValue);
			var valueLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemValueLabel , true );
			SCTextConfigManager.Instance().ApplyConfigToTextElement( valueLabel , "dly_lgn_val" );

			// Same formula as the coin slot: a base of 50, an increment of 10 and a capped count
			// of 1 give exactly the base, 50.
			int MAX_XP_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseXpCount();
			int xpAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncXpCount();

			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}
			
			int numXpPerAdventure = MAX_XP_PER_DAY;
			if(consecutiveLoginCount > 0)
			{
				numXpPerAdventure = MAX_XP_PER_DAY + xpAdvantureIncrement * (consecutiveLoginCount-1);
			}

			valueLabel.SetText(numXpPerAdventure.ToString());

			//Claim button
			var gameButton = CRenderElement_Ext.ChildWithTag<CControlElement>(bonusItem , kTagItemClaimButton , true );	
			if(gameButton != null)
			{
				gameButton.AddTarget(this.HandleTouchEndEvent , CTouchEventType.CTouchEnd);
			}

			valueCount.SetIsVisible(false);

			var collectedLabel = bonusItem.ChildWithTag(kTagItemCollectedLabel);
			collectedLabel.SetIsVisible(false);
			
			var mysteryBox = bonusItem.ChildWithTag(kTagItemMysteryBox);
			mysteryBox.SetIsVisible(false);

			var magicParticle = bonusItem.ChildWithTag(kTagItemMagicParticle);
			magicParticle.SetIsVisible(false);

			var mysteryBoxLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemHeaderLabel , true );
			mysteryBoxLabel.renderElement.SetIsVisible(false);
			
			var availableLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemAvailableLabel , true );
			availableLabel.renderElement.SetIsVisible(false);
			
			var daysLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(bonusItem , kTagItemDaysLabel , true );
			daysLabel.renderElement.SetIsVisible(false);

			var starGlow = bonusItem.ChildWithTag(kTagItemStarGlow);
			
			CAnimatorHelper starGlowAnimator = SCSchemaManager.Instance.LoadAnimationForElement(starGlow , uiScene.renderScene,
			                                                                                    "ui/star_glow_anim" , string.Empty ,
			                                                                                    "assets/images/ui_graphics/level_up" ,
			                                                                                    true , 0x1 , null);
			starGlowAnimator.AlwaysPlay = true;
		}

		/// <summary>
		/// Grants the mystery reward by type. For boosters, the credit is deferred to the unwrap
		/// animation's callback. In-game items and hats are credited only when their amount is
		/// above zero. For the default case or a zero amount, nothing is granted, GiftBought is not
		/// called, the dialog stays open and taps are still accepted.
		/// </summary>
		public void GiftRandom()
		{
			bool didGiveReward = false;
			
			var rewardType = SCUserDetailsManager.Instance.GetMysteryRewardType();
			switch (rewardType)
			{
			case kMysteryRewardBoosters:
				// The tap is recorded before the animation starts, while GiftBought runs only when
				// the animation ends.
				SCUserDetailsManager.Instance.SetIsDailyBonusRandomGiftTapped(true);
				
				// Hides every direct child of the dialog except the one with tag 101909, leaving
				// room for the unwrap cover.
				var notSparkles = renderElement.GetSubElements();
				
				for(int i = 0; i < notSparkles.Count; ++i)
				{
					if(notSparkles[i].GetTag() != 101909)
						notSparkles[i].SetIsVisible(false);			
				}
				
				CRenderElement mysteryBonus2 = renderElement.ChildWithTag(kTagUnwrapCover);			
				mysteryBonus2.SetIsVisible(true);
				
				// BoosterUnWrapAnimationDidEnd runs when this animation finishes and completes the
				// reward there.
				SCAnimationManager.Instance.LoadMysteryBoxUnwrapAnimation(mysteryBonus2 , BoosterUnWrapAnimationDidEnd);
				
				didGiveReward = true;
				break;
				
			case kMysteryRewardInGameItems:
				var aRewardItemInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
				// An amount of zero or less skips the whole block, including GiftBought.
				int itemAmount = aRewardItemInfo.GetAmount();
				if (itemAmount > 0)
				{
					SCUserDetailsManager.Instance.SetIsDailyBonusRandomGiftTapped(true);
					SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW("Cash" , itemAmount);
					SCEventManager.Instance.SendCashSourcesByLevel(3, itemAmount);
					
					SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					
					// The collect dialog uses the id of the first cash collectible entity. If the
					// list is empty or its first entry is null, the dialog is skipped but
					// GiftBought still runs.
					var cashcollectibles = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeCash);
					if(cashcollectibles.Count > 0)
					{
						SCGameEntity entity = cashcollectibles[0];
						if(entity != null)
							uiScene.ShowDailyLoginRewardCollectDialog(entity.GetEntityID(), itemAmount);
					}
					
					GiftBought();
					
					didGiveReward = true;
				}
				break;
			
			case kMysteryRewardHats:
				var aRewardChefHatInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
				int chefHatAmount = aRewardChefHatInfo.GetAmount();
				if (chefHatAmount > 0)
				{
					SCUserDetailsManager.Instance.SetIsDailyBonusRandomGiftTapped(true);
					SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW("ChefHats" , chefHatAmount);
					SCEventManager.Instance.SendChefHatSourceEvent(3, chefHatAmount, 1);
					
					// The hat's collectible entity id comes from the chef hat config entry for the
					// reward item's ID. If no entity has that id, the collect dialog is skipped
					// and GiftBought still runs.
					int collectibleEntityId = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(aRewardChefHatInfo.GetID()).GetCollectibleEntityId();
					SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)collectibleEntityId);
					if(entity != null)
					{
						SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						uiScene.ShowDailyLoginRewardCollectDialog(entity.GetEntityID(), chefHatAmount);
					}

					GiftBought();
					
					didGiveReward = true;
				}
				break;

			default:
				break;
			}
			
			// Each of the three achievement tiers gets a progress of 1 on any path that set the
			// flag, including the booster path before its animation ends.
			if(didGiveReward)
			{		
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_I , 1L);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_II, 1L);
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCWhatsInTheBox_III, 1L);
			}
		}

		/// <summary>
		/// Credits the coin bonus using the same calculation as SetupBonus3. It adds the coins,
		/// plays the sound, sends the events, animates from the touch point, then calls GiftBought
		/// and posts the amount to all three coin achievement tiers.
		/// </summary>
		public void GiftCoins()
		{

			int MAX_COINS_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseCoinsCount();
			int coinsAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncCoinsCount();
			
			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}
			
			int numCoinsPerAdventure = MAX_COINS_PER_DAY;
			if(consecutiveLoginCount > 0)
			{
				numCoinsPerAdventure = MAX_COINS_PER_DAY + coinsAdvantureIncrement * (consecutiveLoginCount-1);
			}

			var bonusItem = renderElement.ChildWithTag(kTagCoinsButton);
			var icon = bonusItem.ChildWithTag(kTagItemIcon);
			// The collect animation starts at a rectangle with the icon's size, placed at the
			// current touch point converted to UI coordinates.
			CSize size = icon.GetFrame().size;
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(CEventManager.Instance().GetTouchPoint());
			
			CRect touchedIconRect = CGeometry.CRectMake(point.x ,point.y , size.width , size.height);
			// iconRect has the same origin and size as touchedIconRect.
			CRect iconRect = CGeometry.CRectMake(touchedIconRect.origin.x , touchedIconRect.origin.y , size.width , size.height);

			
			SCAudioManager.SC_PLAY_SFX( "sfx_coins_gain" );
			SCUserDetailsManager.Instance.AddToCoinsCount(numCoinsPerAdventure, false);
			SCEventManager.Instance.SendCoinSourcesByLevelEvent(7, numCoinsPerAdventure);
			
			SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW("Coins" , numCoinsPerAdventure);

			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowCoinsCollectingAnimation(iconRect, numCoinsPerAdventure);
			GiftBought();

			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCoinCollector_I, numCoinsPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCoinCollector_II, numCoinsPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCCoinCollector_III, numCoinsPerAdventure);
		}

		/// <summary>
		/// Credits the goodies bonus using the same calculation as SetupBonus2. Unlike coins and
		/// XP, its collect animation takes only the count and no touch rectangle.
		/// </summary>
		public void GiftGoodies()
		{
			int MAX_GOODIES_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseGoodiesCount();
			int goodiesAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncGoodiesCount();
			
			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}
			
			int numGoodiesPerAdventure = MAX_GOODIES_PER_DAY;
			if(consecutiveLoginCount > 0)
			{
				numGoodiesPerAdventure = MAX_GOODIES_PER_DAY + goodiesAdvantureIncrement * (consecutiveLoginCount-1);
			}

			// The credit happens before the animation and the event, so the balance is already
			// updated when they run.
			SCUserDetailsManager.Instance.AddToPurchasedGoodies(numGoodiesPerAdventure, false);
			
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowGoodiesCollectionAnimation(numGoodiesPerAdventure);

			SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW("Goodies" , numGoodiesPerAdventure);
			GiftBought();

			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCOhGoody_I, numGoodiesPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCOhGoody_II, numGoodiesPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCOhGoody_III, numGoodiesPerAdventure);
		}

		/// <summary>
		/// Credits the XP bonus using the same calculation as SetupBonus1, with the same
		/// touch-point rectangle as GiftCoins, then calls GiftBought and posts the amount to all
		/// three XP achievement tiers.
		/// </summary>
		public void GiftXp()
		{
			int MAX_XP_PER_DAY = SCLoginBonusManager.Instance.GetLoginBonusBaseXpCount();
			int xpAdvantureIncrement = SCLoginBonusManager.Instance.GetLoginBonusIncXpCount();
			
			int consecutiveLoginCount = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int consecutiveLoginCountMax = SCGameVariablesConfigManager.Instance().GetDailyLoginMaxConsecutiveCount();
			if(consecutiveLoginCount > consecutiveLoginCountMax)
			{
				consecutiveLoginCount = consecutiveLoginCountMax;
			}
			
			int numXpPerAdventure = MAX_XP_PER_DAY;
			if(consecutiveLoginCount > 0)
			{
				numXpPerAdventure = MAX_XP_PER_DAY + xpAdvantureIncrement * (consecutiveLoginCount-1);
			}

			var bonusItem = renderElement.ChildWithTag(kTagXpButton);
			var icon = bonusItem.ChildWithTag(kTagItemIcon);
			CSize size = icon.GetFrame().size;
			CPoint point = SCUserInterfaceManager.Instance().GetUIPoint(CEventManager.Instance().GetTouchPoint());
			
			CRect touchedIconRect = CGeometry.CRectMake(point.x ,point.y , size.width , size.height);
			CRect iconRect = CGeometry.CRectMake(touchedIconRect.origin.x , touchedIconRect.origin.y , size.width , size.height);

			// XP is added before the collect animation starts.
			SCUserDetailsManager.Instance.AddXP(numXpPerAdventure);

			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			uiScene.ShowXpCollectingAnimation(iconRect, numXpPerAdventure, false, 0f);
			
			SCEventManager.Instance.SendDailyLoginBonusReceivedEvent_NEW("XP" , numXpPerAdventure);
			GiftBought();

			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetSweetXP_I, numXpPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetSweetXP_II, numXpPerAdventure);
			SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCSweetSweetXP_III, numXpPerAdventure);
		}

		/// <summary>
		/// Last step of every reward path. The collecting flag is set first, so taps that arrive
		/// before the dialog closes are ignored. It then marks the bonus credited, removes the
		/// daily bonus chef object and schedules the close.
		/// </summary>
		public void GiftBought()
		{
			mIsCollecting = true;

			SCUserDetailsManager.Instance.SetDailyBonusCredited(true);
			
			// remove the daily bonus chef from game objects
			List<SCGameObject> dailyBonusChefGoList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(kDailyBonusChefEntityId);
			// Only the first game object with that entity id is terminated; if there is none, this
			// step is skipped.
			if(dailyBonusChefGoList.Count > 0)
			{
				SCGameObject dailyChefGo = dailyBonusChefGoList[0];
				SCGameObjectManager.Instance.TerminateGameObject(dailyChefGo);
			}
                   
			// The close runs one second later, so the collect animations started just before this
			// call get that second before the dialog closes.
			renderElement.PerformSelectorAfterDelay(new CSelector(dialogScene.CloseDialog) , 1f);
		}
	}
}
