/*
 * Shows a note offering coins for the wine counter's upgrade levels and, on collect, credits those
 * coins and resets the levels. SetupScene computes the amount into mCreditCoinsCount from the slot
 * and stage levels of the first wine counter object. HandleButtonAction pays out that stored
 * amount, so setup must run before the collect control is handled.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]

	public class SCWineCounterUpgradeCreditDialog : MonoBehaviour {
		
		internal CRenderElement	renderElement;
		internal SCDialogScene	dialogScene;
		
		/// <summary>
		/// Coin amount computed in SetupScene and paid out in HandleButtonAction; it stays 0 when
		/// no wine counter object exists.
		/// </summary>
		private int mCreditCoinsCount;
		
//***********************************************************************************//
// SCWineCounterUpgradeCreditDialog. Methods starts
//***********************************************************************************//
		
		private void Awake() 
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = SetupScene;
			
			mCreditCoinsCount = 0;
		}
	
		public void SetupScene()
		{	
			dialogScene.SetupScene();
			
			//Get Coin Credit Count
			//(Base Reward) + ((Current_Slot_Level) * 4 * (Base_Reward)) + ((Stage_Level)* (Base_Reward))
			int[] scatchingRewards = new int[]{ 3, 6, 12, 20};
			
			List<SCGameObject> wineCounterObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(11003);
			if (wineCounterObjects.Count > 0)
			{
				SCSpecialObject wineCounterObj = (SCSpecialObject)wineCounterObjects[0];
				SCUtilityItem wineCounterEntityRef = (SCUtilityItem)wineCounterObj.GetGameEntityRef();
				
				int totalModificationsCount = 0;
				int slotLevel = wineCounterObj.GetCurrentSlotLevel();
				int i = 0;
				// Each completed slot adds four times its table entry. The stage loop then reuses
				// i, which now equals the slot level, so each stage adds the next slot's entry.
				// For slot 2 and stage 3: 3*4 + 6*4 = 36, plus 3*12 = 36, for a total of 72.
				for (; i < slotLevel; i++)
				{
					totalModificationsCount += ((scatchingRewards[i]) * 4);
				}
				
				int stageLevel = wineCounterObj.GetCurrentStageLevel();
				for (int j = 0; j < stageLevel; j++)
				{
					totalModificationsCount += (scatchingRewards[i]);
				}
				
				//Fetching Coin count of atleast the associated item
				SCGameEntity gameEnity = null;
				if (wineCounterEntityRef.GetAssociatedItems().Count > 0)
				{
					gameEnity = SCGameEntityManager.Instance.GetGameEntity((uint)wineCounterEntityRef.GetAssociatedItems()[0].mItemID);//Using First associated item for now
				}
				// Falls back to the default coin item when there is no associated item or its
				// lookup fails.
				if (gameEnity == null)
				{
					gameEnity = SCGameEntityManager.Instance.GetGameEntity(4014);//Default Coin Item
				}
				
				if (gameEnity != null)
				{
					// The total is scaled by that item's maximum sale price, so 72 at price 5
					// gives 360; with no entity found it is 50 per slot level.
					mCreditCoinsCount = gameEnity.GetMaximumSalePrice() * totalModificationsCount;
				}
				else
				{
					mCreditCoinsCount = slotLevel * 50;
				}
			}
			
			//Note Header
			CTextImageElement textElement = 
				renderElement.ChildWithTag<CTextImageElement>((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialog_NoteHdrText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "please_note_button");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COLLECT"));
			
			//Coin Desc
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialog_NoteCoinText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "please_note_coin");
			textElement.SetText(CUtilities.CStringWithFormat("%d", mCreditCoinsCount));
			
			//Note Desc
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialog_NoteDesc1Text, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "please_note_desc1");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_CTR_CREDIT_NOTE1"));
			
			//Note Desc
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialog_NoteDesc2Text, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "please_note_desc2");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_CTR_CREDIT_NOTE2"));
			
			//ok button
			CControlElement btn = renderElement.ChildWithTag<CControlElement>((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialogControl_Ok, true);
			// The visible Ok button is hidden, so collecting goes through the invisible Ok
			// control.
			btn.renderElement.SetIsVisible(false);
		}
		

		public void HandleButtonAction(int inButtonTag) {
			switch(inButtonTag) 
			{
				// Ok Button
				case (int)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialogControl_OkInvis:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					
					SCUserInterfaceScene sceneRef = SCUserInterfaceManager.Instance().GetUserInterfaceScene();					
					
					CRenderElement btnRenderElement = renderElement.ChildWithTag((uint)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialog_OkInvisBtn);
					// Coins are added and animated from the invisible button's frame. Slot and
					// stage levels are then zeroed, so a later SetupScene computes 0 coins from
					// them.
					SCUserDetailsManager.Instance.AddToCoinsCount(mCreditCoinsCount, false);
					sceneRef.ShowCoinsCollectingAnimation(btnRenderElement.GetFrame(), mCreditCoinsCount);
					
					List<SCGameObject> wineCounterObjs = 
						SCGameObjectManager.Instance.GetGameObjectsOfEntityId(11003);
					if (wineCounterObjs.Count > 0)
					{
						SCSpecialObject wineCounterObj = (SCSpecialObject) wineCounterObjs[0];
						wineCounterObj.SetCurrentSlotLevel(0);
						wineCounterObj.SetCurrentStageLevel(0);
					}
					//Send Event
					SCEventManager.Instance.SendCoinSourcesByLevelEvent(SCGameDefinitions.eSCGameCoinSourceType_InApp, mCreditCoinsCount);
					
					dialogScene.CloseDialog();
				} break;
				
				// Cancel Button
				case (int)SCWineCounterUpgradeCreditDialogTags.eWineCounterUpgradeCreditDialogControl_Ok:
				{
					// This tag only closes the dialog, without crediting any coins.
					SCAudioManager.SC_PLAY_SFX("tap");
					dialogScene.CloseDialog();
				} break;
				
				default: break;
			}
		}
	}
}
