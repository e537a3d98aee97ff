/*
 * Shows the intro dialog for a cuisine and fills it with a recipe's chef, dish, text and up to
 * three ingredients. Awake caches the sibling components, hooks the scene's show-complete and
 * hide-complete events, resets the recipe id and share flag, and installs SetupScene as the setup
 * delegate. SetupScene resets everything to an empty, hidden state and sets the character
 * animator; LoadCuisineIntroDetailsFor then fills the dialog from the cuisine intro config for a
 * recipe id. The stored recipe id is read again by CloseDialog, and the share flag by
 * DialogHideComplete.
 */
using UnityEngine;

using System.Collections.Generic;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCuisineIntroDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		// private
		private uint mRecipeId;
		/// <summary>
		/// Set by SetShowFBLevelUpShareDialog; when true, hiding the dialog asks the user interface
		/// scene to check for and show the level-up share dialog.
		/// </summary>
		private bool mShowFBLevelUpShareDialog;

		public void SetShowFBLevelUpShareDialog(bool inVal)
		{
			mShowFBLevelUpShareDialog = inVal;
		}

		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_DialogHideComplete += DialogHideComplete;

			// Starts with no parent scene, and SetupScene passes dialogScene.mParentScene to the
			// star glow animation load.
			dialogScene.mParentScene = null;
			// Stays zero until LoadCuisineIntroDetailsFor runs; CloseDialog looks up the config by
			// this id.
			mRecipeId = 0;
			mShowFBLevelUpShareDialog = false;
			dialogScene.m_SetupScene	= new SetupSceneOverride( SetupScene);
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement description1Element = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_DESC_1, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(description1Element,"cuisine_intro_ui_desc1_txt");

			CTextImageElement description2Element = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_DESC_2, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(description2Element,"cuisine_intro_ui_desc2_txt");

			CRenderElement starGlowElement = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_FLASHES);
			CAnimatorHelper starGlowAnimationHelper = SCSchemaManager.Instance.LoadAnimationForElement(starGlowElement, this.dialogScene.mParentScene  ,@"ui/star_glow_anim",string.Empty, "assets/images/ui_graphics/level_up" , true, 1 );
			starGlowAnimationHelper.AlwaysPlay = true;
			// The glow is loaded and set to always play but stays hidden until DialogShowComplete
			// makes it visible.
			starGlowElement.SetIsVisible( false);

			CRenderElement chef = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_CHEF, false);
			chef.ClearGraphics();

			CRenderElement dish = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_DISH, false);
			dish.ClearGraphics();

			CTextImageElement bgTitleElm = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_HEADER, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(bgTitleElm, "asian_delight_hdr");

			CRenderElement ingredient1 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_1, false);
			// Each ingredient slot is cleared, hidden and given the clear color, so slots that
			// LoadCuisineIntroDetailsFor doesn't fill stay invisible.
			ingredient1.ClearGraphics();
			ingredient1.SetIsVisible(false);
			ingredient1.SetColor(SCDefaults.SC_CLEAR_COLOR);

			CRenderElement ingredient2 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_2, false);
			ingredient2.ClearGraphics();
			ingredient2.SetIsVisible(false);
			ingredient2.SetColor(SCDefaults.SC_CLEAR_COLOR);

			CRenderElement ingredient3 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_3, false);
			ingredient3.ClearGraphics();
			ingredient3.SetIsVisible(false);
			ingredient3.SetColor(SCDefaults.SC_CLEAR_COLOR);

			/* Animate the Character and Flag in */
			SCCharacterDialogAnimator characterDialogAnimator = new SCCharacterDialogAnimator();
			characterDialogAnimator.SetCharacterTag( SCTags.CUISINE_INTRO_DIALOG_CHEF );
			characterDialogAnimator.SetDialogBGTag(SCTags.CUISINE_INTRO_DIALOG_FEATURE_IMAGE);
			// The flashes child is handed to the animator as an extra tag alongside the chef and
			// feature image tags.
			List<int> list = new List<int>();
			list.Add(SCTags.CUISINE_INTRO_FLASHES);
			characterDialogAnimator.SetOtherTags( list );

			dialogScene.SetShowAnimator(characterDialogAnimator);
		}

		public void LoadCuisineIntroDetailsFor( int inRecipeId )
		{
			mRecipeId = (uint)inRecipeId;
			SCCuisineIntroConfig cuisineIntroConfig = SCCuisineIntroConfigManager.Instance.GetCuisineIntroForRecipeId( (uint)inRecipeId);

			// With no config for the recipe nothing is filled, and the dialog keeps the cleared
			// state from SetupScene; the id is still stored for CloseDialog.
			if( cuisineIntroConfig != null )
			{
				CTextImageElement description1Element = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_DESC_1, true);
				description1Element.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(cuisineIntroConfig.GetCuisineIntroDialogDesc1()));

				CTextImageElement description2Element = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_DESC_2, true);
				description2Element.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(cuisineIntroConfig.GetCuisineIntroDialogDesc2()));

				CRenderElement chefE = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_CHEF, false);
				string graphicPath = @"assets/images/ui_graphics/tutorials";
				graphicPath += @"/";
				graphicPath += cuisineIntroConfig.GetCuisineIntroDialogChef();
				// A chef name of chef_a, for example, gives
				// assets/images/ui_graphics/tutorials/chef_a followed by SCImageDefines.PNG_EXT.
				graphicPath += SCImageDefines.PNG_EXT;
				chefE.SetGraphics(new List<string>()
				                                  {
				                                  	graphicPath
				});

				CRenderElement dishE = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_DISH, false);
				graphicPath = @"assets/images/ui_graphics/gameplay_scene";
				graphicPath += @"/";
				graphicPath += cuisineIntroConfig.GetCuisineIntroDialogFoodImage();
				graphicPath += SCImageDefines.PNG_EXT;
				// The dish graphics list carries a second null entry after the image path, unlike
				// the chef's single-entry list.
				dishE.SetGraphics(new List<string>()
				                                   {
				                                   	graphicPath,
													null
				});

				CTextImageElement bgTitleElm = renderElement.ChildWithTag<CTextImageElement>(SCTags.CUISINE_INTRO_DIALOG_HEADER, false);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(bgTitleElm, cuisineIntroConfig.GetCuisineIntroDialogHeader() );

				List<int> ingredientList = cuisineIntroConfig.GetCuisineIntroDialogRecipes();

				CRenderElement ingredient1 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_1, false);
				// Slots are filled in order from the list: with two ids, the first two slots are
				// filled and shown and the third stays hidden; ids past the third are ignored.
				if( ingredientList.Count >= 1 )
				{
					// Each id is cast to uint to find its entity type and is passed on unchanged
					// as the item id.
					SCGameObjectManager.Instance.FillItemForElement(ingredient1, SCGameEntity.GetGameEntityType((uint)ingredientList[0]), ingredientList[0], true, true);
					ingredient1.SetIsVisible(true);
				}

				CRenderElement ingredient2 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_2, false);
				if( ingredientList.Count >= 2 )
				{
					SCGameObjectManager.Instance.FillItemForElement(ingredient2, SCGameEntity.GetGameEntityType((uint)ingredientList[1]), ingredientList[1], true, true);
					ingredient2.SetIsVisible(true);
				}

				CRenderElement ingredient3 = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_DIALOG_INGRE_3, false);
				if( ingredientList.Count >= 3 )
				{
					SCGameObjectManager.Instance.FillItemForElement(ingredient3, SCGameEntity.GetGameEntityType((uint)ingredientList[2]), ingredientList[2], true, true);
					ingredient3.SetIsVisible(true);
				}
			}
		}

		public void DialogHideComplete(CAnimation cAnimation)
		{
			if( mShowFBLevelUpShareDialog )
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowFBLeveUpShareDialog();
			}
		}

		public void DialogShowComplete(object inObject)
		{
			CRenderElement starGlowElement = renderElement.ChildWithTag(SCTags.CUISINE_INTRO_FLASHES);
			starGlowElement.SetIsVisible( true);
		}

		public void CloseDialog()
		{
			SCCuisineIntroConfig cuisineIntroConfig = SCCuisineIntroConfigManager.Instance.GetCuisineIntroForRecipeId( mRecipeId);
			// Closure is recorded and the chef store tutorial shown only when a config exists for
			// the stored recipe id; the dialog closes either way.
			if( cuisineIntroConfig != null )
			{
				SCUserDetailsManager.Instance.CuisineIntroDialogClosedFor((uint)cuisineIntroConfig.GetCuisineIntroId() );
				SCTutorialManager.Instance().GetTutorialHandler().ShowChefStoreTutorial();
			}

			dialogScene.CloseDialog();
		}

		public void HandleButtonAction( int inButtonTag )
		{
			switch (inButtonTag)
			{
			// The close tag calls CloseDialog here, and since nothing returns early, every tag,
			// this one included, is then also passed to the scene's HandleButtonAction.
			case SCTags.CUISINE_INTRO_DIALOG_CLOSE_BUTTON:
			{
				CloseDialog();
				break;
			}
			}

			dialogScene.HandleButtonAction(inButtonTag);
		}

		public void UpdateScene()
		{

		}
	}
}
