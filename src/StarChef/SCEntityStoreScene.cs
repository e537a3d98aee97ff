using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// What the table set, staff and backyard store dialogs share: the entities of the chosen tab
	/// unlocked to the player's level, the selected one's name, description and price shown in
	/// the texts the subclass names, buying it (it is placed on the map) and closing.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public abstract class SCEntityStoreScene : MonoBehaviour
	{
		internal CRenderElement renderElement = null;
		internal SCDialogScene dialogScene = null;

		protected List<SCGameEntity> mItems = new List<SCGameEntity>();
		protected int mSelectedItemIndex;

		/// <summary>The entities the current tab offers.</summary>
		protected abstract List<SCGameEntity> GetItems();

		protected abstract int GetNameTextTag();
		protected abstract int GetDescriptionTextTag();
		protected abstract int GetCoinTextTag();
		protected abstract int GetBottomPanelTag();

		protected void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.m_CloseDialog = CloseDialog;
			dialogScene.CanCloseDialogForOutsideTap = true;
			dialogScene.m_BGTapHandle = CloseDialog;
		}

		protected static List<SCGameEntity> GetUnlockedEntities(SCGameEntityTypes inType, int inSubType)
		{
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			return SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(inType, inSubType, level);
		}

		public void SetupScene()
		{
			mItems = GetItems();
			mSelectedItemIndex = 0;
			UpdateScene();
		}

		private void SetTextOfTag(int inTag, string inText)
		{
			CTextImageElement text = (inTag > 0) ? renderElement.ChildWithTag<CTextImageElement>(inTag, true) : null;
			if (text != null)
			{
				text.SetText(inText);
			}
		}

		protected void UpdateScene()
		{
			SCGameEntity item = GetSelectedItem();
			SetTextOfTag(GetNameTextTag(), (item != null) ? CLocalizationManager.Instance().GetLocalizedStringForKey(item.GetEntityName()) : string.Empty);
			SetTextOfTag(GetDescriptionTextTag(), (item != null) ? CLocalizationManager.Instance().GetLocalizedStringForKey(item.GetDescription()) : string.Empty);
			SetTextOfTag(GetCoinTextTag(), (item != null) ? item.GetPriceCoins().ToString() : string.Empty);
			if (item != null)
			{
				SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity(item.GetEntityID());
			}
		}

		protected SCGameEntity GetSelectedItem()
		{
			return (mSelectedItemIndex >= 0 && mSelectedItemIndex < mItems.Count) ? mItems[mSelectedItemIndex] : null;
		}

		/// <summary>The selected entity goes onto the map to be placed, and the dialog closes.</summary>
		protected void BuySelectedItem()
		{
			SCGameEntity item = GetSelectedItem();
			if (item != null)
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				SCUserInterfaceManager.Instance().AddNewGameObject(item.GetEntityType(), item.GetEntityID(), true);
				CloseDialog();
			}
		}

		public void CloseDialog()
		{
			CTimeManager.Instance().RemoveAllSelectorsForObject(this);
			dialogScene.CloseDialog();
		}

		/// <summary>The bottom panel slides up by its height.</summary>
		public void ShowBottomPanelWithAnimation()
		{
			CRenderElement bottomElement = renderElement.ChildWithTag(GetBottomPanelTag());
			if (bottomElement != null)
			{
				CRect frame = bottomElement.GetFrame();
				bottomElement.RemoveAllAnimations();
				CMoveAnimation moveAnimation = new CMoveAnimation();
				moveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(frame.origin.x, frame.origin.y + frame.size.height));
				bottomElement.AddAnimation(moveAnimation);
			}
		}
	}
}
