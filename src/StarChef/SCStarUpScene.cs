/*
 * Drives the dialog shown when the player's star rating rises: it hides every piece of the dialog,
 * then reveals the header, background and star badge in a timed chain, and finally fills in the
 * new rating and any items it unlocks. Awake wires the component to its SCDialogScene, so showing
 * the dialog starts the sequence and any close request runs HideDialog. Control passes by delays
 * and animation callbacks: ShowStarUpHeading, ShowStarUpBg and ShowStarUpNumberAnimation follow
 * each other 0.2 seconds apart, the badge pop animation ends in StarAnimEnded, and a separate
 * sparkle loop keeps calling UpdateSparklePosition. Every element is found by child tag under the
 * one render element.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStarUpScene : MonoBehaviour
	{
		/// <summary>
		/// Index of the badge glow child that shows the sparkle, counted from
		/// SC_STAR_BADGE_GLOW_START_ID; it is set to 0 only in Awake, so a later showing of the
		/// dialog continues the cycle where the last one stopped.
		/// </summary>
		private uint mSparkleIndex;
		/// <summary>
		/// Reward checked in InitializeStarUpScene and HideDialog; a null value skips both chef
		/// hats branches.
		/// </summary>
		private SCRewardItemInfo mChefHatsRewardItemInfo;

		internal Neuron.CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		// Use this for initialization
		void Awake()
		{
			renderElement = GetComponent<Neuron.CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// Subscribing here means every showing of the dialog reruns SetUpStarUpScene, which
			// resets visibility before the reveal chain starts.
			dialogScene.m_DialogShowWillStart += DialogShowWillStart;
			// The close hook and the background tap set below both go to CloseDialog, so every
			// close path runs HideDialog's follow-up work.
			dialogScene.m_CloseDialog = CloseDialog;
			dialogScene.CanCloseDialogForOutsideTap = true;
			mSparkleIndex = 0;
			mChefHatsRewardItemInfo = null;
			dialogScene.m_BGTapHandle = CloseDialog;
		}

		public void DialogShowWillStart(object inObject)
		{
			// Setup only hides elements and schedules the reveal, so both sounds start at once and
			// do not wait for the delayed steps.
			SetUpStarUpScene();
			SCAudioManager.SC_PLAY_SFX("crowd_01_cheers_applause_03");
			SCAudioManager.SC_PLAY_SFX("smooth_flourish_05_48k");
		}

		/// <summary>
		/// Prepares the dialog's content: applies text configs to the six text elements, clears the
		/// icon, glow, ribbon and badge graphics, and makes sure a full-size passive button exists
		/// that calls HideDialog on touch end. The button is looked up by tag first, so calling
		/// this again does not add a second one.
		/// </summary>
		public void InitializeStarUpScene()
		{
			renderElement.ClearGraphics();
			// Taken only when no reward is held and the player's level is at least the configured
			// chef hats level.
			if (mChefHatsRewardItemInfo == null && SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() >= SCGameVariablesConfigManager.Instance().GetChefHatsLevel())
			{
				SCStarRating _starRating = SCStarRatingConfigManager.Instance().GetStarRatingDetails(SCUserDetailsManager.Instance.GetStarRating());
				if (_starRating != null)
				{
				}
			}

			Neuron.CTextImageElement _starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_BADGE_TEXT_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_num");

			_starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_DESC_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_desc");

			_starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_FAB_UNLOCKED_DESC_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_fab");

			_starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_UNLOCKED_DESC_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_unlocked");

			_starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_UNLOCKED_NAME_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_unlocked_name");

			_starUpTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_HEADER_ID, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(_starUpTextElement, "star_up_hdr");
			
			renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_GLOW_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_RIBBON_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_GLOW_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_BADGE_ICON_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_TAG).ClearGraphics();
			renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_GLOW_TAG).ClearGraphics();
			
			Neuron.CControlElement _menuButton = renderElement.ChildWithTag<Neuron.CControlElement>(SCDefines.STAR_UP_PASSIVE_BUTTON_TAG, true);            
			if (_menuButton == null)
			{
				// The new button covers the dialog's whole frame in a clear colour at z order 1,
				// so a tap anywhere on it can close the dialog; it starts inactive, and
				// ShowButtons switches it.
				_menuButton = new GameObject().AddComponent<Neuron.CControlElement>();
				_menuButton.renderElement.SetFrame(renderElement.GetFrame(), false);
				_menuButton.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				_menuButton.renderElement.SetTag(SCDefines.STAR_UP_PASSIVE_BUTTON_TAG);
				_menuButton.renderElement.SetZOrder(1.0f);
				_menuButton.SetIsActive(false);
				_menuButton.AddTarget(HideDialog, Neuron.CTouchEventType.CTouchEnd);
				renderElement.AddChild(_menuButton.renderElement, false);
				_menuButton.renderElement.Release();
			}
		}

		/// <summary>
		/// Resets the dialog to an empty state before the reveal: hides each sparkle glow, each
		/// content element and the passive button, starts the ribbon blast animation, then hands
		/// off to ShowStarUpHeading, which begins the timed chain.
		/// </summary>
		public void SetUpStarUpScene()
		{
			// Glow children carry consecutive tags, SC_STAR_BADGE_GLOW_START_ID plus 0 up to one
			// less than SC_TOTAL_STAR_BADGE_GLOW_COUNT; UpdateSparklePosition relies on the same
			// layout.
			for (int _badgeIndex = 0; _badgeIndex < SCDefines.SC_TOTAL_STAR_BADGE_GLOW_COUNT; ++_badgeIndex)
			{
				renderElement.ChildWithTag(SCDefines.SC_STAR_BADGE_GLOW_START_ID + _badgeIndex).SetIsVisible(false);
			}

			renderElement.ChildWithTag(SCDefines.STAR_UP_BG_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_FAB_UNLOCKED_DESC_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_DESC_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_BADGE_TEXT_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_BADGE_ICON_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_UNLOCKED_DESC_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_UNLOCKED_NAME_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_BADGE_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_HEADER_ID).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_GLOW_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_GLOW_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_GLOW_TAG).SetIsVisible(false);
			renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_TAG).SetIsVisible(false);
			ShowButtons(false);

			Neuron.CRenderElement _starElement = renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_RIBBON_TAG, false);
			// With a null callback nothing follows the ribbon animation; the reveal continues
			// through ShowStarUpHeading instead.
			Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_starElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "terrain/ribbon_blast_anim", string.Empty, string.Empty, false, 0, null);
			_animator.AlwaysPlay = true;
			
			ShowStarUpHeading();
		}

		/// <summary>
		/// Moves the sparkle to the next glow child and plays it with this method as the end
		/// callback, so each finished sparkle starts the next and the loop runs while the callbacks
		/// fire. With index 3 and a count of 4, glow 3 is hidden and the index wraps to 0.
		/// </summary>
		public void UpdateSparklePosition(object inObject)
		{
			renderElement.ChildWithTag(SCDefines.SC_STAR_BADGE_GLOW_START_ID + mSparkleIndex).SetIsVisible(false);
			mSparkleIndex = (mSparkleIndex + 1) % SCDefines.SC_TOTAL_STAR_BADGE_GLOW_COUNT;
			Neuron.CRenderElement _sparkleElement = renderElement.ChildWithTag(SCDefines.SC_STAR_BADGE_GLOW_START_ID + mSparkleIndex);
			Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_sparkleElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparklePosition);
			_animator.AlwaysPlay = true;
		}

		/// <summary>
		/// Called when the badge pop animation ends: stops the element's Animator when one is
		/// passed, then shows the current star rating and fills in what that rating unlocks.
		/// </summary>
		public void StarAnimEnded(object inObject)
		{
			if (inObject != null)
			{
				Neuron.CRenderElement _element = (Neuron.CRenderElement)inObject;
				Animator _animator = _element.gameObject.GetComponent<Animator>();
				_animator.Stop();
			}

			Neuron.CTextImageElement _starBadgeText = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_BADGE_TEXT_ID, true);
			uint _star = 0;
			_star = SCUserDetailsManager.Instance.GetStarRating();
			_starBadgeText.SetText(_star.ToString());
			_starBadgeText.renderElement.SetIsVisible(true);

			string _decorationItemName = string.Empty;
			string _unlockedItemName = string.Empty;
			// An unlocked item ID above zero fills the main unlock slot and starts its glow; its
			// name is kept in _decorationItemName for the caption.
			if (SCStarRatingConfigManager.Instance().GetStarRatingDetails(_star).GetUnlockedItemID() > 0)
			{
				SCGameEntity _entity = SCGameEntityManager.Instance.GetGameEntity(SCStarRatingConfigManager.Instance().GetStarRatingDetails(_star).GetUnlockedItemID());
				_decorationItemName = _entity.GetEntityName();
				Neuron.CRenderElement _unlockItemIcon = renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_TAG);
				_unlockItemIcon.SetIsVisible(true);
				_unlockItemIcon.ClearGraphics();
				_unlockItemIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillItemForElement(_unlockItemIcon, _entity.GetEntityType(), (int)_entity.GetEntityID(), true, true);
				Neuron.CRenderElement _starElement = renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_GLOW_TAG, false);
				Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_starElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				_animator.AlwaysPlay = true;
			}

			// The deco item goes to the FAB slot when the main slot is also used, otherwise to the
			// COIN slot, where the other two glows are hidden so only the coin glow shows. For
			// example, unlocked item 0 and deco item 12 use the COIN slot.
			if (SCStarRatingConfigManager.Instance().GetStarRatingDetails(_star).GetUnlockedDecoItemID() > 0)
			{
				SCGameEntity _entity = SCGameEntityManager.Instance.GetGameEntity(SCStarRatingConfigManager.Instance().GetStarRatingDetails(_star).GetUnlockedDecoItemID());
				_unlockedItemName = _entity.GetEntityName();
				if (SCStarRatingConfigManager.Instance().GetStarRatingDetails(_star).GetUnlockedItemID() > 0)
				{
					Neuron.CRenderElement _unlockItemIcon = renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_TAG);
					_unlockItemIcon.SetIsVisible(true);
					_unlockItemIcon.ClearGraphics();
					_unlockItemIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillItemForElement(_unlockItemIcon, _entity.GetEntityType(), (int)_entity.GetEntityID(), true, true);
					Neuron.CRenderElement _starElement = renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_GLOW_TAG, false);
					Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_starElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
					_animator.AlwaysPlay = true;
				}
				else
				{
					Neuron.CRenderElement _unlockItemIcon = renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_TAG);
					_unlockItemIcon.SetIsVisible(true);
					_unlockItemIcon.ClearGraphics();
					_unlockItemIcon.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillItemForElement(_unlockItemIcon, _entity.GetEntityType(), (int)_entity.GetEntityID(), true, true);
					Neuron.CRenderElement _starElement = renderElement.ChildWithTag(SCDefines.SC_STAR_COIN_UP_ITEM_GLOW_TAG, false);
					Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_starElement, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
					_animator.AlwaysPlay = true;
                    renderElement.ChildWithTag(SCDefines.STAR_UP_UNLOCK_ITEM_GLOW_TAG).SetIsVisible(false);
                    renderElement.ChildWithTag(SCDefines.SC_STAR_FAB_UP_ITEM_GLOW_TAG).SetIsVisible(false);
				}
			}

			// The caption appears only when at least one name was found; with both names the
			// UNLOCKS_AND string is used as a format with the first name then the second,
			// otherwise the single localized name is shown.
			if (_decorationItemName.Length > 0 || _unlockedItemName.Length > 0)
			{
				renderElement.ChildWithTag(SCDefines.SC_STAR_UP_UNLOCKED_DESC_ID).SetIsVisible(true);
				Neuron.CTextImageElement _menuTextElement = renderElement.ChildWithTag<Neuron.CTextImageElement>(SCDefines.SC_STAR_UP_UNLOCKED_NAME_ID, true);
				string _decoration = CLocalizationManager.Instance().GetLocalizedStringForKey(_decorationItemName);
				string _unlocked = CLocalizationManager.Instance().GetLocalizedStringForKey(_unlockedItemName);
				string _unlock = CLocalizationManager.Instance().GetLocalizedStringForKey("UNLOCKS_AND");
				if (_decorationItemName.Length > 0 && _unlockedItemName.Length > 0)
				{
					_menuTextElement.SetText(Neuron.CUtilities.CStringWithFormat(_unlock, _decoration, _unlocked));
				}
				else if (_decorationItemName.Length > 0)
				{
					_menuTextElement.SetText(_decoration);
				}
				else if (_unlockedItemName.Length > 0)
				{
					_menuTextElement.SetText(_unlocked);
				}
				_menuTextElement.renderElement.SetIsVisible(true);
			}
			
			// Badge icons in rating order; the rating must be 1 to 5 for the index below, for
			// example rating 3 selects head_chef_icon at index 2.
			List<string> _starList = new List<string>();
			_starList.Add("assets/images/ui_graphics/common/station_chef_icon.png");
			_starList.Add("assets/images/ui_graphics/common/sous_chef_icon.png");
			_starList.Add("assets/images/ui_graphics/common/head_chef_icon.png");
			_starList.Add("assets/images/ui_graphics/common/executive_chef_icon.png");
			_starList.Add("assets/images/ui_graphics/common/star_chef_icon.png");

			Neuron.CRenderElement _StarIconElement = renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_BADGE_ICON_TAG);
			_StarIconElement.SetIsVisible(true);
			_StarIconElement.ClearGraphics();
			_StarIconElement.SetColor(SCDefaults.SC_WHITE_COLOR);
			List<string> _graphicList = new List<string>();
			_graphicList.Add(_starList[(int)_star - 1]);
			_StarIconElement.SetGraphics(_graphicList);
			_StarIconElement.UseLocalizedTexture(true);
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_FAB_UNLOCKED_DESC_ID).SetIsVisible(true);
            renderElement.ChildWithTag(SCDefines.SC_STAR_UP_DESC_ID).SetIsVisible(true);
		}

		/// <summary>
		/// Runs on every close path: notifies the tutorial handler, offers the chef hats reward
		/// dialog when a reward is held, then closes the dialog and asks the game and interface
		/// scenes to update for the new rating and check for the share dialog.
		/// </summary>
		public void HideDialog(object inObject)
		{
			SCTutorialManager.Instance().GetTutorialHandler().StarUpCloseTappedCallback();

			// Each lookup is null-checked, so a missing config or entity skips the reward dialog
			// but the close still happens.
			if (mChefHatsRewardItemInfo != null)
			{
				SCChefHatsInfo _chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mChefHatsRewardItemInfo.GetID());
				if (_chefHatsInfo != null)
				{
					SCGameEntity _collectibleProp = SCGameEntityManager.Instance.GetGameEntity((uint)_chefHatsInfo.GetCollectibleEntityId());
					if (_collectibleProp != null)
					{
						SCUserInterfaceScene _userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						_userInterfaceScene.ShowVideoAdRewardCollectDialog(_collectibleProp.GetEntityID(), mChefHatsRewardItemInfo.GetAmount());
					}
				}
			}

			dialogScene.CloseDialog();
			SCUserInterfaceManager.Instance().GetGameScene().UpdateGameScreenForStarUp();
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowFBStarUpShareDialog();
		}

		public void ShowStars()
		{
		}

		/// <summary>
		/// Step one of the reveal: shows the header and schedules ShowStarUpBg after 0.2 seconds.
		/// </summary>
		public void ShowStarUpHeading()
		{
			renderElement.ChildWithTag(SCDefines.SC_STAR_UP_HEADER_ID).SetIsVisible(true);
			renderElement.PerformSelectorAfterDelay(ShowStarUpBg, 0.2f);
		}

		/// <summary>
		/// Step two: shows the background and schedules the badge step 0.2 seconds later, about 0.4
		/// seconds after setup.
		/// </summary>
		public void ShowStarUpBg()
		{
			renderElement.ChildWithTag(SCDefines.STAR_UP_BG_ID).SetIsVisible(true);
			renderElement.PerformSelectorAfterDelay(ShowStarUpNumberAnimation, 0.2f);
		}

		/// <summary>
		/// Step three: starts the sparkle loop, whose first call hides the glow at the stored index
		/// and shows the next one, then pops the badge with StarAnimEnded as its end callback.
		/// </summary>
		public void ShowStarUpNumberAnimation()
		{
            UpdateSparklePosition(null);
			Neuron.CRenderElement _element = renderElement.ChildWithTag(SCDefines.STAR_UP_STAR_BADGE_TAG, false);
			_element.SetIsVisible(true);
			Neuron.CAnimatorHelper _animator = SCSchemaManager.Instance.LoadAnimationForElement(_element, renderElement.GetParentElement().gameObject.GetComponent<Neuron.CRenderScene>(), "ui/star_pop_anim", string.Empty, "assets/images/ui_graphics/gameplay_scene", false, 1, StarAnimEnded);
			_animator.AlwaysPlay = true;
		}

		/// <summary>
		/// Shows or hides the passive close button and sets whether it takes touches; does nothing
		/// if InitializeStarUpScene has not created it.
		/// </summary>
		public void ShowButtons(bool inState)
		{
			Neuron.CControlElement _menuButton = renderElement.ChildWithTag<Neuron.CControlElement>(SCDefines.STAR_UP_PASSIVE_BUTTON_TAG, true);
			if (_menuButton != null)
			{
				_menuButton.renderElement.SetIsVisible(inState);
				_menuButton.SetIsActive(inState);
			}
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			}
		}

		/// <summary>
		/// Target of both the close hook and the background tap set in Awake; forwards to
		/// HideDialog with no sender.
		/// </summary>
		public void CloseDialog()
		{
			HideDialog(null);
		}
	}
}
