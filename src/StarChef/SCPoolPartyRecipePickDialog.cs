/*
 * A dialog component that runs a pool-party menu in two phases, chosen by the state stored in
 * SCUserDetailsManager's pool-party info. In the recipe-pick state the player picks one recipe per
 * course (appetizer, main course, dessert, beverage) from a two-column list that this class feeds
 * as its CListElementDelegate. In the recipe-fill state, tapping a course spends cooked dishes, or
 * an instant-cash purchase, to fill it. A deduction animation then plays, and its end callback
 * refreshes that course's tab. Awake wires the dialog-scene hooks, SetupScene builds every panel
 * in a fixed order, and HandleTouchEndEvent routes taps by element tag. mSelectedTab, the four
 * cell indexes, mFillRecipeType and mShowingFillAnim carry state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Neuron;

namespace StarChef
{ 
	/// <summary>
	/// Awake fetches SCDialogScene with GetComponent, and Unity adds that component whenever this
	/// one is added, so the lookup finds it.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPoolPartyRecipePickDialog : MonoBehaviour, CListElementDelegate
	{
		/// <summary>
		/// Opacity for course tabs that are not in focus. SetupHorizontalTabs starts all four tabs
		/// at this value, SelectTab puts the previous tab back to it, and DisableAllTabs and the
		/// selected tab use 1.0 instead.
		/// </summary>
		private const float SC_PP_TAB_ALPHA = 0.7f;

		/// <summary>
		/// Holds a tab tag value such as PP_APPETIZER_DISP, not a 0 to 3 index. It starts at 0,
		/// which matches none of the four tab cases in the switches that read it, so nothing is
		/// selected until DialogShowComplete calls SelectTab.
		/// </summary>
		private int 	mSelectedTab;
		/// <summary>
		/// Course sub-type last passed to FillRecipeForType. DoInstantFill reads it to retry the
		/// same course after the instant-cash dialog, and RecipeFadeAnimationEnded reads it to
		/// refresh that course's tab before resetting it to 0.
		/// </summary>
		private int 	mFillRecipeType;
		/// <summary>
		/// Grid cell (x is the column, y is the row) of the highlighted appetizer in the recipe
		/// list, or (-1, -1) until one is known. The next three fields do the same for the other
		/// courses. RecipeListElementItemAtIndex records a cell when it builds a selected item, and
		/// HandleListTouchEndEvent reads it to clear the old highlight.
		/// </summary>
		private CPoint	mAppetiserIndex;
		private CPoint	mMainCourseIndex;
		private CPoint	mDessertIndex;
		private CPoint	mBeverageIndex;
		/// <summary>
		/// Time accumulated by UpdateScene. Once it passes 1 it is reset to 0, with any excess
		/// dropped, so the bonus timer text refreshes about once per second.
		/// </summary>
		private float	mDelta;
		/// <summary>
		/// True from a successful fill in FillRecipeForType until RecipeFadeAnimationEnded. While
		/// it is set, course-tab taps, add-supply taps and the close button are ignored, so only
		/// one fill animation runs at a time.
		/// </summary>
		private bool 	mShowingFillAnim;
		/// <summary>
		/// Recipes of the course shown in the list. RecipeListElementItemOrder replaces it, and
		/// RecipeListElementItemAtIndex indexes into it by cell position.
		/// </summary>
		private List<SCUserPoolPartyRecipeInfo> mRecipeInfos;
		private List<SCUserPoolPartyRecipeInfo> mSpecialRecipeInfos;

		/// <summary>
		/// Both references are set in Awake from components on the same GameObject, and every child
		/// lookup in this class goes through renderElement.
		/// </summary>
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		public SCPoolPartyRecipePickDialog()
		{
   		}

   		/// <summary>
   		/// Runs before SetupScene can be invoked, because that method is only reachable through the
   		/// m_SetupScene hook assigned here.
   		/// </summary>
   		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene   = GetComponent<SCDialogScene>();
			
			// The two show callbacks are added with +=, while m_SetupScene is assigned with =, so
			// SetupScene replaces any handler already stored in that hook.
			dialogScene.m_DialogShowWillStart 	+= DialogShowWillStart;
			dialogScene.m_DialogShowComplete	+= DialogShowComplete;
			dialogScene.m_SetupScene 			= SetupScene;

			mSelectedTab 	= 0;
			mFillRecipeType 	= 0;
			mDelta				= 0.0f;
			mShowingFillAnim 	= false;
			// (-1, -1) is the "no cell yet" value for each course until a selected recipe is seen
			// in the list.
			mAppetiserIndex 	= CGeometry.CPointMake(-1, -1);
			mMainCourseIndex 	= CGeometry.CPointMake(-1, -1);
			mDessertIndex 		= CGeometry.CPointMake(-1, -1);
			mBeverageIndex 		= CGeometry.CPointMake(-1, -1);
			mRecipeInfos 		= new List<SCUserPoolPartyRecipeInfo>();
			mSpecialRecipeInfos = new List<SCUserPoolPartyRecipeInfo>();
		}

		/// <summary>
		/// Builds the bottom panel from the party_bottom_scene schema, sets the fixed button and
		/// label texts, leaves the bonus-time text empty and starts the start-play control
		/// inactive. SetupHorizontalTabs and SetupUI look up children of this panel, so SetupScene
		/// calls this method first.
		/// </summary>
		public void SetupBottomPanel()
		{
			CRenderElement bottomEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			// Loads the schema's child elements into the PP_BOTTOM_PANEL element, which all later
			// lookups of tabs, buttons and labels under bottomEle rely on.
			SCSchemaManager.Instance.LoadSceneSchemaForElement(bottomEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_bottom_scene", true);		
			// Registers the newly loaded children with the dialog scene's touch begin and end
			// handlers, so their controls can deliver taps.
			bottomEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			// Clears the panel's own graphics and color so only its children draw.
			bottomEle.ClearGraphics();
			bottomEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			CTextImageElement textEle = null;
			textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_BTN);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "pp_rcp_btn");
			textEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CONFIRM"));
			
			textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_TXT);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "pp_rcp_btn");
			textEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STRT_PLY"));
			
			textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_BNS_TIME_TXT);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "pp_rcp_tme_bns_txt");
			textEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PP_BNS_TXT"));
			
			textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_BNS_TIME);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "pp_rcp_tme_bns");
			// Left blank here. In the recipe-fill state UpdateScene writes the remaining bonus
			// time into this label about once per second.
			textEle.SetText(string.Empty);
		
			textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_LOOKOUT_TXT);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textEle, "pp_rcp_lookout");
			textEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PP_RCP_LOOKOUT"));

			CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_START_PLAY_CTRL, false);
			CTextImageElement confirmTxt = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_TXT, false);
			// The start-play control stays inactive until CheckAndEnableStartPlay finds all four
			// courses filled.
			confirmCtr.SetIsActive(false);
		}

		/// <summary>
		/// Loads the party_selection_holders schema into each of the four course tabs under the
		/// bottom panel and gives each the same empty look: the filled-plate background hidden, a
		/// blank plate, a generic course icon, "x0" and the dimmed alpha. The four blocks differ
		/// only in the tab tag and the course icon path. UpdateTab later draws the chosen recipe
		/// over this default.
		/// </summary>
		public void SetupHorizontalTabs()
		{
			CRenderElement bottomEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CRenderElement tabEle = null;
			CRenderElement plateEle = null;
			CRenderElement foodEle = null;
			CTextImageElement qtyEle = null;
			
			// APPETIZERS PLATE HOLDER
			tabEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tabEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_selection_holders", true);		
			tabEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tabEle.ClearGraphics();
			tabEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			// SELECT_RCP_BG is the plate UpdateTab draws into once a course is fully filled, and
			// the element ShowRecipePlaceAnimForRecipeType pops. It stays hidden until then.
			tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG).SetIsVisible(false);
			plateEle = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON);
			foodEle  = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_ICON);
			qtyEle = tabEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_DISP_QTY);
			plateEle.SetGraphics(new List<string>{"assets/images/recipe/plate_0001.png", null});
			foodEle.SetGraphics(new List<string>{"assets/images/ui_graphics/order_now/appetizers_icon_n.png", null});
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_sel_itm_qty");
			// Placeholder until UpdateTab writes "x" followed by the selected recipe's needed
			// count.
			qtyEle.SetText("x0");
			// Every tab starts dimmed. SelectTab raises the focused one to 1.0 in the pick state,
			// and DisableAllTabs raises all four in the fill state.
			tabEle.SetAlpha(SC_PP_TAB_ALPHA);

			// MAIN CORSE PLATE HOLDER
			tabEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tabEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_selection_holders", true);		
			tabEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tabEle.ClearGraphics();
			tabEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG).SetIsVisible(false);
			plateEle = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON);
			foodEle  = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_ICON);
			qtyEle = tabEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_DISP_QTY);
			plateEle.SetGraphics(new List<string>{"assets/images/recipe/plate_0001.png", null});
			foodEle.SetGraphics(new List<string>{"assets/images/ui_graphics/order_now/main_course_icon_n.png", null});
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_sel_itm_qty");
			qtyEle.SetText("x0");
			tabEle.SetAlpha(SC_PP_TAB_ALPHA);

			// DESSERT PLATE HOLDER
			tabEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tabEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_selection_holders", true);		
			tabEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tabEle.ClearGraphics();
			tabEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG).SetIsVisible(false);
			plateEle = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON);
			foodEle  = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_ICON);
			qtyEle = tabEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_DISP_QTY);
			plateEle.SetGraphics(new List<string>{"assets/images/recipe/plate_0001.png", null});
			foodEle.SetGraphics(new List<string>{"assets/images/ui_graphics/order_now/desserts_icon_n.png", null});
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_sel_itm_qty");
			qtyEle.SetText("x0");
			tabEle.SetAlpha(SC_PP_TAB_ALPHA);

			// BEVERAGE PLATE HOLDER
			tabEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tabEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_selection_holders", true);		
			tabEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			tabEle.ClearGraphics();
			tabEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
		
			tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG).SetIsVisible(false);
			plateEle = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON);
			foodEle  = tabEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_ICON);
			qtyEle = tabEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_DISP_QTY);
			plateEle.SetGraphics(new List<string>{"assets/images/recipe/plate_0001.png", null});
			foodEle.SetGraphics(new List<string>{"assets/images/ui_graphics/order_now/beverages_icon_n.png", null});
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_sel_itm_qty");
			qtyEle.SetText("x0");
			tabEle.SetAlpha(SC_PP_TAB_ALPHA);
		}
		
		/// <summary>
		/// Builds the four add-supply panels from the add_recipe_supply schema and hides them. They
		/// are direct children of the dialog element, not of the bottom panel. Only the have and
		/// need labels get text configs here; ShowAddSupplies reveals the panels and
		/// SetAddSupplyRecipeInfo fills in the recipe image and counts.
		/// </summary>
		public void SetupAddSupplies()
		{	
			// Appetizer plate
			CRenderElement plateEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(plateEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/add_recipe_supply", true);		
			plateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			plateEle.ClearGraphics();
			plateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			// Hidden until BottomPanelMoveEnd or FillRecipeForType calls ShowAddSupplies during
			// the fill state.
			plateEle.SetIsVisible(false);
	
			CRenderElement foodEle = plateEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);	
			renderElement.ClearGraphics();
			CTextImageElement qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_hve");
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_ned");

			// Main plate
			plateEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_MAIN);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(plateEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/add_recipe_supply", true);		
			plateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			plateEle.ClearGraphics();
			plateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			plateEle.SetIsVisible(false);
	
			foodEle = plateEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);	
			renderElement.ClearGraphics();
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_hve");
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_ned");

			// Dessert plate
			plateEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_DSERT);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(plateEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/add_recipe_supply", true);		
			plateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			plateEle.ClearGraphics();
			plateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			plateEle.SetIsVisible(false);
	
			foodEle = plateEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);	
			renderElement.ClearGraphics();
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_hve");
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_ned");

			// Beverage plate
			plateEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_BEV);
			SCSchemaManager.Instance.LoadSceneSchemaForElement(plateEle, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/add_recipe_supply", true);		
			plateEle.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			plateEle.ClearGraphics();
			plateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
			plateEle.SetIsVisible(false);
	
			foodEle = plateEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);	
			renderElement.ClearGraphics();
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_hve");
			qtyEle = plateEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, "pp_rcp_as_ned");
		}

		/// <summary>
		/// Shows up to three special recipes in the BONUS_RECIPE_1 to BONUS_RECIPE_3 slots of the
		/// bottom panel. The loop visits every integer tag in that range and maps each to a list
		/// index by subtracting BONUS_RECIPE_1. Slots with no matching recipe are hidden, and tags
		/// with no child element are skipped.
		/// </summary>
		public void SetupSpecialRecipesPanel()
		{
			CRenderElement uiElement = null;
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			List<SCUserPoolPartyRecipeInfo> specialRecipeInfos = poolPartyInfo.GetSpecialRecipeInfos();
		
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			for (int i = (int)PoolPartyRecipePickDialogTags.BONUS_RECIPE_1; i <= (int)PoolPartyRecipePickDialogTags.BONUS_RECIPE_3; ++i)
			{
				uiElement = bottomEle.ChildWithTag(i);
				if (uiElement != null)
				{
					int index = i - (int)PoolPartyRecipePickDialogTags.BONUS_RECIPE_1;
					// Worked example: with two special recipes, the first two slots get indexes 0
					// and 1 and are filled and shown, and the third gets index 2, which is not
					// below the count, so it is hidden.
					if (index < specialRecipeInfos.Count)
					{
						SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)specialRecipeInfos[index].GetId());
						uiElement.ClearGraphics();
						uiElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
						// Draws the recipe's item image into the slot, using the entity's type and
						// ID from the entity manager.
						SCGameObjectManager.Instance.FillItemForElement(uiElement, gameEntity.GetEntityType(), (int)gameEntity.GetEntityID(), true, true);
						uiElement.SetIsVisible(true);
					}
					else
					{
						uiElement.SetIsVisible(false);
					}
				}
			}
		}

		/// <summary>
		/// Draws the selected recipe of each course into its tab, according to the party state. In
		/// the pick state it also activates the confirm control once enough recipes are selected,
		/// and hides the lookout text. In the fill state it only redraws the tabs. Any other state
		/// changes nothing. UpdateTab skips courses that have no selected recipe.
		/// </summary>
		public void SetupUI() 
		{
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_CTRL);
		
			SCUserPoolPartyRecipeInfo selectedInfo = null;
			CRenderElement uiElement = null;
			CTextImageElement txtEle = null;
			
			// Update UI with current state
			switch (poolPartyInfo.GetState())
			{
				// Each GetSelectedRecipeInfoWithType result may be null, in which case UpdateTab
				// leaves that tab at its default look from SetupHorizontalTabs.
				case (int)SCPoolPartyStates.ePartyStateRecipePick:
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);
					UpdateTab(uiElement, selectedInfo);
					
					// Counts selected recipes across the whole recipe list, not per course, so any
					// four selections reach the threshold below.
					List<SCUserPoolPartyRecipeInfo> recipeInfos = poolPartyInfo.GetRecipeInfos();
					int partyFoodCount = 0;
					for(int i = 0; i < recipeInfos.Count; ++i) 
					{
						if (recipeInfos[i].IsSelected() > 0)
						{
							partyFoodCount++;
						}
					}

					// Active only with at least 4 selections. For example, 3 selected recipes
					// leave confirm inactive and 4 activate it. The same test in UpdatePickControl
					// runs after each list tap.
					confirmCtr.SetIsActive((partyFoodCount >= 4));

					txtEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_LOOKOUT_TXT);
					// The lookout text is hidden while picking, and ShowRecipeFillUI makes it
					// visible again when the fill phase starts.
					txtEle.renderElement.SetIsVisible(false);
					break;
				case (int)SCPoolPartyStates.ePartyStateRecipeFill:
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);
					UpdateTab(uiElement, selectedInfo);
					
					uiElement = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
					selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);
					UpdateTab(uiElement, selectedInfo);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Moves the dialog into its fill-phase layout when the party is in the recipe-fill state;
		/// in the pick state, or any other, it does nothing. SetupScene calls it to restore the
		/// fill layout when the dialog reopens, and HandleTouchEndEvent calls it right after the
		/// confirm tap switches the state.
		/// </summary>
		public void UpdateUIForCurrentState() 
		{
			// Update UI with current state
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			switch (poolPartyInfo.GetState())
			{
				case (int)SCPoolPartyStates.ePartyStateRecipePick:
					break;
				case (int)SCPoolPartyStates.ePartyStateRecipeFill:
					HideRecipePickUI();
					ShowRecipeFillUI();
					DisableAllTabs();
					// Checked here as well as after each fill, so a dialog reopened with all four
					// courses already filled gets an active start-play control at once.
					CheckAndEnableStartPlay();
					if (!SCUtilities.IsDeviceIPad()) 
					{
						// Runs only when SCUtilities.IsDeviceIPad() is false.
						HideElementNotNeededInIphoneForRecipeFill();
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Re-counts selected recipes after a list tap and activates the confirm control at 4 or
		/// more. It only ever activates the control; nothing here deactivates it when the count is
		/// lower.
		/// </summary>
		public void UpdatePickControl()
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
		
			// Check if all the pool party recipes are selected in order to enable confirm btn
			List<SCUserPoolPartyRecipeInfo> recipeInfos = poolPartyInfo.GetRecipeInfos();
			int partyFoodCount = 0;
			for(int i = 0; i < recipeInfos.Count; ++i) 
			{
				if (recipeInfos[i].IsSelected() > 0)
				{
					partyFoodCount++;
				}
			}
			
			if (partyFoodCount >= 4) 
			{
				// The false argument is passed through to ChildWithTag for this lookup.
				CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_CTRL, false);
				confirmCtr.SetIsActive(true);
			}
		}

		/// <summary>
		/// Hides the recipe list, shifts it by one frame height along y, reloads its contents and
		/// animates it back to its original origin over 1 second with sine-out easing.
		/// RecipeListSlideAnimationEnded shows the list again when the move ends. The HIDER_UI
		/// element gets the same slide, made visible first, with no end callback.
		/// </summary>
		public void ShowRecipeListSlideAnimation() 
		{
			CListElement recipeList = renderElement.ChildWithTag<CListElement>((int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM, true);
			if (recipeList != null)
			{
				recipeList.renderElement.SetIsVisible(false);
			}
			
			// newpos keeps the original origin as the animation target. The frame is then moved by
			// its own height, so a list 400 high at y 100 starts at 500 and moves back to 100.
			CRect framelocpos = recipeList.renderElement.GetFrame(); 
			CPoint newpos = CGeometry.CPointMake(framelocpos.origin.x, framelocpos.origin.y);
			recipeList.renderElement.SetFrame(CGeometry.CRectMake(framelocpos.origin.x, framelocpos.origin.y + framelocpos.size.height, framelocpos.size.width, framelocpos.size.height), false);
			// Reloads the list while it is off its resting position and hidden, so the slide
			// brings in fresh contents.
			recipeList.ReloadData(false, 500.0f, false, 0.3f);
			
			CMoveAnimation moveIn = new CMoveAnimation();
			moveIn.Init(1.0f, newpos);
			CEaseBase bounce = new CEaseSineOut();
			moveIn.SetEase(bounce);
			moveIn.SetHandlerTarget(this);
			recipeList.renderElement.AddAnimation(moveIn);
			// When the list's move ends, RecipeListSlideAnimationEnded makes the list visible
			// again.
			moveIn.SetAnimationDidEndSelector(RecipeListSlideAnimationEnded);
			moveIn.Release();
			
			// Despite the variable name, this is the HIDER_UI element, not the bottom panel;
			// SetupScene hid it and it is revealed here as it slides in.
			CRenderElement bottomEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.HIDER_UI);
			framelocpos = bottomEle.GetFrame(); 
			newpos = CGeometry.CPointMake(framelocpos.origin.x, framelocpos.origin.y);
			bottomEle.SetFrame(CGeometry.CRectMake(framelocpos.origin.x, framelocpos.origin.y + framelocpos.size.height, framelocpos.size.width, framelocpos.size.height), false);
			bottomEle.SetIsVisible(true);
			
			moveIn = null;
			moveIn = new CMoveAnimation();
			moveIn.Init(1.0f, newpos);
			bounce = new CEaseSineOut();
			moveIn.SetEase(bounce);
			moveIn.SetHandlerTarget(this);
			bottomEle.AddAnimation(moveIn);
			moveIn.Release();
		}

		/// <summary>
		/// End callback of the list slide. It makes the list visible again. When
		/// SCUtilities.IsDeviceIPad() is false, it also shows the pick arrow with the guide pop
		/// animation; SetupScene hid that arrow.
		/// </summary>
		public void RecipeListSlideAnimationEnded(object inObject) 
		{
			if (!SCUtilities.IsDeviceIPad()) 
			{
				CRenderElement iphoneArrowEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_PICK_ARRW);
				iphoneArrowEle.SetIsVisible(true);
				SCSchemaManager.Instance.LoadGuideAnimationForElement(iphoneArrowEle, "guide/attribute_pop");
			}

			CListElement recipeList = renderElement.ChildWithTag<CListElement>((int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM, true);
			if (recipeList != null)
			{
				recipeList.renderElement.SetIsVisible(true);
			}
		}

		/// <summary>
		/// Hides the pick-phase elements when the fill phase starts: the recipe list, the confirm
		/// control and its button, and the HIDER_UI element.
		/// </summary>
		public void HideRecipePickUI() 
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			
			CListElement recipeList = renderElement.ChildWithTag<CListElement>((int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM, true);
			recipeList.renderElement.SetIsVisible(false);
			
			CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_CTRL, false);
			confirmCtr.renderElement.SetIsVisible(false);
			
			CRenderElement confirmBtn = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_BTN);
			confirmBtn.SetIsVisible(false);
		
			CRenderElement hiderEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.HIDER_UI);
			hiderEle.SetIsVisible(false);
		}
		
		/// <summary>
		/// Called only when SCUtilities.IsDeviceIPad() is false, to hide the welcome text and pick
		/// arrow that the fill layout does not use there.
		/// </summary>
		public void HideElementNotNeededInIphoneForRecipeFill() 
		{
			CRenderElement welcomeEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_WELCOME_TXT);
			welcomeEle.SetIsVisible(false);

			CRenderElement elem = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_PICK_ARRW);
			elem.SetIsVisible(false);
		}

		/// <summary>
		/// Slides the bottom panel along y by a fraction of its height over 1 second, dims the pour
		/// icon to 0.35 and shows the lookout text. The panel moves by height / 3.3 when
		/// SCUtilities.IsDeviceIPad() is true and by height / 2.2 otherwise. For a 330-high panel
		/// that is 100 versus 150, subtracted from origin.y. BottomPanelMoveEnd runs when the move
		/// finishes.
		/// </summary>
		public void ShowRecipeFillUI() 
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			
			CRect framelocpos = bottomEle.GetFrame(); 
			CPoint newpos = CGeometry.CPointMake(framelocpos.origin.x, framelocpos.origin.y - framelocpos.size.height / 3.3f);
			if (!SCUtilities.IsDeviceIPad()) 
			{
				newpos = CGeometry.CPointMake(framelocpos.origin.x, framelocpos.origin.y - framelocpos.size.height / 2.2f);
			}
			
			CMoveAnimation moveIn = new CMoveAnimation();
			moveIn.Init(1.0f, newpos);
			CEaseBase bounce = new CEaseSineOut();
			moveIn.SetEase(bounce);
			moveIn.SetHandlerTarget(this);
			bottomEle.AddAnimation(moveIn);
			moveIn.SetAnimationDidEndSelector(BottomPanelMoveEnd);
			moveIn.Release();

			CRenderElement pourEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_POUR_ICON);
			pourEle.SetAlpha(0.35f);

			CTextImageElement lookoutEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_LOOKOUT_TXT);
			lookoutEle.renderElement.SetIsVisible(true);
		}

		/// <summary>
		/// After the panel has moved, requests the recipe-fill tutorial. The add-supply panels,
		/// with their pop animation (inType 0), appear only if that tutorial is not showing.
		/// </summary>
		public void BottomPanelMoveEnd(object inObject) 
		{
			SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyRecipeFillTutorial();
			if (!SCTutorialManager.Instance().GetTutorialHandler().IsShowingRecipeFillTutorial()) 
			{
				ShowAddSupplies(0);
			}
		}

		/// <summary>
		/// Makes all four add-supply panels visible and, for each course that has a selected
		/// recipe, lets SetAddSupplyRecipeInfo fill it in or hide it again. The guide pop plays
		/// only when inType is 0: BottomPanelMoveEnd passes 0, while FillRecipeForType passes the
		/// filled course's sub-type to refresh the panels. Because each panel is made visible
		/// before SetAddSupplyRecipeInfo runs, a course that is already filled ends up hidden.
		/// </summary>
		public void ShowAddSupplies(int inType) 
		{
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCUserPoolPartyRecipeInfo selectedInfo = null;
			CRenderElement plateEle  = null;

			// App ADD Recipe info
			plateEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP);
			plateEle.SetIsVisible(true);
			
			if (inType == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(plateEle, "guide/attribute_pop");
			}
			
			selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
			if (selectedInfo != null) 
			{
				SetAddSupplyRecipeInfo(plateEle, selectedInfo);
			}
			
			// Main ADD Recipe info
			plateEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_MAIN);
			plateEle.SetIsVisible(true);
			
			if (inType == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(plateEle, "guide/attribute_pop");
			}

			selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
			if (selectedInfo != null) 
			{
				SetAddSupplyRecipeInfo(plateEle, selectedInfo);
			}
			
			// Dessert ADD Recipe info
			plateEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_DSERT);
			plateEle.SetIsVisible(true);
			
			if (inType == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(plateEle, "guide/attribute_pop");
			}

			selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);
			if (selectedInfo != null) 
			{
				SetAddSupplyRecipeInfo(plateEle, selectedInfo);
			}
			
			// Beverage ADD Recipe info
			plateEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_BEV);
			plateEle.SetIsVisible(true);
			
			if (inType == 0)
			{
				SCSchemaManager.Instance.LoadGuideAnimationForElement(plateEle, "guide/attribute_pop");
			}

			selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);
			if (selectedInfo != null) 
			{
				SetAddSupplyRecipeInfo(plateEle, selectedInfo);
			}
		}

		/// <summary>
		/// Shows a course's add-supply panel while it still needs filling, with the recipe image,
		/// the cooked count and "/" followed by the needed count. Once the fill count equals the
		/// needed count, it hides the whole panel instead. For example, 3 cooked and 5 needed show
		/// "3" and "/5".
		/// </summary>
		public void SetAddSupplyRecipeInfo(CRenderElement inEle, SCUserPoolPartyRecipeInfo inRecipeInfo)
		{
			Dictionary<uint, uint> cookedRecipeDict = SCGameStateManager.Instance.GetCookedRecipes();
			// The cooked-recipes dictionary is keyed by recipe ID; a recipe absent from it counts
			// as 0 cooked.
			int cookedRecipeCount = (int)(cookedRecipeDict.ContainsKey((uint)inRecipeInfo.GetId()) ? cookedRecipeDict[(uint)inRecipeInfo.GetId()] : 0);
			int fillRecipeCount   = inRecipeInfo.GetFillCount();
			int neededRecipeCount = inRecipeInfo.GetNeedCount();
	
			if (fillRecipeCount != neededRecipeCount)
			{
				// Set Food Image
				CRenderElement foodEle = inEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeInfo.GetId());
				// Clears any previous children and graphics first, so redrawing the panel replaces
				// the old image rather than stacking a second one.
				foodEle.RemoveAllChilds(false);
				foodEle.ClearGraphics();
				foodEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillItemForElement(foodEle, gameEntity.GetEntityType(), (int)gameEntity.GetEntityID(), true, true);
				foodEle.SetIsVisible(true);

				CTextImageElement haveCountEle = inEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY);
				haveCountEle.SetText(CUtilities.CStringWithFormat("%d", cookedRecipeCount));
					
				CTextImageElement needCountEle = inEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY);
				needCountEle.SetText(CUtilities.CStringWithFormat("/%d", neededRecipeCount));
			} 
			else 
			{
				inEle.SetIsVisible(false);
			}
		}
		
		/// <summary>
		/// Maps a course sub-type to its add-supply panel tag; any value other than the four course
		/// sub-types falls back to the appetizer panel.
		/// </summary>
		public int GetAddSupplyTagForType(int inType) 
		{
			int addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP;
			switch (inType)
			{
				case (int)SCRecipeSubTypes.eSCRecipeTypeAppetizer:
					addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP;
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeMainCourse:
					addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_MAIN;
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeDesserts:
					addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_DSERT;
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeBeverages:
					addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_BEV;
					break;
				default:
					addSupplyTag = (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP;
					break;
			}
			return addSupplyTag;
		}

		/// <summary>
		/// Tries to fill the selected recipe of one course. If enough dishes are cooked, or inSkip
		/// is true, it consumes the needed count and marks the course filled. Then it checks start
		/// play, starts the deduction animation, refreshes the add-supply panels and blocks further
		/// fills until the animation ends. Otherwise it opens the instant-cash dialog, whose
		/// confirm callback DoInstantFill calls back here with inSkip true. A course with no
		/// selected recipe does nothing.
		/// </summary>
		public void FillRecipeForType(int inType, bool inSkip = false) 
		{
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCUserPoolPartyRecipeInfo selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType(inType);
			if (selectedInfo != null)
			{
				Dictionary<uint, uint> cookedRecipeDict = SCGameStateManager.Instance.GetCookedRecipes();
				int cookedRecipeCount = (int)(cookedRecipeDict.ContainsKey((uint)selectedInfo.GetId()) ? cookedRecipeDict[(uint)selectedInfo.GetId()] : 0);
				int neededRecipeCount = selectedInfo.GetNeedCount();
		
				// Stored before either branch, so both DoInstantFill and RecipeFadeAnimationEnded
				// know which course this is.
				mFillRecipeType = inType;
				// Example: 5 cooked and 4 needed take this branch. 2 cooked and 4 needed open the
				// instant dialog instead, and after confirming, the retry reaches this branch
				// through inSkip.
				if (cookedRecipeCount >= neededRecipeCount || inSkip) // We have enough cooked dishes to fill
				{
					// The full needed count is passed to UseRecipe whether the branch was entered
					// through cooked dishes or through inSkip.
					SCGameStateManager.Instance.UseRecipe((uint)selectedInfo.GetId(), neededRecipeCount);
					// Setting the fill count to the needed count before the next calls is what
					// makes HasFilledRecipeWithInfo, SetAddSupplyRecipeInfo and UpdateTab treat
					// this course as filled.
					selectedInfo.SetFillCount(neededRecipeCount);
					CheckAndEnableStartPlay();
					ShowRecipeFillAnimation(inType, selectedInfo.GetId(), neededRecipeCount);
					ShowAddSupplies(inType);
					// Set after the animation starts; RecipeFadeAnimationEnded clears it once the
					// deduction popup fades out.
					mShowingFillAnim = true;
				}
				else 
				{
					// Price of completing the missing dishes, computed by GetBypassCashCount from
					// the recipe's ingredients and cook time.
					int instantCashCount = GetBypassCashCount(selectedInfo.GetId(), neededRecipeCount);
					List<int> itemlist = new List<int>();
					itemlist.Add(selectedInfo.GetId());
					// The item list carries only this recipe's ID, and DoInstantFill is passed as
					// the dialog's callback.
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantCounterItem, (uint)instantCashCount, itemlist, DoInstantFill, null, null);	
				}
			}
		}
		
		/// <summary>
		/// Instant-dialog callback that repeats the stored course's fill with inSkip set, so the
		/// cooked-count check is bypassed.
		/// </summary>
		public void DoInstantFill(object inObject)
		{
			FillRecipeForType(mFillRecipeType, true);
		}

		/// <summary>
		/// Draws an entity into an element: recipes through FillRecipeForElement in the complete
		/// cook state, farm items as one ingredient-folder image built from the image path prefix,
		/// "/" and the ingredient image name. Entities of any other type leave the element
		/// unchanged.
		/// </summary>
		public void FillElement(SCGameEntity inEntity, CRenderElement inElement) 
		{ 
			if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe)
			{
				inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillRecipeForElement(inElement, (int)inEntity.GetEntityID(), SCCookStates.eSCCookStateComplete, true);
			}
			else if (inEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				string prefixPath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
				string imgPath = prefixPath + "/" + inEntity.GetIngredientImageName();
				List<string> graphics = new List<string>();
				graphics.Add(imgPath);
				inElement.SetGraphics(graphics);
			}
		}
		
		/// <summary>
		/// Works out where the deduction popup for a course starts. The origin comes from the
		/// add-supply panel's touch rect converted to UI coordinates. The size comes from the
		/// panel's food icon frame, or 50 x 40 when that icon is missing. The popup's z-order is
		/// the panel's plus 25, so it draws above the panel.
		/// </summary>
		public void ShowRecipeFillAnimation(int inType, int inRecipeId, int inCount)
		{	
			int addSupplyTag = GetAddSupplyTagForType(inType);
			CRenderElement plateEle  = renderElement.ChildWithTag(addSupplyTag);
			
			CRect frameRect;
			frameRect.origin = SCUserInterfaceManager.Instance().GetUIRect(plateEle.GetTouchRect()).origin;
			
			CRenderElement foodEle = plateEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECTED_FOOD_ICON);
			if (foodEle != null)
			{
				frameRect.size = foodEle.GetFrame().size;
			}
			else
			{
				frameRect.size = CGeometry.CSizeMake(50, 40);
			}
			
			ShowDeductionAnimation(inRecipeId, inCount, frameRect, plateEle.GetZorder() + 25);
		}

		/// <summary>
		/// Creates a temporary popup from the attribute_consumed schema, added as a child of the
		/// dialog, showing the recipe image and "-" plus the count. It pulses the image, rises by a
		/// UI-scaled 150 and fades out. When the fade ends, RecipeFadeAnimationEnded removes the
		/// popup and continues the fill flow.
		/// </summary>
		public void ShowDeductionAnimation(int inRecipeId, int inRecipeCount, CRect inRect, int inZOrder)
		{
			CRenderElement ele   = new GameObject().AddComponent<CRenderElement>();
			renderElement.AddChild(ele);
			
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();		
			SCSchemaManager.Instance.LoadSceneSchemaForElement(ele, userInterfaceScene.renderScene, "main_ui/attribute_consumed");
			
			CRenderElement foodEle = ele.ChildWithTag((int)PoolPartyRecipePickDialogTags.OBJECT_ELEMENT);	
			CRect frameRect = ele.GetFrame();
			CRect touchRect = SCUserInterfaceManager.Instance().GetUIRect(foodEle.GetTouchRect());
		
			ele.SetIsVisible(true);
			ele.SetColor(SCDefaults.SC_CLEAR_COLOR);		
			ele.ClearGraphics();
			ele.SetZOrder(inZOrder);
			
			// Horizontal start depends on the device checks. For a start rect at x 200 and width
			// 60, the x is 200 when SCUtilities.IsDeviceIPad() is true, 140 for the three models
			// in the else-if, and 220 otherwise. y always copies the rect.
			if (SCUtilities.IsDeviceIPad()) 
			{
				frameRect.origin.x = inRect.origin.x;
			}
			else if (SCUtilities.IsDeviceIPhone5() || SCUtilities.IsDeviceIPhone6() || SCUtilities.IsDeviceIPhone6Plus())
			{
				frameRect.origin.x = inRect.origin.x - inRect.size.width;
			}
			else
			{
				frameRect.origin.x = inRect.origin.x + (inRect.size.width / 3.0f);
			}
			frameRect.origin.y = inRect.origin.y;
			ele.SetFrame(frameRect, false);
			ele.Release();
				
			foodEle.ClearGraphics();
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
			CRect fR = foodEle.GetFrame();
			// The food image is shrunk to 60% of its schema size before being drawn.
			fR.size.width  = fR.size.width * 0.6f;
			fR.size.height = fR.size.height * 0.6f;
			foodEle.SetFrame(fR, false);
			FillElement(gameEntity, foodEle);
		
			CTextImageElement countEle = ele.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.OBJECT_COUNT_TXT);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(countEle, "cat_evnt_deduct");
			// Example: a count of 4 shows "-4".
			countEle.SetText("-" + inRecipeCount);
			countEle.SetIsNeedToUpdate();
			
			// Scale pulse in sequence: up to 1.33 over 0.22 s, then 0.7518797 over 0.23 s. Since
			// 1.33 × 0.7518797 ≈ 1.0, the image ends near its starting size.
			CScaleAnimation scaleIn = new CScaleAnimation().Init(0.22f, CGeometry.CPointMake(1.00f, 1.00f), CGeometry.CPointMake(1.33f, 1.33f));
			scaleIn.SetEase(new CEaseCubicIn());
			CScaleAnimation scaleOut = new CScaleAnimation().Init(0.23f, CGeometry.CPointMake(1.00f, 1.00f), CGeometry.CPointMake(0.7518797f, 0.7518797f));
			scaleOut.SetEase(new CEaseQuadOut());
			CAnimationSequence scaleSeq = new CAnimationSequence();
			scaleSeq.Init(new List<CAnimation>{scaleIn, scaleOut});
			foodEle.AddAnimation(scaleSeq);
			scaleSeq.Release();
			
			CMoveAnimation moveUp = new CMoveAnimation();
			// Rises by SCUtilities.GetUIScaledY(150f) from the popup's position over 0.8 s,
			// starting after 0.44 s.
			moveUp.Init(0.80f, CGeometry.CPointMake(ele.GetFrame().origin.x, ele.GetFrame().origin.y + SCUtilities.GetUIScaledY(150f)));
			moveUp.SetDelay(0.44f);
			moveUp.SetEase(new CEaseCubicOut());
			ele.AddAnimation(moveUp);
			moveUp.Release();
			
			CFadeAnimation fadeOut  = new CFadeAnimation();
			// Fades to alpha 0 over 0.6 s after a 0.2 s delay. This fade, not the move, carries
			// the end callback that finishes the fill flow.
			fadeOut.Init(0.6f, 0.0f);
			fadeOut.SetDelay(0.20f);
			fadeOut.SetEase(new CEaseCubicIn());
			fadeOut.SetHandlerTarget(this);
			fadeOut.SetAnimationDidEndSelector(RecipeFadeAnimationEnded);
			ele.AddAnimation(fadeOut);
			fadeOut.Release();
		}

		/// <summary>
		/// Fade-end callback of the deduction popup. The argument is the animation, whose receiver
		/// is the popup to remove. The filled course's tab is then redrawn and popped, and only
		/// after that are mFillRecipeType and mShowingFillAnim reset, because both calls still read
		/// the stored type.
		/// </summary>
		public void RecipeFadeAnimationEnded(object inEle)
		{
			CAnimation anim = (CAnimation)inEle;	  
			CRenderElement ele = anim.GetAnimationReceiver ();
			if (ele != null) 
			{
				ele.RemoveFromParent();
			}
			
			UpdateRecipeBoardForRecipeType(mFillRecipeType);
			ShowRecipePlaceAnimForRecipeType(mFillRecipeType);
			mFillRecipeType       = 0;
			mShowingFillAnim = false;
		}

		/// <summary>
		/// Prices the dishes still missing for a recipe. remaining = needed − cooked, where a
		/// recipe absent from the cooked dictionary counts as 0. Goodies are summed over its
		/// associated items at item count × remaining; an item that is itself a recipe counts its
		/// own items' goodies per unit. The price is the cash for those goodies plus the cash for
		/// cooking the recipe remaining times. It returns 0 when the recipe entity is missing or
		/// nothing remains.
		/// </summary>
		public int GetBypassCashCount(int inRecipeId, int inNeededCount)
		{
			int instantCashCount = 0;
			int totalGoodiesReq  = 0;
			Dictionary<uint, uint> cookedRecipeDict = SCGameStateManager.Instance.GetCookedRecipes();
			List<int> newRecipeList = SCGameStateManager.Instance.GetNewRecipes();
			SCGameEntity recipeEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeId);
			int recipeCount = inNeededCount;
			if (cookedRecipeDict.ContainsKey((uint)inRecipeId))
			{
				// Example: 5 needed and 2 cooked leave 3. If 7 were cooked, the result would be
				// -2, and the check below would skip pricing.
				recipeCount = inNeededCount - (int)cookedRecipeDict[(uint)inRecipeId]; 
			}
			
			if (recipeEntity != null && recipeCount > 0)
			{
				List<SCAssociatedItemInfo> assignItemList = recipeEntity.GetAssociatedItems();
				uint recipeInstantCash = 0;
				int timeInstantCash = 0;
				foreach (SCAssociatedItemInfo itemInfo in assignItemList)
				{
					SCGameEntity itemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
					// Example: an item listed with count 2 and 3 dishes remaining needs 6 units.
					int neededItemCount = itemInfo.mCount * recipeCount;
					if (itemEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) 
					{
						int totalInstantGoodies = 0;
						SCGameEntity assignRecipe = SCGameEntityManager.Instance.GetGameEntity((uint)itemInfo.mItemID);
						List<SCAssociatedItemInfo> assignItemAssignList = assignRecipe.GetAssociatedItems();
						foreach (SCAssociatedItemInfo assignItemAssInfo in assignItemAssignList)
						{
							SCGameEntity itemtyEntity = SCGameEntityManager.Instance.GetGameEntity((uint)assignItemAssInfo.mItemID);
							totalInstantGoodies += (itemtyEntity.GetGoodiesRequired() * assignItemAssInfo.mCount);
						}
	
						// For a sub-recipe, the goodies of one unit are summed from its own
						// associated items and then multiplied by the units needed. For instance,
						// 4 goodies per unit and 6 units add 24.
						totalGoodiesReq += (totalInstantGoodies * neededItemCount);
						timeInstantCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(assignRecipe.GetBuildTime() * neededItemCount), SCTimeLinearType.eSCPurposeRecipeCook);
						recipeInstantCash += (uint)timeInstantCash;
					} 
					else
					{
						totalGoodiesReq += (itemEntity.GetGoodiesRequired() * neededItemCount);
					}
				}

				// Final price = cash equivalent of all goodies + cash equivalent of the build time
				// × remaining. A 60-unit build time with 3 remaining is converted as 180.
				instantCashCount += (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies((uint)totalGoodiesReq);				
				timeInstantCash = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)(recipeEntity.GetBuildTime() * recipeCount), SCTimeLinearType.eSCPurposeRecipeCook);
				instantCashCount += timeInstantCash;
			}
			
			return instantCashCount;
		}
		
		/// <summary>
		/// Shows or hides the start-play control and the confirm text together.
		/// </summary>
		public void EnableStartPlayControl(bool inState)
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
		
			CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_START_PLAY_CTRL, false);
			confirmCtr.renderElement.SetIsVisible(inState);
			
			CControlElement confirmTxt = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_CONFIRM_TXT, false);
			confirmTxt.renderElement.SetIsVisible(inState);
		}
		
		public void EnableCloseControl(bool inState)
		{
			CRenderElement closeBtn  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_CLOSE_CTRL);
			closeBtn.SetIsVisible(inState);
		}
		
		/// <summary>
		/// Despite the name, this raises all four course tabs to full opacity, undoing the dimming
		/// from SetupHorizontalTabs and SelectTab. It does not change whether the tabs are active.
		/// </summary>
		public void DisableAllTabs()
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CControlElement confirmCtr = null;

			confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
			confirmCtr.renderElement.SetAlpha(1.0f);
			
			confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
			confirmCtr.renderElement.SetAlpha(1.0f);
			
			confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
			confirmCtr.renderElement.SetAlpha(1.0f);
			
			confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
			confirmCtr.renderElement.SetAlpha(1.0f);
		}

		/// <summary>
		/// Activates the start-play control and requests the start-party tutorial, but only in the
		/// recipe-fill state and only once all four courses pass HasFilledRecipeWithInfo. In every
		/// other case it changes nothing, and it never deactivates the control.
		/// </summary>
		public void CheckAndEnableStartPlay()
		{
			
			bool shouldStartParty = false;
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			int state = poolPartyInfo.GetState();
			if (state == (int)SCPoolPartyStates.ePartyStateRecipeFill)
			{
				// Stops at the first course that is not filled, so one unfilled course keeps the
				// party from starting.
				if (HasFilledRecipeWithInfo((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer) 
					&& HasFilledRecipeWithInfo((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse) 
					&& HasFilledRecipeWithInfo((int)SCRecipeSubTypes.eSCRecipeTypeDesserts) 
					&& HasFilledRecipeWithInfo((int)SCRecipeSubTypes.eSCRecipeTypeBeverages))
				{
					shouldStartParty = true;
				}
			}
			
			if (shouldStartParty)
			{
				SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyStartPartyTutorial();
				CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
				CControlElement confirmCtr = bottomEle.ChildWithTag<CControlElement>((int)PoolPartyRecipePickDialogTags.PP_START_PLAY_CTRL, false);
				confirmCtr.SetIsActive(true);
			}
		}

		/// <summary>
		/// True only when the course has a selected recipe whose fill count equals its needed
		/// count. A course with no selection returns false.
		/// </summary>
		public bool HasFilledRecipeWithInfo(int inType) 
		{
			bool hasFilledRecipe = false;
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCUserPoolPartyRecipeInfo selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType(inType);
			if (selectedInfo != null) 
			{
				int currentCount = selectedInfo.GetFillCount(); 
				int neededCount  = selectedInfo.GetNeedCount();
				if (currentCount == neededCount) 
				{
					hasFilledRecipe = true;
				}
			}

			return hasFilledRecipe;
		}

		/// <summary>
		/// Plays the guide pop on the filled-plate background of the tab for one course sub-type.
		/// Only the four course sub-types map to a tab.
		/// </summary>
		public void ShowRecipePlaceAnimForRecipeType(int inType) 
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CRenderElement displayEle = null;
			switch(inType) 
			{
				case (int)SCRecipeSubTypes.eSCRecipeTypeAppetizer:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeMainCourse:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeDesserts:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeBeverages:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
					break;
				default:
					break;
			}
			
			CRenderElement placeEle = displayEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG);
			SCSchemaManager.Instance.LoadGuideAnimationForElement(placeEle, "guide/attribute_pop");
		}

		/// <summary>
		/// Redraws one course's tab from its current selected recipe. UpdateTab does nothing when
		/// the course has no selection.
		/// </summary>
		public void UpdateRecipeBoardForRecipeType(int inType)
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CRenderElement displayEle = null;
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCUserPoolPartyRecipeInfo selectedInfo = poolPartyInfo.GetSelectedRecipeInfoWithType(inType);

			switch(inType) 
			{
				case (int)SCRecipeSubTypes.eSCRecipeTypeAppetizer:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeMainCourse:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeDesserts:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
					break;
				case (int)SCRecipeSubTypes.eSCRecipeTypeBeverages:
					displayEle = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
					break;
				default:
					break;
			}
			UpdateTab(displayEle, selectedInfo);
		}

		/// <summary>
		/// Draws a selected recipe into a course tab, and does nothing if either argument is null.
		/// A filled course deactivates the tab's control, hides the filter, generic icon, empty
		/// plate and quantity, and draws the recipe into SELECT_RCP_BG. Otherwise SELECT_RCP_BG is
		/// hidden and the recipe is drawn into the plate icon. Either way the quantity reads "x"
		/// plus the needed count.
		/// </summary>
		public void UpdateTab(CRenderElement inTab, SCUserPoolPartyRecipeInfo inRecipeInfo) 
		{
			if (inTab != null && inRecipeInfo != null)
			{
				Dictionary<uint, uint> cookedRecipeDict = SCGameStateManager.Instance.GetCookedRecipes();
				int cookedRecipeCount = (int)(cookedRecipeDict.ContainsKey((uint)inRecipeInfo.GetId()) ? cookedRecipeDict[(uint)inRecipeInfo.GetId()] : 0);
		
				int neededRecipeCount = inRecipeInfo.GetNeedCount();
				int fillRecipeCount = inRecipeInfo.GetFillCount();
		
				CRenderElement botIcon  = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_ICON);
		
				botIcon.SetIsVisible(false);
		
				CTextImageElement qtyEle = inTab.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_DISP_QTY);
	
				CRenderElement plateEle = null;
				if (fillRecipeCount == neededRecipeCount)
				{
					// Deactivating the tab's own control stops later taps on a filled course from
					// calling FillRecipeForType again.
					CControlElement controlElement = inTab.gameObject.GetComponent<CControlElement>();
					controlElement.SetIsActive(false);

					CRenderElement unknownFilter = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.UNKN_OBJ_FILTER, false);
					unknownFilter.SetIsVisible(false);

					CRenderElement foodEle = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_ICON, false);
					foodEle.SetIsVisible(false);

					CRenderElement plateIconEle = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON, false);
					plateIconEle.SetIsVisible(false);
		
					qtyEle.renderElement.SetIsVisible(false);
					plateEle = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG);
				}
				else
				{
					inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.SELECT_RCP_BG).SetIsVisible(false);
					plateEle = inTab.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_SELECT_PLATE_ICON);
				}

				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeInfo.GetId());
				// Old children and graphics are cleared so that choosing another recipe replaces
				// the previous image instead of layering over it.
				plateEle.RemoveAllChilds(false);
				plateEle.ClearGraphics();
				plateEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillItemForElement(plateEle, gameEntity.GetEntityType(), (int)gameEntity.GetEntityID(), true, true);
				plateEle.SetIsVisible(true);
				CRenderElement.UpdateElement(plateEle);
				
				// The text config depends on stock. For example, 1 cooked and 3 needed use the
				// _red key and show "x3", while 3 cooked and 3 needed use the plain key.
				SCTextConfigManager.Instance().ApplyConfigToTextElement(qtyEle, ((cookedRecipeCount >= neededRecipeCount) ? "pp_rcp_sel_itm_qty" : "pp_rcp_sel_itm_qty_red"));
				qtyEle.SetText(CUtilities.CStringWithFormat("x%d", neededRecipeCount));
			}
		}

		/// <summary>
		/// Finds the game objects of a fixed entity ID and plays the unlock animation on the first
		/// one found; if none exist, nothing happens.
		/// </summary>
		public void LetsStartPartyHoooo() 
		{
			List<SCGameObject> gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10173);
			
			if (gameObjectList.Count > 0 )
			{
				SCGameObject gameObject = gameObjectList[0];
				SCUserInterfaceManager.Instance().GetGameScene().ShowObjectUnlockAnimation((int)gameObject.GetObjectID());
			}
		}

		/// <summary>
		/// Builds the dialog when the scene hook fires: base setup first, then the recipe list's
		/// padding, delegate and touch target, with the list and HIDER_UI hidden until the slide
		/// animation. The setup calls follow in order. SetupBottomPanel must come before the tabs,
		/// which are looked up under it. SetupUI needs the tabs, and UpdateUIForCurrentState then
		/// switches to the fill layout when needed.
		/// </summary>
		public void SetupScene() 
		{
			dialogScene.SetupScene();
			CTextImageElement txtEle = null;
		
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			mSpecialRecipeInfos = poolPartyInfo.GetSpecialRecipeInfos();
			
			CListElement recentRecipeList = renderElement.ChildWithTag<CListElement>((int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM, true);
			recentRecipeList.renderElement.ClearGraphics();
			recentRecipeList.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			recentRecipeList.SetHorizontalBorderPadding(0);
			recentRecipeList.SetHorizontalPadding(59);
			recentRecipeList.SetVerticalBorderPadding(0);
			recentRecipeList.SetVerticalPadding(29);
			if (!SCUtilities.IsDeviceIPad()) 
			{
				// Overrides the 59 and 29 paddings set above when SCUtilities.IsDeviceIPad() is
				// false.
				recentRecipeList.SetHorizontalPadding(30);
				recentRecipeList.SetVerticalPadding(14);
			}			

			
			recentRecipeList.SetCanScroll(false);
			// This dialog supplies the list's item order, cells and cell size through the
			// ListElement delegate methods below.
			recentRecipeList.SetDelegate(this);
			// Taps on the list go to HandleListTouchEndEvent, which resolves the tapped cell from
			// the list's current index.
			recentRecipeList.controlElement.AddTarget(HandleListTouchEndEvent, CTouchEventType.CTouchEnd);
			recentRecipeList.renderElement.SetIsVisible(false);

			CRenderElement hiderEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.HIDER_UI);
			hiderEle.SetIsVisible(false);

			SetupBottomPanel();
			SetupHorizontalTabs();
			SetupAddSupplies();
			SetupSpecialRecipesPanel();
			SetupUI();
			UpdateUIForCurrentState();

			if (!SCUtilities.IsDeviceIPad()) 
			{
				CRenderElement iphoneArrowEle = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_PICK_ARRW);
				// The pick arrow stays hidden until RecipeListSlideAnimationEnded reveals it.
				iphoneArrowEle.SetIsVisible(false);
			}
			
			txtEle = renderElement.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_WELCOME_TXT);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(txtEle, "pp_rcp_hd");
		}
		
		/// <summary>
		/// In the recipe-fill state, about once per second, writes the remaining bonus time (bonus
		/// duration − elapsed, floored at 0) into the bottom panel. Example: a 600 s bonus, started
		/// at 1000 and read at 1250, shows 350 s. If the current time is before the stored start
		/// time, the start is reset to now and elapsed counts from 0.
		/// </summary>
		public void UpdateScene(float inDelta)
		{
			mDelta += inDelta;
			if (mDelta > 1)
			{
				mDelta = 0;

				SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
				switch (poolPartyInfo.GetState())
				{
					case (int)SCPoolPartyStates.ePartyStateRecipePick:
						break;
					case (int)SCPoolPartyStates.ePartyStateRecipeFill:
						{
							double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
							double startTime = poolPartyInfo.GetRecipeFillStartTime();
							int bonusTime = poolPartyInfo.GetRecipeFillBonusDuration();
							double partySeconds = currentTime  - startTime;
							if (partySeconds < 0)
							{
								partySeconds = 0;
								poolPartyInfo.SetRecipeFillStartTime(currentTime);
							}
							double remainingSeconds = bonusTime - partySeconds;
							if (remainingSeconds < 0)
							{
								remainingSeconds = 0;
							}

							CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
							CTextImageElement textEle = bottomEle.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_BNS_TIME);
							textEle.SetText(SCUtilities.GetShortStringForTime(remainingSeconds));
						}
					break;
				}
			}
		}
		
		/// <summary>
		/// Dispatches taps by the tapped control's tag. Confirm switches to the fill state, and
		/// start-play starts the party and closes the dialog. Close and fills are refused while a
		/// fill animation runs. A course tab fills its course in the fill state and otherwise
		/// selects itself. An add-supply button fills the course of the panel that contains it.
		/// </summary>
		public void HandleTouchEndEvent(CControlElement target)
		{
			CControlElement t = target;
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			int state = poolPartyInfo.GetState();
			switch(t.renderElement.GetTag())
			{
				case (int)PoolPartyRecipePickDialogTags.PP_CONFIRM_CTRL:
					{	
						// The state must change before UpdateUIForCurrentState, which reads it to
						// decide whether to build the fill layout.
						SCPoolPartyManager.Instance.SetPartyState((int)SCPoolPartyStates.ePartyStateRecipeFill);
						UpdateUIForCurrentState();
					}
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_START_PLAY_CTRL:
					{	
						SCPoolPartyManager.Instance.StartParty();
						LetsStartPartyHoooo();
						
						dialogScene.CloseDialog();
					}
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_CLOSE_CTRL:
					{
						// Closing is refused while the deduction popup is still running, so its
						// end callback still has this dialog to update.
						if (!mShowingFillAnim) 
						{
							dialogScene.CloseDialog();
						}
					}
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP:
				{
					if (state == (int)SCPoolPartyStates.ePartyStateRecipeFill)
					{
						if (!mShowingFillAnim)
						{
							FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
						}
					} 
					else 
					{
						// Re-tapping the tab already selected is ignored, so the list is not
						// reloaded for no change.
						if (mSelectedTab != t.renderElement.GetTag())
						{
							SelectTab(t.renderElement.GetTag());
						}
					}
				}
				break;
				case (int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP:
				{
					if (state == (int)SCPoolPartyStates.ePartyStateRecipeFill)
					{
						if (!mShowingFillAnim)
						{
							FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
						}
					} 
					else 
					{
						if (mSelectedTab != t.renderElement.GetTag())
						{
							SelectTab(t.renderElement.GetTag());
						}
					}
				}
				break;
				case (int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP:
				{
					if (state == (int)SCPoolPartyStates.ePartyStateRecipeFill)
					{
						if (!mShowingFillAnim)
						{
							FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);	
						}
					} 
					else 
					{
						if (mSelectedTab != t.renderElement.GetTag())
						{
							SelectTab(t.renderElement.GetTag());
						}
					}
				}
				break;
				case (int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP:
				{
					if (state == (int)SCPoolPartyStates.ePartyStateRecipeFill)
					{
						if (!mShowingFillAnim)
						{
							FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);	
						}
					} 
					else 
					{
						if (mSelectedTab != t.renderElement.GetTag())
						{
							SelectTab(t.renderElement.GetTag());
						}
					}
				}
				break;
				case (int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM:
				break;
				case (int)PoolPartyRecipePickDialogTags.PP_ADD_SUPPLY:
				{
					// The same PP_ADD_SUPPLY tag appears in all four add-supply panels, so the
					// parent panel's tag tells which course was tapped.
					CRenderElement parentEle = t.renderElement.GetParentElement();
					if (parentEle != null && !mShowingFillAnim)
					{
						switch(parentEle.GetTag())
						{
							case (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_APP:						
								FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_MAIN:
								FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_DSERT:
								FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_BTTM_ADD_BEV:
								FillRecipeForType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);
								break;
							default:
								break;
						}
					}
				}
				break;
				default:
				break;
			}
		}

		/// <summary>
		/// Handles a tap in the recipe list. The target is the list's control element, and the
		/// CListElement sits on the same GameObject. The old highlight of the focused course is
		/// cleared and its info deselected, then the new cell is stored, highlighted and selected.
		/// Finally the course tab is redrawn and the confirm control re-checked.
		/// </summary>
		public void HandleListTouchEndEvent (System.Object target)
		{
			CListElement recipeList = ((CControlElement)target).gameObject.GetComponent<CListElement>();
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			switch( recipeList.renderElement.GetTag() )
			{
				case (int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM:
				{
					CPoint curIndex = recipeList.GetCurrentIndex();
					CRenderElement obj = recipeList.GetObjectAtIndex((int)curIndex.x, (int)curIndex.y);
					if (obj != null) 
					{
						CRenderElement prevObj = null;
						CRenderElement currentObj = null;
						// If mSelectedTab matches no course, prevObj and currentObj stay null: the
						// tapped info is still selected, and UpdateTab does nothing for a null
						// tab.
						switch(mSelectedTab) 
						{
							case (int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP:
								prevObj = recipeList.GetObjectAtIndex((int)mAppetiserIndex.x, (int)mAppetiserIndex.y);
								currentObj = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
								mAppetiserIndex = curIndex;
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP:
								prevObj = recipeList.GetObjectAtIndex((int)mMainCourseIndex.x, (int)mMainCourseIndex.y);
								currentObj = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP);
								mMainCourseIndex = curIndex;
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP:
								prevObj = recipeList.GetObjectAtIndex((int)mDessertIndex.x, (int)mDessertIndex.y);
								currentObj = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP);
								mDessertIndex = curIndex;
								break;
							case (int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP:
								prevObj = recipeList.GetObjectAtIndex((int)mBeverageIndex.x, (int)mBeverageIndex.y);
								currentObj = bottomEle.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP);
								mBeverageIndex = curIndex;
								break;
							default:
								break;
						}

						// Tapping the already highlighted cell makes prevObj the same element as
						// obj, so it is deselected and then selected again below, and stays
						// selected.
						if (prevObj != null)
						{
							prevObj.ChildWithTag((int)PoolPartyRecipePickDialogTags.RECENT_CHOOSE_BACK).SetIsVisible(false);
							SCUserPoolPartyRecipeInfo prevInfo = (SCUserPoolPartyRecipeInfo)prevObj.GetInfo();
							prevInfo.SetSelected(0);
						}
						
						// GetInfo returns the recipe info that RecipeListElementItemAtIndex
						// attached with SetInfo.
						SCUserPoolPartyRecipeInfo info = (SCUserPoolPartyRecipeInfo) obj.GetInfo();
						info.SetSelected(1);
						obj.ChildWithTag((int)PoolPartyRecipePickDialogTags.RECENT_CHOOSE_BACK).SetIsVisible(true);
						UpdateTab(currentObj, info);
						UpdatePickControl();
					}
				}
				break;
			}
		}

		public void DialogShowWillStart(System.Object inObject)
		{
		}
		
		/// <summary>
		/// After the dialog finishes showing, requests the recipe-pick tutorial. In the pick state,
		/// the list slides in only if that tutorial is not showing. The appetizer tab is selected
		/// either way, which reloads the list with appetizers.
		/// </summary>
		public void DialogShowComplete(System.Object inObject) 
		{ 
			SCTutorialManager.Instance().GetTutorialHandler().ShowRecipePickTutorial();

			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			if (poolPartyInfo.GetState() == (int)SCPoolPartyStates.ePartyStateRecipePick)
			{
				if (!SCTutorialManager.Instance().GetTutorialHandler().IsShowingRecipePickTutorial())
				{
					ShowRecipeListSlideAnimation();
				}
				
				SelectTab((int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP);
			}
		}

		/// <summary>
		/// Refreshes mRecipeInfos for the focused course and returns the grid size: 2 columns and
		/// ceil(count / 2) rows. For example, 5 recipes give (5 + 1) / 2 = 3 rows, 4 give 2, and 0
		/// give 0. Any other mSelectedTab clears the list.
		/// </summary>
		public CPoint RecipeListElementItemOrder(CListElement inListElement)
		{
			CPoint itemOrder = CGeometry.CPointZero;
			
			// Refresh the recipe list on tab selection
			SCUserPoolPartyInfo poolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			switch(mSelectedTab) 
			{
				case (int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP:
					mRecipeInfos = poolPartyInfo.GetRecipeInfosWithType((int)SCRecipeSubTypes.eSCRecipeTypeAppetizer);
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP:
					mRecipeInfos = poolPartyInfo.GetRecipeInfosWithType((int)SCRecipeSubTypes.eSCRecipeTypeMainCourse);
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP:
					mRecipeInfos = poolPartyInfo.GetRecipeInfosWithType((int)SCRecipeSubTypes.eSCRecipeTypeDesserts);
					break;
				case (int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP:
					mRecipeInfos = poolPartyInfo.GetRecipeInfosWithType((int)SCRecipeSubTypes.eSCRecipeTypeBeverages);
					break;
				default:
					mRecipeInfos.Clear();
					break;
			}

			itemOrder = CGeometry.CPointMake(2, (mRecipeInfos.Count + 1)/2);
			return itemOrder;
		}

		public CRenderElement RecipeListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement obj = null;

			// Cell to list index, row by row: index = x + y × columns. With 2 columns, cell (1, 2)
			// is index 5; for 5 recipes that is past the end, so the last row's second cell
			// returns null.
			int index = inX + inY*(int)inListElement.GetItemOrder().x;
			if(0 <= index && index < mRecipeInfos.Count) 
			{
				SCUserPoolPartyRecipeInfo recipeInfo = mRecipeInfos[index];
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)recipeInfo.GetId());
				
				// A fresh element is built for every cell request and loaded from the
				// party_recipe_list schema.
				obj = new GameObject().AddComponent<CRenderElement>(); 
				
				SCSchemaManager.Instance.LoadSceneSchemaForElement(obj, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "main_ui/party_recipe_list");
				obj.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				obj.ClearGraphics();
				obj.SetColor(SCDefaults.SC_CLEAR_COLOR);
				// The info is attached so HandleListTouchEndEvent can recover and toggle it from
				// the tapped element.
				obj.SetInfo(recipeInfo);
				
				// Cooked Recipe Info
				Dictionary<uint, uint> cookedRecipeDict = SCGameStateManager.Instance.GetCookedRecipes();
				int cookedRecipeCount = (int)(cookedRecipeDict.ContainsKey((uint)recipeInfo.GetId()) ? cookedRecipeDict[(uint)recipeInfo.GetId()] : 0);
				int neededRecipeCount = recipeInfo.GetNeedCount();
				
				// Food Image
				CRenderElement foodEle = obj.ChildWithTag((int)PoolPartyRecipePickDialogTags.RECENT_RCP_IMG);
				foodEle.ClearGraphics();
				foodEle.SetColor(SCDefaults.SC_CLEAR_COLOR);
				SCGameObjectManager.Instance.FillItemForElement(foodEle, gameEntity.GetEntityType(), (int)gameEntity.GetEntityID(), true, true);

				// Food Name
				CTextImageElement	txtEle = null;
				CTextImageElement	haveEle = null;
				CTextImageElement	needEle = null;
				
				txtEle = obj.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.RECENT_RCP_NME, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(txtEle, "pp_rcp_itm_nme");
				txtEle.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));

				haveEle = obj.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_HAVE_QTY_TXT, true);
				// The have count uses the plain config when cooked ≥ needed and the _red key
				// otherwise, e.g. 2 of 3 uses the _red key.
				SCTextConfigManager.Instance().ApplyConfigToTextElement(haveEle, (cookedRecipeCount >= neededRecipeCount) ? "pp_rcp_itm_hve" : "pp_rcp_itm_hve_red");
				haveEle.SetText(CUtilities.CStringWithFormat("%d", cookedRecipeCount));
				
				needEle = obj.ChildWithTag<CTextImageElement>((int)PoolPartyRecipePickDialogTags.PP_NEED_QTY_TXT, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(needEle, "pp_rcp_itm_ned");
				needEle.SetText(CUtilities.CStringWithFormat("/%d", neededRecipeCount));
				
				CRect havenNeedFrame = haveEle.renderElement.GetFrame();
				// The have label is shrunk to fit its text before the need label is placed, so the
				// need label is placed against the text's real width.
				haveEle.SetFrameWidthToBound();
				havenNeedFrame = haveEle.renderElement.GetFrame();
				havenNeedFrame = needEle.renderElement.GetFrame();
				
				// Puts the need label right after the have label. A have label at x 10 with width
				// 12 puts "/5" at x 22, so the pair reads like "3/5".
				havenNeedFrame.origin.x = haveEle.renderElement.GetFrame().origin.x + haveEle.renderElement.GetFrame().size.width;
				needEle.renderElement.SetFrame(havenNeedFrame, false);
				needEle.setUsesMFrame(true);

				// A recipe that is already selected gets its highlight and its cell is stored for
				// the focused course, so the next list tap can clear it.
				if (recipeInfo.IsSelected() > 0)
				{
					obj.ChildWithTag((int)PoolPartyRecipePickDialogTags.RECENT_CHOOSE_BACK).SetIsVisible(true);
					
					switch(mSelectedTab) 
					{
						case (int)PoolPartyRecipePickDialogTags.PP_APPETIZER_DISP:
							mAppetiserIndex = CGeometry.CPointMake(inX, inY);
							break;
						case (int)PoolPartyRecipePickDialogTags.PP_MAIN_DISP:
							mMainCourseIndex = CGeometry.CPointMake(inX, inY);
							break;
						case (int)PoolPartyRecipePickDialogTags.PP_DESSERT_DISP:
							mDessertIndex = CGeometry.CPointMake(inX, inY);
							break;
						case (int)PoolPartyRecipePickDialogTags.PP_BEVERAGE_DISP:
							mBeverageIndex = CGeometry.CPointMake(inX, inY);
							break;
						default:
							break;
					}
				} 
				else 
				{
					obj.ChildWithTag((int)PoolPartyRecipePickDialogTags.RECENT_CHOOSE_BACK).SetIsVisible(false);
				}
			}
			
			return obj;
		}

		private CSize RecipeListElementItemSize(CListElement inListElement) 
		{
			// Every list cell takes the size defined by the party_recipe_list schema.
			return SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/party_recipe_list");
		}

		/// <summary>
		/// The three ListElement delegate methods dispatch on the list's tag. Only
		/// PP_RECENT_LIST_ELEM is served; other lists get a zero order, a null item or a zero size.
		/// </summary>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint itemOrder = CGeometry.CPointZero;
			switch(inListElement.renderElement.GetTag())
			{
				case (int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM:
				{
					itemOrder = RecipeListElementItemOrder(inListElement);
					break;
				}
				default:
				break;
			}

			return itemOrder;
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement obj = null;
		
			switch(inListElement.renderElement.GetTag())
			{
				case (int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM:
				{
					obj = RecipeListElementItemAtIndex(inListElement, inX, inY);
					break;
				}
				default:
				break;
			}

			return obj;
		}
		
		public CSize ListElementItemSize(CListElement inListElement)
		{
			CSize itemSize = CGeometry.CSizeZero;
			switch(inListElement.renderElement.GetTag())
			{
				case (int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM:
				{
					itemSize = RecipeListElementItemSize(inListElement);
					break;
				}
				default:
				break;
			}
			
			return itemSize;
		}

		/// <summary>
		/// Moves focus between course tabs: the old tab returns to the dimmed alpha, and the new
		/// one gets full alpha and reloads the recipe list. mSelectedTab is set before the reload
		/// because RecipeListElementItemOrder reads it to choose the course's recipes. If no tab
		/// control has the new tag, the value is stored but nothing is brightened or reloaded.
		/// </summary>
		public void SelectTab(int inTab)
		{
			CRenderElement bottomEle  = renderElement.ChildWithTag((int)PoolPartyRecipePickDialogTags.PP_BOTTOM_PANEL);
			CControlElement tabCtr = bottomEle.ChildWithTag<CControlElement>(mSelectedTab, false);
			if (tabCtr != null)
			{
				tabCtr.renderElement.SetAlpha(SC_PP_TAB_ALPHA);
			}

			mSelectedTab = inTab;

			tabCtr = bottomEle.ChildWithTag<CControlElement>(mSelectedTab, false);
			if (tabCtr != null)
			{
				tabCtr.renderElement.SetAlpha(1.0f);
				
				CListElement recentRecipeList = renderElement.ChildWithTag<CListElement>((int)PoolPartyRecipePickDialogTags.PP_RECENT_LIST_ELEM, true);
				recentRecipeList.ReloadData(false, 500.0f, false, 0.3f);
			}
		}
	}
}
