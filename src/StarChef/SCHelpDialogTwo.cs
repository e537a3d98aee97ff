/*
 * Fills the text of a help dialog with seven numbered entries and closes it from its button. Awake
 * caches the sibling components and installs SetupScene as the dialog scene's m_SetupScene
 * override. SetupScene first calls the scene's own SetupScene, then fills seven index labels and
 * seven localized descriptions by tag. It follows the same pattern as SCHelpDialog, but with its
 * own tags and with all seven description keys.
 */
using System;
using Neuron;
using UnityEngine;

namespace StarChef{
	// purpose : Help Popup Handler
	[RequireComponent(typeof(SCDialogScene))] 
	public class SCHelpDialogTwo : MonoBehaviour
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
			// Both references are cached here, before the override below can hand control to
			// SetupScene, which uses them.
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
			CTextImageElement elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11188, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			// (1).ToString() produces the text 1; tags 11188 to 11194 take the numbers 1 to 7 in
			// order, each with the help_index_no config applied first.
			elementCountLabel.SetText((1).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11189, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((2).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11190, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((3).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11191, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((4).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11192, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((5).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11193, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((6).ToString());
			
			elementCountLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11194, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementCountLabel, "help_index_no");
			elementCountLabel.SetText((7).ToString());			
			
			// setup description labels
			CTextImageElement elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11186, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			// Descriptions take HELP_DESCRIPTION_1 to 7 in order. The first two tags, 11186 and
			// 11187, come just before the index tags, and the other five, 11195 to 11199, come
			// just after them.
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_1"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11187, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_2"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11195, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_3"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11196, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_4"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11197, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_5"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11198, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_6"));
			
			elementDescriptionLabel = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11199, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionLabel, "help_description");
			elementDescriptionLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_7"));
			
			//Setup Press Help Button text
			CTextImageElement elementPressHelpButtonForMore = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 13253, true);
			// As in SCHelpDialog, this label and the need-help header get only a text config, here
			// under tags 13253 and 13272 instead of 13252 and 13271.
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementPressHelpButtonForMore, "rec_scene_cook");
			
			//Setup Need Help Text
			CTextImageElement elementDescriptionNeedHelp = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 13272, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(elementDescriptionNeedHelp, "need_help_hdr");
		}
		
		// pragma mark -
		// pragma mark Button Action
		
		// called on all action buttons
		public void  HandleButtonAction( int inButtonTag )
		{
			// Only tag 10186 is handled, a different tag from the one SCHelpDialog closes on; any
			// other tag does nothing.
			switch (inButtonTag)
			{
			case 10186:
				/*
				 * Close Dialog and show Help Button
				 */
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, true);
				// The help button is shown before the sibling scene closes the dialog.
				dialogScene.CloseDialog();
				break;
			}
		}
	}
}
