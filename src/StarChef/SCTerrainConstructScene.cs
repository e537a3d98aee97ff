/*
 * Shows the dialog that starts construction of one terrain plot, picked by its object ID.
 * SetupScene stores the ID, gets the unlock cost from the plot's terrain group, and fills the
 * header, cost and button labels. The "now" button plays a tap sound and calls BuyButtonTapped. If
 * the user's coins cover the cost, BuyButtonTapped logs purchase events, begins unlocking, spends
 * the coins and removes the dialog. Otherwise it opens the out-of-currency dialog, handing it
 * BuyButtonTapped as the selector. SetupScene has to run first: until it does, mObjectID stays 0
 * from Awake and the buy path does nothing.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCTerrainConstructScene : MonoBehaviour 
	{
		const int TERRAIN_CONSTRUCT_SCR_NOW_BTN_TITLE_TXT_TAG = 6283;
		const int TERRAIN_CONSTRUCT_SCR_HEADER_TXT_TAG = 6284;
		const int TERRAIN_CONSTRUCT_SCR_CONST_COST_TXT_TAG = 6285;
		const int TOPPING_CATEGORY_SCR_NOW_BUTTON_TAG = 5281;

		uint mObjectID;			//In view the current object ID for the selected Terrain Construct item

	    internal CRenderElement renderElement;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement> ();
			
			// Zero means "no plot selected". BuyButtonTapped checks for it and returns without
			// acting.
			mObjectID = 0;
		}


		public void SetupScene(CRenderScene inScene, uint inObjectID)
		{
			mObjectID = inObjectID;

			// The label still shows a number when the ID matches no game object.
			string costStr = "0";

			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId (mObjectID);

			if (gameObject != null) {
				int eTerrainGroup = gameObject.GetTerrainGroupID ();
				// The cost is read by terrain group, not by object, so plots in the same group
				// show the same cost.
				costStr = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot(eTerrainGroup).ToString();
			}

			CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCT_SCR_HEADER_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tc_const");

			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCT_SCR_CONST_COST_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tc_coin");
			// SetText comes after the config is applied, so the cost string is the last text
			// written to this element.
			textElem.SetText(costStr);

			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_CONSTRUCT_SCR_NOW_BTN_TITLE_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "tc_buy");
		}


		/* EVENT HANDLING */
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			    case TOPPING_CATEGORY_SCR_NOW_BUTTON_TAG:
			        // "now" button, initiates the construction process
			        SCAudioManager.SC_PLAY_SFX("tap");
			        // BuyButtonTapped ignores its argument, so null is enough here.
			        BuyButtonTapped(null);
			        break;
			}
		}

		public void BuyButtonTapped(object inObj)
		{
			if (mObjectID > 0) 
			{
				int eTerrainGroup;
				SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectID);
				// If the lookup fails, the cost stays 0 and the group below stays 0. The coin
				// check then passes, events are sent as "TerrainPlot_0" at zero cost, and no
				// unlock begins.
				uint unlockCost = 0;
				if (gameObject != null)
				{
					eTerrainGroup = gameObject.GetTerrainGroupID();
					unlockCost = (uint)SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot(eTerrainGroup);
				}
				eTerrainGroup = 0;
				if (gameObject != null)
				{
					eTerrainGroup = gameObject.GetTerrainGroupID();
				}

				//	if enough coins available, proceed with payment and activate the terrain to start construction.
				if (SCUserDetailsManager.Instance.GetCoinsCount () >= unlockCost) 
				{
					string planIDStr = string.Empty;
					// The analytics ID is "TerrainPlot_" followed by the group number. Both
					// purchase events below use it.
					planIDStr = CUtilities.CStringWithFormat("TerrainPlot_%d", eTerrainGroup);
					SCEventManager.Instance.SendVirtualItemPurchaseEvent(planIDStr, SCEventNames.VIRTUAL_CURRENCY_COINS, (int)unlockCost, 1);
					SCEventManager.Instance.SendSimplePurchaseEvent(10, planIDStr, -1);

					if (gameObject != null) 
					{
						// Send global notification that terrain plot was unlocked
						SCTerrainUnlockManager.Instance.BeginTerrainUnlocking (gameObject.GetObjectID());
					}

					// Coins are deducted only after the events are sent and the unlock has begun.
					// The dialog is removed last.
					SCUserDetailsManager.Instance.SpendCoins((int)unlockCost);
					SCEventManager.Instance.SendCoinSinksByLevelEvent(5, (int)unlockCost);
					// This looping hammer sound is started here. The constructing scene stops it
					// by the same name when its timer runs out or the user pays to finish
					// instantly.
					SCAudioManager.SC_PLAY_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
					//	remove this construct dialog
					renderElement.RemoveFromParent();
				}
				else //	if user doesn't have enough coins to buy, show out of currency dialog for coins
				{
					string planIDStr = string.Empty;
					planIDStr = CUtilities.CStringWithFormat("TerrainPlot_%d", eTerrainGroup);
					SCEventManager.Instance.SetBypassGlobalVariables(planIDStr, 7);
					// This method itself is passed as the dialog's selector, together with the
					// cost that was still unmet.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, unlockCost, new CSelectorWithParam(this.BuyButtonTapped), null);
				}
			}
		}
	}
}
