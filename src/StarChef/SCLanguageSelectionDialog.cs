/*
 * Shows a list of the configured languages and switches the game language when the player taps
 * one. SetupScene makes this class the list's delegate and registers HandleTouchEndEvent. The list
 * then asks ListElementItemOrder for the item count and ListElementItemSize for the item size, and
 * calls ListElementItemAtIndex to build each row. Each row is built from the
 * "main_ui/language_list" schema and highlighted if it is the current language. On a tap, a
 * different language loads its localization, stores the choice, refreshes the UI, reports the
 * change and closes the dialog.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;
using System.Globalization;
using SegTar;

namespace StarChef{
[RequireComponent(typeof(SCDialogScene))]
public class SCLanguageSelectionDialog : MonoBehaviour, CListElementDelegate
{
	internal CRenderElement renderElement;
	internal SCDialogScene dialogScene;
	
	void Awake()
	{
		renderElement = GetComponent<CRenderElement>();
		dialogScene = GetComponent<SCDialogScene>();
		dialogScene.m_SetupScene = SetupScene;		
	}
	
	
	public void SetupScene()
	{		
		dialogScene.SetupScene();
		
		CTextImageElement item_head_txt = renderElement.ChildWithTag<CTextImageElement>((int) SCLanguageSelectionDialogTags.LANGUAGE_TEXT, true);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(item_head_txt,"lang_sel_head");
						
		// The list's own graphics are cleared and its color set to clear, so only its rows are
		// drawn.
		CListElement listElement = renderElement.ChildWithTag<CListElement>((int) SCLanguageSelectionDialogTags.LANGUAGE_LIST, true);
		listElement.renderElement.ClearGraphics();
		listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
		listElement.SetDelegate(this);
		// Taps are handled on touch end through HandleTouchEndEvent, not through
		// HandleButtonAction.
		listElement.controlElement.AddTarget(HandleTouchEndEvent,CTouchEventType.CTouchEnd);
		listElement.ReloadData(false,500,false,0.3f);
	}
	
	//Language List
		
	public void SetIconAndName(CRenderElement inListItem, string inLanguage)
    {
		// Graphic 0 is the normal flag and graphic 1 the selected one; ListElementItemAtIndex
		// switches to index 1 for the current language.
		CRenderElement imageElement = inListItem.ChildWithTag((int) SCLanguageSelectionDialogTags.ICON);					
        imageElement.ClearGraphics();        
		List<string> imageNames = new List<string>();
		imageNames.Add(SCUtilities.GetNormalImagePathForLanguageKey(inLanguage));
		imageNames.Add(SCUtilities.GetSelectedImagePathForLanguageKey(inLanguage));
		imageElement.SetGraphics(imageNames);
        CTextImageElement txtElement = inListItem.ChildWithTag<CTextImageElement>((int)SCLanguageSelectionDialogTags.TEXT, true);
        txtElement.SetText(SCLanguageConfigManager.Instance().GetLanguageNameForKey(inLanguage));
    }

    public void HandleButtonAction(int inButtonTag)
    {
        switch ((SCLanguageSelectionDialogTags)inButtonTag)
        {
            case SCLanguageSelectionDialogTags.BACK_BUTTON:
                dialogScene.CloseDialog();
                break;
        }
        // Every tag is also passed to the dialog scene, including BACK_BUTTON after the dialog has
        // been closed.
        dialogScene.HandleButtonAction(inButtonTag);
    }
	
	//--------------------------------------------------------------------------
    public void HandleTouchEndEvent(CControlElement inObject)
    {
        CListElement listElement = inObject.gameObject.GetComponent<CListElement>();
        if (listElement != null)
        {
            CPoint currentListIndex = listElement.GetCurrentIndex();
            // An index of (-1,-1) means no row is under the touch, so the tap is ignored.
            if(!CGeometry.CPointEqualToPoint(currentListIndex,CGeometry.CPointMake(-1,-1)))
            {
				SCAudioManager.SC_PLAY_SFX("tap");
				
				string previousLanguage = SCUtilities.GetSelectedLanguage();
				// Only the x index is used, because ListElementItemOrder lays the languages out as
				// count by 1.
				string selectedLanguage = SCLanguageConfigManager.Instance().GetLanguageKeyAtIndex((int)currentListIndex.x);
				
                // Tapping the current language does nothing, and the dialog stays open.
                if (previousLanguage != selectedLanguage)
                {					
					// The new localization is loaded before the selection is stored and the UI is
					// refreshed, so the refreshed UI can use the new strings.
					SCGameConfigManager.Instance().LoadAndExtractLocalization(selectedLanguage);
					SCUtilities.SetSelectedLanguage(selectedLanguage);
					
					//Reloading UI
					
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().LanguageChanged();;

                    if (SCGameVariablesConfigManager.Instance().IsSetTarEventsEnabled())
                    {
                        string decryptedLanguage = CLocalizationManager.Instance().GetSelectedLanguage();
                        STEAutoSingletonManager<SegTarEventsManager>.Instance.SetGameLanguage(decryptedLanguage);
                    }

					string language = string.Empty;
					// Both Chinese keys get fixed names. Other keys use the English name from
					// CultureInfo, so "fr" becomes "French".
					switch(selectedLanguage)
					{
					  case "zh-Hant":
					  	language = "Chinese (Traditional)";
					  break;
					  
					  case "zh-Hans":
					  	language = "Chinese (Simplified)";
					  break;
					  
					  default:
					  	CultureInfo info = CultureInfo.GetCultureInfoByIetfLanguageTag(selectedLanguage);
					  	language = info.EnglishName.ToString();
					  	break;
					}
					if(!string.IsNullOrEmpty(language))
					{
						// The event sends the player's current level together with the English
						// language name.
						SCEventManager.Instance.SendLocalizationInfo((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber(),language);
					}
																									
					dialogScene.CloseDialog();					
                }
            }
        }
    }
	
	//System
	
	public CPoint ListElementItemOrder(CListElement inListElement)
    {
        CPoint itemOrder = CGeometry.CPointZero;
        int languageCount = SCLanguageConfigManager.Instance().GetCountOfLanguage();
        // Sets one entry per configured language along x and a single entry along y.
        itemOrder = CGeometry.CPointMake(languageCount, 1);
        return itemOrder;
    }

    public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
    {
        CRenderElement listItem = null;
        SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		// Each call creates a new GameObject and fills it from the row schema.
		listItem = (new GameObject()).AddComponent<CRenderElement>();
        SCSchemaManager.Instance.LoadSceneSchemaForElement(listItem,userInterfaceScene.renderScene,"main_ui/language_list");
        // The dialog's touch handlers are attached to the row's children, so the row passes
        // touches to the dialog scene.
        listItem.UpdateChildList(dialogScene.m_TouchBeginHandler,dialogScene.m_TouchEndHandler);        
        listItem.SetIsVisible(true);
        listItem.SetColor(SCDefaults.SC_CLEAR_COLOR);
        listItem.ClearGraphics();
		
		string currentlanguage = SCUtilities.GetSelectedLanguage();
		
		//10337 - Next Arrow
		//9337 - Currentl Lang Color		
		
		string selectedlanguage = SCLanguageConfigManager.Instance().GetLanguageKeyAtIndex(inX);
		CTextImageElement item_txt = listItem.ChildWithTag<CTextImageElement>((int)SCLanguageSelectionDialogTags.TEXT,true);
        SCTextConfigManager.Instance().ApplyConfigToTextElement(item_txt,"lang_sel_lang_text");
			
		SetIconAndName(listItem,selectedlanguage);
		
		CRenderElement selectedColor = listItem.ChildWithTag((int)SCLanguageSelectionDialogTags.LANGUAGE_SELECTED_COLOR);
		CRenderElement icon = listItem.ChildWithTag((int)SCLanguageSelectionDialogTags.ICON);
		CRenderElement nextButton = listItem.ChildWithTag((int)SCLanguageSelectionDialogTags.NEXT);
		
		// The highlight starts hidden and is shown only for the current language, with the icon
		// and arrow switched to graphic 1.
		selectedColor.SetIsVisible(false);
		
		if(currentlanguage == selectedlanguage)
		{
			selectedColor.SetIsVisible(true);
			icon.SetCurrentGraphicsIndex(1);
			nextButton.SetCurrentGraphicsIndex(1);
		}
		
        return listItem;
    }

    public CSize ListElementItemSize(CListElement inListElement)
    {
        CSize itemSize = CGeometry.CSizeZero;
        // Takes the size from the same schema used to build the rows, so the list's spacing
        // matches the rows it displays.
        itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/language_list");
        return itemSize;
    }
	
	public void DialogHideComplete(){}
}
}
