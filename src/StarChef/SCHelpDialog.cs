/*
 * Fills the text of a help dialog with five numbered entries and closes it from its button. Awake
 * caches the sibling components and installs SetupScene as the dialog scene's m_SetupScene
 * override. SetupScene first calls the scene's own SetupScene, then fills the index and
 * description labels by tag. HandleButtonAction shows the help button again and closes the dialog.
 */
using System;
using Neuron;
using UnityEngine;

namespace StarChef{
	// purpose : Help Popup Handler
	[RequireComponent(typeof(SCDialogScene))] 
	public class SCHelpDialog : MonoBehaviour
	{
		// neurons
		internal CRenderElement  renderElement;
		/// <summary>
		/// Sibling dialog scene, required by RequireComponent; it supplies the base setup and the
		/// close.
		/// </summary>
		internal SCDialogScene   dialogScene;
		
		// called on component addition
		void  Awake()
		{
			// init internals
			renderElement = GetComponent<CRenderElement>();
			dialogScene   = GetComponent<SCDialogScene>();
			
			// setup overrides
			dialogScene.m_SetupScene = new SetupSceneOverride( SetupScene );
		}
		
		// pragma mark -
		// pragma mark Callbacks
		
		// called to setup our scene with our data model element
		public void  SetupScene()
		{
			// setup super
			dialogScene.SetupScene();
			
			// setup count labels
			CTextImageElement elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11178, true);
			// Each index label gets the help_index_no config and then its number as literal text;
			// tags 11178 to 11182 take the numbers 1 to 5 in order.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText("1");
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11179, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText("2");
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11180, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText("3");
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11181, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText("4");
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11182, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText("5");
			
			// setup description labels
			CTextImageElement elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11176, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			// Descriptions use the keys HELP_DESCRIPTION_1, 2, 5, 6 and 7, under tags 11176, 11177
			// and 11183 to 11185; keys 3 and 4 are used only by SCHelpDialogTwo.
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_1"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11177, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_2"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11183, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_5"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11184, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_6"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11185, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_7"));
			
			//Setup Press Help Button text
			CTextImageElement elementPressHelpButtonForMore = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 13252, true);
			// This label and the need-help header below get only a text config; no text is set on
			// them in this method.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementPressHelpButtonForMore, "rec_scene_cook");
			
			//Setup Need Help Text
			CTextImageElement elementDescriptionNeedHelp = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 13271, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionNeedHelp, "need_help_hdr");	
		}
		
		// pragma mark -
		// pragma mark Button Action
		
		// called on all action buttons
		public void  HandleButtonAction( int inButtonTag )
		{
			// Only tag 10176 is handled; any other tag matches no case and does nothing.
			switch (inButtonTag)
			{
				case 10176:
					/*
					 * Close Dialog and show Help Button
					 */
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, true);
					// ShowHelpButton runs first, then the sibling scene closes the dialog.
					dialogScene.CloseDialog();
					break;
			}
		}
	}
}
