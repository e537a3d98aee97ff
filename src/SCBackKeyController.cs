/*
 * Watches for the Escape key each frame and handles it in order: close the topmost closable
 * dialog, else close a visible order view, else ask to exit. The exit prompt is shown only when no
 * alert is already listed. One component is made lazily under the interface utility parent.
 */
using UnityEngine;
using StarChef;
using Neuron;
using System;

public class SCBackKeyController : MonoBehaviour
{
	private static SCBackKeyController s_globalRef = null;
	/// <summary>
	/// Creates a GameObject under the interface utility parent and attaches this component on first
	/// call; later calls return the same component.
	/// </summary>
	public static SCBackKeyController SharedInstance()
	{
		if(s_globalRef == null)
		{
			GameObject objParent = InterfaceUtility.GetInterfaceUtilityParent();
			GameObject targetGO = new GameObject("SCBackKeyController");	
			targetGO.transform.parent = objParent.transform;
			s_globalRef = targetGO.AddComponent<SCBackKeyController>();
		}
		
		return s_globalRef;
	}

	void Update()
	{
		// Escape, the Android back key, triggers this.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(SCDialogManager.mDialogList.Count>0){
				// The last entry in mDialogList is treated as the topmost dialog.
				SCDialogScene lastDialog = SCDialogManager.mDialogList[(SCDialogManager.mDialogList.Count)-1];
				// Tutorial or SCAndroidGiftDialog dialogs, or ones whose CanCloseDialog is false,
				// stay open and the exit prompt is offered instead.
				if( lastDialog != null && !lastDialog.ToString().Contains( "Tutorial" ) && !lastDialog.ToString().Contains( "SCAndroidGiftDialog" ) && lastDialog.CanCloseDialog()) 
				{
					lastDialog.CloseTheDialog();
				}
				else
				{
					// An empty mAlertInfo is required, so pressing back twice does not stack two
					// exit prompts.
					if(SCUtilities.mAlertInfo.Count == 0)
					SCUtilities.ShowAlertDialogForStringOKCancel("EXIT_GAME", CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME_DESCRIPTION"),1000, "OK", "CANCEL");
				}
			} else {
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				SCOrderViewScene orderView = null;
				if( uiScene != null )
				{
					// Left null when there is no UI scene, which leads to the exit prompt.
					orderView = uiScene.renderElement.ChildWithTag<SCOrderViewScene>((int)UserInterfaceSceneTags.eOrderView,false);
				}				
				if (orderView != null && orderView.renderElement.IsVisible())
				{
					orderView.CloseOrderView();
				} else {
					if(SCUtilities.mAlertInfo.Count == 0)
						SCUtilities.ShowAlertDialogForStringOKCancel("EXIT_GAME", CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME_DESCRIPTION"),1000, "OK", "CANCEL");
				}
			}
		}
	}
}
