/*
 * Runs the wooden cabinet storage dialog. It lists the cabinet's stored ingredients in a crops tab
 * and a trees tab, shows the stored total against capacity, and runs the capacity upgrade, which
 * costs two collectibles or cash. SetupScene needs WoodenCabinetGameObjectID set first. It loads
 * schemas into tagged children, builds the ID lists from game state, creates two CListElement
 * views that call back into this class as their delegate, then refreshes every label through
 * UpdateStoreWoodenCabinetScene. On iPad the upgrade panel slides in place; on phones it is a
 * hidden overlay that disables the lists while open.
 */
using StarChef;
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// SCStoreWoodenCabinetScene.cs
	/// </summary> 
	/// \ingroup Scripts
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStoreWoodenCabinetScene : MonoBehaviour, CListElementDelegate
	{
		#region CONSTANTS
		private const int SC_SCENE_PARENT_ID = 10451;
		private const int SC_CLOSE_BUTTON_TAG = 5300;

		/// <summary>
		/// This holds 4982, the same value as the storage scene wrapper constant, so both names
		/// find the same child. SetupScene and UpdateStoreWoodenCabinetScene therefore write into
		/// one subtree.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_WRAPPER = 4982;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL = 6300;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_VALUE = 6301;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_UPGRADE_LABEL = 11246;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER = 4982;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_SMOOTH_BAR = 4305;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER = 4302;
		/// <summary>
		/// This has the same value as the capacity value label constant, so the text SetupScene
		/// puts in that label is later replaced by UpdateStoreWoodenCabinetScene.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_STORAGE_COUNT_LABEL = 6301;
		/// <summary>
		/// These tags are given to the two list elements when they are created. The delegate
		/// callbacks switch on them to decide which ID list a cell reads from.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG = 4314;
		private const int SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG = 4315;
		/// <summary>
		/// This is the tag of the upgrade status panel. On phones SetupSlotUpgradeStatusScene
		/// creates the panel when it is absent. Every upgrade helper below returns without effect
		/// when the tag cannot be found.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER = 4303;

		/// <summary>
		/// These button tags are matched in HandleButtonAction. Several of them equal the panel
		/// child tags further down (5312, 5492, 5493), so a lookup by either name returns the same
		/// child.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_TOP_UPGRADE_BUTTON_SLOT_UPGRADE_BUTTON = 5312;
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON_UPGRADE_SWIPE_BUTTON = 5492;
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_DO_NOT_UPGRADE_SWIPE_BUTTON_DONT_UPGRADE_SWIPE_BUTTON = 5493;
		private const int SC_STORE_WOODEN_CABINET_SCENE_UPGRADE_SWIPE_BUTTON = 10246;
		private const int SC_STORE_WOODEN_CABINET_SCENE_DO_NOT_UPGRADE_SWIPE_BUTTON = 5494;
		private const int SC_STORE_WOODEN_CABINET_SCENE_INSTANT_UPGRADE_BUTTON = 114401;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS = 9901;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES = 9902;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS_BUTTON = 9906;
		private const int SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES_BUTTON = 9907;
		/// <summary>
		/// The tab constants reuse the crops and trees button tags. mCurrentTab therefore holds a
		/// button tag, and HandleButtonAction compares the pressed tag straight against it.
		/// </summary>
		private const int SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN = 9901;
		private const int SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN = 9902;
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON = 10246;
		private const int SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON_TEXT = 11246;

		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BG = 4301;
		/// <summary>
		/// The texture and the arrow share the tag 5492, so hiding the "arrow" in the move methods
		/// hides the same child that SetupSlotUpgradeStatusScene makes visible as the capacity
		/// texture.
		/// </summary>
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXTURE = 5492;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_ARROW = 5492;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_DONT_UPGRADE_SWIPE_BUTTON = 5493;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL = 6492;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_TICK_MARK_IMAGE = 4310;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_TICK_MARK_IMAGE = 4311;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT = 6304;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY = 6305;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT = 6307;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY = 6308;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL = 6544;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL = 6310;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES = 6314;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BUTTON = 5312;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_IMAGE = 4308;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_IMAGE = 4309;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_NUMBER = 6311;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_NUMBER = 6312;
		private const int SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_LABEL = 6313;
		private const int SC_STORAGE_SLOT_UPGRADE_TUTORIAL_ARROW = 4313;

		private const int SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_VALUE_TAG = 6303;
		private const int SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_CROP_IMAGE_TAG = 4307;
		private const int SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_LOCK_SPRITE_TAG = 4306;

		/// <summary>
		/// These are schema and graphics paths handed to SCSchemaManager. The recipe item schema is
		/// loaded once per list cell, and its size also sets each cell's size.
		/// </summary>
		private const string SC_STORAGE_TOP_SCENE_JSON = "main_ui/storage_top_scene";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_SCENE_JSON = "main_ui/storage_slot_upgrade_status";
		private const string SC_STORAGE_RECIPE_JSON = "main_ui/storage_recipe_ingredient_item";
		private const string SC_TUTORIAL_ARROW_ANIMATOR_JSON = "ui/tutorial_arrow_anim";
		private const string SC_COMMON_GRAPHICS = "assets/images/ui_graphics/common";

		/// <summary>
		/// These are style keys for SCTextConfigManager. The have and need labels of both
		/// collectibles share the same pair of keys.
		/// </summary>
		private const string SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_CONFIG_TAG = "wood_cab_capacity";
		private const string SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_VALUE_CONFIG_TAG = "wood_cab_capacity_val";
		private const string SC_STORE_WOODEN_CABINET_SCENE_STORAGE_UPGRADE_LABEL_CONFIG_TAG = "wood_cab_upgrd";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL_CONFIG_TAG = "wood_cab_upg";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT_CONFIG_TAG = "wood_cab_col_qty";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CONFIG_TAG = "wood_cab_col_qty_need";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT_CONFIG_TAG = "wood_cab_col_qty";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CONFIG_TAG = "wood_cab_col_qty_need";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL_CONFIG_TAG = "wood_cab_need_col";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL_CONFIG_TAG = "wood_cab_upg_capacity";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES_CONFIG_TAG = "wood_cab_upg_count";
		/// <summary>
		/// This is a localization key. On phones its string is formatted with the next capacity for
		/// the upgrade count label; on iPad the bare number is shown instead.
		/// </summary>
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL_FORMAT_STRING = "UPGRADE_CAPACITY_N";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_NUMBER_CONFIG_TAG = "wood_cab_upg_count_curr";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_NUMBER_CONFIG_TAG = "wood_cab_upg_count_new";
		private const string SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_LABEL_CONFIG_TAG = "wood_cab_upg";
		private const string SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_LABEL_CONFIG_TAG = "wood_cab_item_name";
		private const string SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_VALUE_CONFIG_TAG = "wood_cab_item_count";
		#endregion

		#region EXPOSED VARS
		#endregion
		
		#region MEMBER VARS
		/// <summary>
		/// These hold entity IDs of cabinet ingredients whose count is nonzero, split by subtype.
		/// Their order is the enumeration order of the game-state dictionary, and a list cell's
		/// computed index points straight into them.
		/// </summary>
		private List<int> mWoodenCabinetCropItemIDList;
		private List<int> mWoodenCabinetTreeItemIDList;

		/// <summary>
		/// This is the ID of the storage game object. It stays zero until the setter is used, and
		/// every capacity, collectible and cost getter looks the object up by it and casts the
		/// result.
		/// </summary>
		private uint mWoodenCabinetGameObjectID;
		/// <summary>
		/// Holds the tag of the selected tab button. SelectTabWithItemsAsCurrent and the tab
		/// buttons set it, and SetCurrentTab and ShowSelectedList read it.
		/// </summary>
		private int mCurrentTab;
		/// <summary>
		/// This is an empty string used as the name of cells with no item. GetItemAtIndex compares
		/// a cell's name against it to decide whether to read a count.
		/// </summary>
		private string kStoreWoodenCabinetSceneDefaultItemName;
		
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		#endregion
		
		#region INITIALIZERS
		#endregion
		
		#region MONOBEHAVIOUR METHODS 
		void Awake()
		{
			// GetComponent returns null when no CRenderElement is attached. Nothing here checks
			// for that.
			renderElement = gameObject.GetComponent<CRenderElement>();
			dialogScene = gameObject.GetComponent<SCDialogScene>();

			// The lists are created once here. SetupWoodenCabinetListData later clears or replaces
			// them instead of leaving them null.
			mWoodenCabinetCropItemIDList = new List<int>();
			mWoodenCabinetTreeItemIDList = new List<int>();

			// A tap outside the dialog closes it through SCDialogScene without going through
			// HandleButtonAction.
			dialogScene.CanCloseDialogForOutsideTap = true;

			// The crops tab is the default. SetupScene re-chooses the tab from the list contents
			// anyway.
			mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN;
			kStoreWoodenCabinetSceneDefaultItemName = string.Empty;
		}
		#endregion
		
		#region STATE METHODS
		/// <summary>
		/// This property is setter-only. It must be assigned before SetupScene or any getter,
		/// because they all fetch the storage object by this ID.
		/// </summary>
		public uint WoodenCabinetGameObjectID
		{
			set { mWoodenCabinetGameObjectID = value; }
		}

		/// <summary>
		/// Builds the whole dialog. It sets up the top scene, then in order the ID lists, the
		/// progress bar, both list views, the upgrade panel, the label values and the tab. The
		/// later steps look up by tag the elements the earlier ones create.
		/// </summary>
		public void SetupScene(bool inShouldAutomaticallyShowAllViews = false)
		{
			//Setup parent scene stuff
			CRenderElement parentScene = renderElement.ChildWithTag(SC_SCENE_PARENT_ID);
			// The parent container is made transparent only when it exists; a missing parent is
			// skipped.
			if(parentScene != null)
			{
				parentScene.ClearGraphics();
				parentScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}

			//Setup top storage scene
			CRenderElement storageTopScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_WRAPPER);
			if(storageTopScene != null)
			{
				// Loading the schema creates the tagged children. UpdateChildList then hooks them
				// to the dialog's touch handlers, so the ChildWithTag calls below depend on this
				// order.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(storageTopScene, dialogScene.mParentScene, SC_STORAGE_TOP_SCENE_JSON, true);
				storageTopScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				
				storageTopScene.ClearGraphics();
				storageTopScene.SetColor(SCDefaults.SC_CLEAR_COLOR);

				CTextImageElement storageCapacityLabel = storageTopScene.ChildWithTag<CTextImageElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(storageCapacityLabel, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_CONFIG_TAG);

				CTextImageElement storageCapacityLabelValue = storageTopScene.ChildWithTag<CTextImageElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_VALUE, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(storageCapacityLabelValue, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_CAPACITY_LABEL_VALUE_CONFIG_TAG);
				// The label shows the storage object's capacity first and then the summed
				// ingredient counts. At this point the ID lists have not yet been rebuilt, so the
				// sum comes from whatever the lists held before.
				storageCapacityLabelValue.SetText(GetCurrentStorageCapacityCount().ToString() + " / " + GetCurrentStorageCapacity().ToString());


				CTextImageElement storageUpgradeLabel = storageTopScene.ChildWithTag<CTextImageElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_UPGRADE_LABEL, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(storageUpgradeLabel, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_UPGRADE_LABEL_CONFIG_TAG);

				// Sixteen fixed children of the top scene are hidden. The results of ChildWithTag
				// are used without a null check, so each tag must exist in the loaded schema.
				storageTopScene.ChildWithTag(9911).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9912).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9913).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9914).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9915).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9916).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9917).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9918).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9919).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9920).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9921).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9922).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9923).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9926).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9927).SetIsVisible(false);
				
				storageTopScene.ChildWithTag(9928).SetIsVisible(false);
			}

			//SetupList
			SetupWoodenCabinetListData();

			//Setup Progress Bar
			SetupProgressBar();

			//Setup List View
			SetupWoodenCabinetItemScene();

			//Setup upgrade slot scene
			SetupSlotUpgradeStatusScene();

			//Update the scene values
			UpdateStoreWoodenCabinetScene();

			//Show Recipe Items
			SelectTabWithItemsAsCurrent();
			// UpdateList runs after SelectTabWithItemsAsCurrent so that the chosen tab is
			// highlighted and its list shown. The lists it finds by tag exist because
			// SetupWoodenCabinetItemScene ran earlier in this method.
			UpdateList();

			// When the caller asks for it and a higher level exists, the upgrade panel opens on
			// its own after a 0.5 second delay rather than immediately.
			if(inShouldAutomaticallyShowAllViews == true && CanUpgradeStorageCapacity() == true)
			{
				renderElement.PerformSelectorAfterDelay( new CSelector(UpgradeStorageMoveDown), 0.5f);
			}
		}


		/// <summary>
		/// Prepares the fill bar once. The storage wrapper lookup has no null check, so the wrapper
		/// must exist before this runs.
		/// </summary>
		public void SetupProgressBar()
		{
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CProgressElement smoothBarElement = storageScene.ChildWithTag<CProgressElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_SMOOTH_BAR, true);

			smoothBarElement.renderElement.SetIsVisible(true);
			// The bar starts empty and fills upward with animation at rate 0.2. The SetValue in
			// UpdateStoreWoodenCabinetScene therefore animates from zero.
			smoothBarElement.SetValue(0.0f);
			smoothBarElement.SetProgressDirection(ProgressDirection.BottomToTop);
			smoothBarElement.SetAnimatedFill(true);
			smoothBarElement.SetAnimatedFillRate(0.2f);
		}

		/// <summary>
		/// Creates two horizontal lists, crops and trees, that fill the sub scene. Both use this
		/// object as delegate and are told apart only by their tags.
		/// </summary>
		public void SetupWoodenCabinetItemScene()
		{
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement subScene = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER);
			
			subScene.ClearGraphics();
			subScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			CRect subSceneFrame = subScene.GetFrame();
			
			CListElement storageCropsListElement = new GameObject().AddComponent<CListElement>();
			storageCropsListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			// Each list's frame is sized to the sub scene, so both lists sit in exactly the same
			// area and only visibility decides which one is seen.
			storageCropsListElement.renderElement.SetFrame( CGeometry.CRectMake(0,0, subSceneFrame.size.width, subSceneFrame.size.height), false);
			
			storageCropsListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			storageCropsListElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2.0f));
			storageCropsListElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(10.0f));
			// Setting the delegate must come before ReloadData, because the reload pulls the cell
			// count, layout, size and cells from this object's CListElementDelegate methods.
			storageCropsListElement.SetDelegate(this);
			// The tag is set before ReloadData so that the delegate callbacks fired during the
			// reload already see the crops tag and read the crop ID list.
			storageCropsListElement.renderElement.SetTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG);
			storageCropsListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			storageCropsListElement.ReloadData(false, 500.0f, false, 0.3f);
			
			subScene.AddChild(storageCropsListElement.renderElement, false);
			// Each list is slid by the sub scene width and then hidden. ShowSelectedList later
			// makes exactly one of them visible.
			storageCropsListElement.SlideBy((int)subSceneFrame.size.width, 0);
			storageCropsListElement.renderElement.SetIsVisible(false);

			//add Tree list
			CListElement storageTreeListElement = new GameObject().AddComponent<CListElement>();
			storageTreeListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			storageTreeListElement.renderElement.SetFrame( CGeometry.CRectMake(0, 0, subSceneFrame.size.width, subSceneFrame.size.height), false);
			storageTreeListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			storageTreeListElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2.0f));
			storageTreeListElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(10.0f));
			storageTreeListElement.SetDelegate(this);
			storageTreeListElement.renderElement.SetTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG);
			storageTreeListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			storageTreeListElement.ReloadData(false, 500.0f, false, 0.3f);
			
			subScene.AddChild(storageTreeListElement.renderElement, false);
			storageTreeListElement.SlideBy((int)subSceneFrame.size.width, 0);
			storageTreeListElement.renderElement.SetIsVisible(false);
		}

		/// <summary>
		/// Setups the slot upgrade status scene which display the status of the cabinet upgrade 
		/// and allows the user to upgrade the cabinet.
		/// </summary>
		public void SetupSlotUpgradeStatusScene()
		{

			// On iPad the panel is expected to come from the dialog's own schema. On phones a
			// missing panel is built below, hidden and full-size.
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			
			//manage slot upgrade scene manually
			if(upgradeScene == null && (SCUtilities.IsDeviceIPad() == false))
			{
				// The phone-side panel is sized to this dialog's frame and added hidden.
				// UpgradeStorageMoveDown shows it as an overlay.
				upgradeScene = new GameObject().AddComponent<CRenderElement>();
				upgradeScene.SetTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
				upgradeScene.ClearGraphics();
				upgradeScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
				upgradeScene.SetFrame( CGeometry.CRectMake(0.0f,0.0f,renderElement.GetFrame().size.width,renderElement.GetFrame().size.height), false);
				renderElement.AddChild(upgradeScene, false);
				upgradeScene.SetIsVisible(false);
			}
			
			//Setup top storage scene
			if(upgradeScene != null)
			{
				SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				// The panel schema is loaded against the UI scene's renderScene rather than the
				// dialog's parent scene that the top scene uses.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(upgradeScene, uiScene.renderScene, SC_STORAGE_SLOT_UPGRADE_STATUS_SCENE_JSON, true);
				upgradeScene.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				// The panel starts visible on iPad and hidden on phones.
				upgradeScene.SetIsVisible(SCUtilities.IsDeviceIPad());
				
				//Upgrade scene position is set in schema, this is used by ipad to accommodate
				//the svrolling cabinet list underneath. iphone version of upgrade scene appears
				//inside a dialog box because it covers the scrolling cabinet contents.
				CRect upgradeSceneFrame = upgradeScene.GetFrame();
				upgradeScene.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				if(SCUtilities.IsDeviceIPad() == false)
				{
					SCUserInterfaceManager.Instance().AddTransparentBG(upgradeScene);
					upgradeScene.BringToFront();
					// The overlay is moved to this dialog's sorting layer before its order is
					// raised, so that the order of 3 is compared within the same layer.
					upgradeScene.UpdateSortingLayer(renderElement.SortingLayer, true);
					
					// 1 is for transparent background and 2 for settings frame bg, so we need 3 to make frame appear on top of that.
					upgradeScene.UpdateSortingOrder(3, true);
				}
				
				CRenderElement upgradeStatusBaseImageElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BG);

				upgradeStatusBaseImageElement.SetIsVisible(true);

				if(SCUtilities.IsDeviceIPad() == true)
				{
					CRect upgradeStatusBaseImageElementFrame = upgradeStatusBaseImageElement.GetFrame();
					// The panel is shifted up by the height of its background image, less a scaled
					// 10. For example, with a background 200 high and a scale of 1, y drops by
					// 190. The moves start from this collapsed position.
					upgradeScene.SetFrame(CGeometry.CRectMake(upgradeSceneFrame.origin.x, upgradeSceneFrame.origin.y - upgradeStatusBaseImageElementFrame.size.height + SCUtilities.GetUIScaledY(10.0f), upgradeSceneFrame.size.width, upgradeSceneFrame.size.height), false);
				}

				//Caption
				CRenderElement currentCapacityTextureElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXTURE);
				if(currentCapacityTextureElement != null)
				{
					currentCapacityTextureElement.SetIsVisible(true);
				}

				CTextImageElement wooden_cab_upgradeElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL, true);
				// The caption label is styled here. The move methods hide and show it through the
				// same tag.
				SCTextConfigManager.Instance().ApplyConfigToTextElement(wooden_cab_upgradeElement, SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL_CONFIG_TAG);

				CRenderElement dontUpgradeSwipeButtonElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_DONT_UPGRADE_SWIPE_BUTTON);
				if(dontUpgradeSwipeButtonElement != null)
				{
					dontUpgradeSwipeButtonElement.SetIsVisible(false);
				}

				CRenderElement collectible1TickMarkElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_TICK_MARK_IMAGE);
				CRenderElement collectible2TickMarkElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_TICK_MARK_IMAGE);

				CTextImageElement collectible1QuantityCurrentElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT, true);
				CTextImageElement collectible1QuantityElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(collectible1QuantityCurrentElement, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT_CONFIG_TAG);
				// The "have" label shows the raw count, and the "need" label shows " /" plus the
				// requirement. For example, 3 held and 5 needed reads "3" then " /5".
				collectible1QuantityCurrentElement.SetText(GetCountOfCollectible1UserHave().ToString());

				SCTextConfigManager.Instance().ApplyConfigToTextElement(collectible1QuantityElement, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CONFIG_TAG);
				collectible1QuantityElement.SetText(" /" + GetCountOfCollectible1UserNeed().ToString());

				CTextImageElement collectible2QuantityCurrentElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT, true);
				CTextImageElement collectible2QuantityElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(collectible2QuantityCurrentElement, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT_CONFIG_TAG);
				collectible2QuantityCurrentElement.SetText(GetCountOfCollectible2UserHave().ToString());

				SCTextConfigManager.Instance().ApplyConfigToTextElement(collectible2QuantityElement, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CONFIG_TAG);
				collectible2QuantityElement.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());

				CTextImageElement collectibleRequiredLabel = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL, true);

				SCTextConfigManager.Instance().ApplyConfigToTextElement(collectibleRequiredLabel, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL_CONFIG_TAG);

				CTextImageElement upgradeCapacityLabel = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeCapacityLabel, SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL_CONFIG_TAG);

				// This search starts from the dialog root, not the panel, so the upgrade count
				// label is found even when it sits outside the upgrade wrapper.
				CTextImageElement numberOfUpgradesElement = renderElement.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(numberOfUpgradesElement, SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES_CONFIG_TAG);


				CControlElement upgradeButtonElement = upgradeScene.ChildWithTag<CControlElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BUTTON, true);


				//Collectible 1 display
				CRenderElement collectible1ImageElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_IMAGE);
				collectible1ImageElement.ClearGraphics();
				
				// Each collectible's icon path is built from its entity type and subtype folder
				// plus its image name. If GetGameEntity returns null, the calls that follow throw.
				SCGameEntity collectible1GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType());
				string collectible1Path = SCGameEntityManager.Instance.GetImagePath(collectible1GameEntity.GetEntityType(), (int)collectible1GameEntity.GetEntitySubType());
				
				List<string> collectible1PathList = new List<string>();
				collectible1PathList.Add(collectible1Path + "/" + collectible1GameEntity.GetImageName());
				collectible1ImageElement.SetGraphics(collectible1PathList);

				//Collectible 2 display
				CRenderElement collectible2ImageElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_IMAGE);
				collectible2ImageElement.ClearGraphics();
				
				SCGameEntity collectible2GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType());
				string collectible2Path = SCGameEntityManager.Instance.GetImagePath(collectible2GameEntity.GetEntityType(), (int)collectible2GameEntity.GetEntitySubType());
				
				List<string> collectible2PathList = new List<string>();
				collectible2PathList.Add(collectible2Path + "/" + collectible2GameEntity.GetImageName());
				collectible2ImageElement.SetGraphics(collectible2PathList);

				// On iPad every detail of the panel is hidden until UpgradeStorageMoveDown opens
				// it, and the count label shows only the bare next capacity.
				if(SCUtilities.IsDeviceIPad() == true)
				{
					collectible1TickMarkElement.SetIsVisible(false);
					collectible2TickMarkElement.SetIsVisible(false);
					collectible1QuantityCurrentElement.renderElement.SetIsVisible(false);
					collectible1QuantityElement.renderElement.SetIsVisible(false);
					collectible2QuantityCurrentElement.renderElement.SetIsVisible(false);
					collectible2QuantityElement.renderElement.SetIsVisible(false);
					collectibleRequiredLabel.renderElement.SetIsVisible(false);
					upgradeCapacityLabel.renderElement.SetIsVisible(false);
					numberOfUpgradesElement.renderElement.SetIsVisible(false);
					upgradeButtonElement.renderElement.SetIsVisible(false);
					collectible1ImageElement.SetIsVisible(false);
					collectible2ImageElement.SetIsVisible(false);

					numberOfUpgradesElement.SetText(GetNewStorageCapacity().ToString());
					// The panel is lowered two steps in z order below its schema value.
					upgradeScene.SetZOrder(upgradeScene.GetZorder() - 2);
				}
				else
				{
					string localizedString = CLocalizationManager.Instance().GetLocalizedStringForKey(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL_FORMAT_STRING);
					// On phones the count label uses the localized format string filled with the
					// next capacity.
					numberOfUpgradesElement.SetText(localizedString.CStringWithFormat(GetNewStorageCapacity()));
				}

				CTextImageElement currentCountElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_NUMBER, true);
				if(currentCountElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(currentCountElement, SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_NUMBER_CONFIG_TAG);
					// The "current" number shows the storage object's capacity, and the "upgrade"
					// number below shows the next level's capacity.
					currentCountElement.SetText(GetCurrentStorageCapacity().ToString());
				}
				
				CTextImageElement upgradeCountElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_NUMBER, true);
				if(upgradeCountElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeCountElement, SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_NUMBER_CONFIG_TAG);
					upgradeCountElement.SetText(GetNewStorageCapacity().ToString());
				}
				
				CTextImageElement upgradeLabelElement = upgradeScene.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_LABEL, true);
				if(upgradeLabelElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeLabelElement, SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_LABEL_CONFIG_TAG);
				}
				
				//Tutorial arrow
				CRenderElement iapArrowRenderElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_TUTORIAL_ARROW);
				// The tutorial arrow is animated only if the schema contains it. The animation
				// always plays, and the arrow is drawn at half scale, moved 10 units on each axis.
				if(iapArrowRenderElement != null)
				{
					// show the animator
					CAnimatorHelper arrowDown = SCSchemaManager.Instance.LoadAnimationForElement(iapArrowRenderElement, uiScene.renderScene, SC_TUTORIAL_ARROW_ANIMATOR_JSON, string.Empty, SC_COMMON_GRAPHICS, true, 0);
					arrowDown.AlwaysPlay = true;
					
					//The arrow image needs to be scaled down a bit
					CPoint currentScale = iapArrowRenderElement.GetScaleValue();
					iapArrowRenderElement.SetScaleValue(CGeometry.CPointMake(currentScale.x*0.5f, currentScale.y*0.5f));
					
					//The arrow image needs to be offset down and to the right a little bit for pointing purposes
					CRect tempFrame = iapArrowRenderElement.GetFrame();
					iapArrowRenderElement.SetFrame(CGeometry.CRectMake(tempFrame.origin.x +10, tempFrame.origin.y+10, tempFrame.size.width, tempFrame.size.height), false);
				}
			}
		}


		/// <summary>
		/// Updates the store wooden cabinet scene.
		/// Call this when the scene is diaplyed or when the quantity of the cabinet has been changed
		/// e.g. collectible1 has been increased)
		/// </summary>
		public void UpdateStoreWoodenCabinetScene()
		{
			//Determine if the next level is even available
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement storageScene2 = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			// The collectible labels and ticks are refreshed only while a higher level exists.
			// Otherwise the panel is closed.
			if(CanUpgradeStorageCapacity() == true)
			{
				//Update Collectible counts
				if(storageScene2 != null)
				{
					CTextImageElement collectible1CurrentCountElement = storageScene2.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT, true);
					collectible1CurrentCountElement.SetText(GetCountOfCollectible1UserHave().ToString());

					CTextImageElement collectible1RequiredCountElement = storageScene2.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY, true);
					collectible1RequiredCountElement.SetText(" /" + GetCountOfCollectible1UserNeed().ToString());

					CTextImageElement collectible2CurrentCountElement = storageScene2.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT, true);
					collectible2CurrentCountElement.SetText(GetCountOfCollectible2UserHave().ToString());
					
					CTextImageElement collectible2RequiredCountElement = storageScene2.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY, true);
					collectible2RequiredCountElement.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());
					
					bool wasBothCollectiblesMet = true;
					
					//Collectible 1
					if(GetCountOfCollectible1UserHave() >= GetCountOfCollectible1UserNeed())
					{
						ShowCollectible1TickMark(true);
						ShowCollectible1InstantPurchase(false);
						collectible1CurrentCountElement.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
					}
					else
					{
						ShowCollectible1TickMark(false);
						ShowCollectible1InstantPurchase(true);
						wasBothCollectiblesMet = false;
						collectible1CurrentCountElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					
					//Collectible 2
					if(GetCountOfCollectible2UserHave() >= GetCountOfCollectible2UserNeed())
					{
						ShowCollectible2TickMark(true);
						ShowCollectible2InstantPurchase(false);
						collectible2CurrentCountElement.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
					}
					else
					{
						ShowCollectible2TickMark(false);
						ShowCollectible2InstantPurchase(true);
						wasBothCollectiblesMet = false;
						collectible2CurrentCountElement.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					
					// UpdateUpgradeButton activates the button whatever flag it receives, so the
					// button stays usable even when the counts fall short and UpgradeStorage falls
					// back to the cash prompt.
					UpdateUpgradeButton(wasBothCollectiblesMet);
				}
			}
			else
			{
				//We shouldn't be able to see the upgrade storage at all; on iPad it only moves when it is open
				CRenderElement dontUpgradeSwipeButtonElement = storageScene2 != null ? storageScene2.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_DONT_UPGRADE_SWIPE_BUTTON) : null;
				// On phones the overlay is always hidden at max level. On iPad the panel is moved
				// up only when its X button is visible, meaning the panel is currently open, so a
				// closed panel is not moved twice.
				if(SCUtilities.IsDeviceIPad() == false || (dontUpgradeSwipeButtonElement != null && dontUpgradeSwipeButtonElement.IsVisible()))
				{
					UpgradeStorageMoveUp();
				}
			}
			
			//Update the main count
			int currentCountValue = (int)GetCurrentStorageCapacityCount();
			int maxCountValue = (int)GetCurrentStorageCapacity();
			
			CTextImageElement storageCountElement = storageScene.ChildWithTag<CTextImageElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_STORAGE_COUNT_LABEL, true);
			// This shows the summed ingredient counts first and then the storage object's
			// capacity. For example, 30 stored in a 60 capacity cabinet reads "30 / 60".
			storageCountElement.SetText(maxCountValue.ToString() + " / " + currentCountValue.ToString());

			if(storageScene2 != null)
			{
				CTextImageElement storageUpgradeCountElement = storageScene2.ChildWithTag<CTextImageElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES, true);
				if(storageUpgradeCountElement != null)
				{
					if(SCUtilities.IsDeviceIPad() == true)
					{
						storageUpgradeCountElement.SetText(GetNewStorageCapacity().ToString());
					}
					else
					{
						string localizedString = CLocalizationManager.Instance().GetLocalizedStringForKey(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL_FORMAT_STRING);
						storageUpgradeCountElement.SetText(localizedString.CStringWithFormat(GetNewStorageCapacity()));
					}
				}
			}

			CProgressElement smoothBarElement = storageScene.ChildWithTag<CProgressElement>(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_SMOOTH_BAR, true);
			// The bar gets the stored total divided by capacity, times 100. For example, 30 of 60
			// gives 50. A capacity of 0 makes the float division give Infinity, or NaN when both
			// are zero, instead of throwing.
			smoothBarElement.SetValue(((float)maxCountValue /(float)currentCountValue) * 100.0f);
		}


		/// <summary>
		/// Dispatches a pressed button tag, plays the tap sound for known buttons, and always
		/// forwards the tag to the dialog scene afterwards, including tags not handled here.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
			case SC_CLOSE_BUTTON_TAG:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				CloseDialog(null);
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_TOP_UPGRADE_BUTTON_SLOT_UPGRADE_BUTTON:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				UpgradeStorage();
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON_UPGRADE_SWIPE_BUTTON:
			{
			SCAudioManager.SC_PLAY_SFX("tap");
				
				// The swipe buttons check for a higher level again, so at max level a tap only
				// plays the sound.
				if(CanUpgradeStorageCapacity() == true)
				{
					UpgradeStorageMoveDown();
				}
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_DO_NOT_UPGRADE_SWIPE_BUTTON_DONT_UPGRADE_SWIPE_BUTTON:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				// Both close buttons and the instant button only collapse or hide the panel; none
				// of them starts an upgrade.
				UpgradeStorageMoveUp();
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_UPGRADE_SWIPE_BUTTON:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				if(CanUpgradeStorageCapacity() == true)
				{
					UpgradeStorageMoveDown();
				}
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_DO_NOT_UPGRADE_SWIPE_BUTTON:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				UpgradeStorageMoveUp();
			}
				break;
			//The insta upgrade button
			case SC_STORE_WOODEN_CABINET_SCENE_INSTANT_UPGRADE_BUTTON:
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				UpgradeStorageMoveUp();
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS:
			{
				// Switching to the tab that is already selected does nothing, not even play the
				// sound, which avoids rebuilding the tab state needlessly.
				if( mCurrentTab != SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN )
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN;
					UpdateList();
				}
			}
				break;
			case SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES:
			{
				if( mCurrentTab != SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN )
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN;
					UpdateList();
				}
			}
				break;
			default:
				break;
			}

			// This runs after every case, so the dialog's own handling, such as closing on the
			// close tag, also sees each tag.
			dialogScene.HandleButtonAction(inButtonTag);
		}

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		/// <param name="inObject">string</param>
		public void CloseDialog(object inObject)
		{
			// The argument is ignored. The signature matches the callback shape ShowInstantDialog
			// takes.
			dialogScene.CloseDialog();
		}

		/// <summary>
		/// Raises the close button tapped event.
		/// Called from generic dialog code after close animation have ended
		/// </summary>
		public void OnCloseButtonTapped()
		{
			// Used as the instant dialog's close callback. On iPad it re-enables the lists that
			// UpgradeStorage disabled before opening the prompt.
			if(SCUtilities.IsDeviceIPad())
			{
				EnableList( true );
			}
		}
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Refreshes the wooden cabinet.
		/// </summary>
		public void RefreshWoodenCabinet()
		{
			// The ID lists are rebuilt first, because both the labels and the list cells read
			// their counts through them.
			SetupWoodenCabinetListData();
			UpdateStoreWoodenCabinetScene();
			ReloadAllListData();
		}

		/// <summary>
		/// Reloads the all list data.
		/// </summary>
		public void ReloadAllListData()
		{
			// Both lists are reloaded, not just the visible one, so switching tabs later shows
			// current data. The lookups assume SetupWoodenCabinetItemScene has already created
			// them.
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement subScene = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER);
			
			CListElement storageListElement = subScene.ChildWithTag<CListElement>(SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG, true);
			storageListElement.ReloadData(false, 500.0f, false, 0.3f);

			storageListElement = subScene.ChildWithTag<CListElement>(SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG, true);
			storageListElement.ReloadData(false, 500.0f, false, 0.3f);
		}
		
		public void SelectTabWithItemsAsCurrent()
		{
			// The crops tab is chosen by default and stays chosen when both lists are empty. The
			// trees tab wins only when crops are empty and trees are not.
			mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN;
			if(mWoodenCabinetCropItemIDList.Count > 0)
			{
				mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN;
			}
			else if(mWoodenCabinetTreeItemIDList.Count > 0)
			{
				mCurrentTab = SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN;
			}
		}

		public void UpdateList()
		{
			// The order matters. Both tabs are cleared before the current one is set on, and both
			// lists are hidden before the selected one is shown.
			ResetAllTabs();
			SetCurrentTab();
			ShowSelectedList();
		}

		/// <summary>
		/// hides tick or down arrow behind crops/trees tab buttons in the top of the storage scene
		/// </summary>
		public void ResetAllTabs()
		{
			// Turns both tab controls off and returns their sprite masks to graphics index 0.
			// SetCurrentTab then sets index 1 on the selected one. The control lookups are not
			// null-checked.
			CRenderElement cabinetScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			if (cabinetScene != null)
			{
				//Since these buttons are On/Off control buttons, they take on the child's graphics based on state!
				
				//Crops
				COnOffControl cropsCategoryButton = Neuron.CRenderElement_Ext.ChildWithTag<COnOffControl>(cabinetScene, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS, true);  //This is the UI control element
				cropsCategoryButton.SetState(false);
				
				CRenderElement cropsCategorySpriteMask = cabinetScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS_BUTTON);  //This is the sprite (of control elem) in which the graphics mask is
				
				if (cropsCategorySpriteMask != null)
				{
					cropsCategorySpriteMask.SetCurrentGraphicsIndex(0);
				}
				
				//Trees
				COnOffControl treesCategoryButton = Neuron.CRenderElement_Ext.ChildWithTag<COnOffControl>(cabinetScene, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES, true);
				treesCategoryButton.SetState(false);
				
				CRenderElement treesCategorySpriteMask = cabinetScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES_BUTTON);
				if (treesCategorySpriteMask != null)
				{
					treesCategorySpriteMask.SetCurrentGraphicsIndex(0);
				}
			}
		}

		public void SetCurrentTab()
		{
			// Only the two tab tags are handled. Any other value leaves both tabs in the off state
			// ResetAllTabs set.
			switch(mCurrentTab)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN:
			{
				CRenderElement cabinetScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
				if (cabinetScene != null)
				{
					COnOffControl cropsCategoryButton = Neuron.CRenderElement_Ext.ChildWithTag<COnOffControl>(cabinetScene, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS, true);
					cropsCategoryButton.SetState(true);
					
					CRenderElement cropsCategorySpriteMask = cabinetScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_CROPS_BUTTON);
					if (cropsCategorySpriteMask != null)
					{
						cropsCategorySpriteMask.SetCurrentGraphicsIndex(1);
					}
				}
			}
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN:
			{
				CRenderElement cabinetScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
				if (cabinetScene != null)
				{
					COnOffControl treesCategoryButton = Neuron.CRenderElement_Ext.ChildWithTag<COnOffControl>(cabinetScene, SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES, true);
					treesCategoryButton.SetState(true);
					
					CRenderElement treesCategorySpriteMask = cabinetScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER_BUTTON_TREES_BUTTON);
					if (treesCategorySpriteMask != null)
					{
						treesCategorySpriteMask.SetCurrentGraphicsIndex(1);
					}
				}
			}
				break;
			}
		}

		public void ShowSelectedList()
		{
			// Hides both lists first and then shows the one matching mCurrentTab. Any other tab
			// value leaves both hidden.
			HideAllList();
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement subScene = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER);
			
			switch (mCurrentTab)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_CROPS_LIST_TAB_BTN:
				subScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG).SetIsVisible(true);
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_TREES_LIST_TAB_BTN:
				subScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG).SetIsVisible(true);
				break;
			}
		}

		/// <summary>
		/// hides all list and corresponding tab button
		/// </summary>
		public void HideAllList()
		{
			// Neither list lookup is null-checked, so both lists must have been created before
			// this runs.
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement subScene = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER);
			
			subScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG).SetIsVisible(false);
			subScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG).SetIsVisible(false);
		}

		/// <summary>
		/// enable all lists
		/// </summary>
		public void EnableList( bool isEnable )
		{
			// Only lists that are currently visible are enabled or disabled, so the hidden tab's
			// list keeps its previous enabled state.
			CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
			CRenderElement subScene = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SUB_SCENE_WRAPPER);
			
			CListElement Listelement = subScene.ChildWithTag<CListElement>(SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG, true);
			if( Listelement != null && Listelement.renderElement.IsVisible() )
			{
				Listelement.SetListEnable( isEnable );
			}
			
			Listelement = subScene.ChildWithTag<CListElement>(SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG, true);
			if( Listelement != null && Listelement.renderElement.IsVisible() )
			{
				Listelement.SetListEnable( isEnable );
			}
		}


		public void SetupWoodenCabinetListData()
		{
			// The crop list is cleared in place, while the tree list is replaced with a new
			// instance. Either way, both start empty before the dictionary is read.
			mWoodenCabinetCropItemIDList.Clear();
			mWoodenCabinetTreeItemIDList = new List<int>();
			
			Dictionary<uint, uint> woodenCabinetAvailableIngredients = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
			
			foreach(KeyValuePair<uint, uint> kvp in woodenCabinetAvailableIngredients)
			{
				// Entries with key 0 or count 0 are skipped, and so are IDs with no game entity.
				// Such items show in neither tab.
				if(kvp.Key != 0 && kvp.Value != 0)
				{
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(kvp.Key);
					if(gameEntity != null)
					{
						int entityType = (int)gameEntity.GetEntitySubType();
						// Vegetable and fruit subtypes go to the crops tab. Every other subtype
						// goes to the trees tab.
						if(entityType == (int)SCGameEntityTypes.eSCGameEntitySubTypeVegetable ||
							entityType == (int)SCGameEntityTypes.eSCGameEntitySubTypeFruit)
						{
							mWoodenCabinetCropItemIDList.Add((int)kvp.Key);
						}
						else
						{
							mWoodenCabinetTreeItemIDList.Add((int)kvp.Key);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// True when the storage capacity is below the next level's capacity. With levels 50, 75
		/// and 100 and a capacity of 75, the next level is 100, so this is true. At 100 the lookup
		/// falls back to 100, so it is false. An empty level list gives 0, which is false.
		/// </summary>
		public bool CanUpgradeStorageCapacity()
		{
			//Determine if the next level is even available
			bool storageUpgradeAvailable = false;
			if(GetCurrentStorageCapacityCount() < GetNewStorageCapacity())
			{
				storageUpgradeAvailable = true;
			}
			
			return storageUpgradeAvailable;
		}
		
		/// <summary>
		/// The flag is not read. Whenever the panel and its button exist, the button is set active.
		/// </summary>
		public void UpdateUpgradeButton(bool inState)
		{
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			if (upgradeScene != null)
			{
				CControlElement upgradeButtonElement = upgradeScene.ChildWithTag<CControlElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BUTTON, true);
				
				if(upgradeButtonElement != null)
				{
					upgradeButtonElement.SetIsActive( true );
				}
			}
		}

		
		public void PurchaseCollectible1ByCash()
		{
			// The cost is (needed minus held) times the collectible's cash price. When cash falls
			// short, the in-app cash scene opens and nothing is spent.
			if(SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible1InstantCash())
			{
				SCUserDetailsManager.Instance.SpendCash((int)GetCollectible1InstantCash(), true);
				// Only the missing amount is added. For example, 2 held and 5 needed adds 3, and
				// the labels are then refreshed.
				SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave());

				UpdateStoreWoodenCabinetScene();
			}
			else
			{
				//User doesn't have enough cash so show them the IAP screen
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		/// <summary>
		/// Mirrors PurchaseCollectible1ByCash for the second required collectible.
		/// </summary>
		public void PurchaseCollectible2ByCash()
		{
			if(SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible2InstantCash())
			{
				SCUserDetailsManager.Instance.SpendCash((int)GetCollectible2InstantCash(), true);
				SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave());
				UpdateStoreWoodenCabinetScene();
			}
			else
			{
				//User doesn't have enough cash so show them the IAP screen
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		
		//Engage Upgrade
		public void UpgradeStorage()
		{
			//Eligibility should have already been checked by the UI buttons
			uint instaCashAmount = GetCollectible1InstantCash() + GetCollectible2InstantCash();
			
			// A nonzero total means at least one collectible falls short, so a cash prompt is
			// shown instead of upgrading directly.
			if(instaCashAmount > 0)
			{
				// The upgrade event is sent before the prompt, with false as its last argument;
				// the direct branch below sends true.
				SCEventManager.Instance.SendStorageUpgradeEvents(2, (int)GetNewStorageCapacity(), false);
				
				// Only the collectibles that still cost cash are listed, so the prompt shows one
				// or two types.
				List<int> collectibleTypeList = new List<int>();
				if(GetCollectible1InstantCash() > 0)
				{
					collectibleTypeList.Add((int)GetCollectible1ItemType());
				}
				if(GetCollectible2InstantCash() > 0)
				{
					collectibleTypeList.Add((int)GetCollectible2ItemType());
				}

				// Set events globals for Wooden Cabinet Upgrade insight
				SCEventManager.Instance.SetBypassGlobalVariables("Vegitable Rack Upgrade", 8);

				// The lists are disabled while the prompt is open. InstantUpgradeStorage or
				// OnCloseButtonTapped turns them back on on iPad.
				EnableList( false );
				//Setup dialog style prompt
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantUpgrade, instaCashAmount, collectibleTypeList, InstantUpgradeStorage, CloseDialog, OnCloseButtonTapped);
			}
			else
			{
				//Fire off event
				SCEventManager.Instance.SendStorageUpgradeEvents(2, (int)GetNewStorageCapacity(), true);
				
				//Wipeout collectibles given to upgrade
				SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed());
				// This branch means both shortfalls are zero, so the full needed amount of each
				// collectible is consumed.
				SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed());
				
				//Perform the upgrade
				SCStorageObject storageGameobjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);
				// The new capacity must be set on the storage object before it is copied to game
				// state, because the game-state maximum is read back from the object.
				storageGameobjectRef.SetStorageCapacity(GetNewStorageCapacity());
				SCGameStateManager.Instance.SetMaxWoodenCabinetIngredientsCount((int)storageGameobjectRef.GetStorageCapacity());
				UpdateStoreWoodenCabinetScene();
				// After the labels are refreshed, the game scene is told to update its storages so
				// that views outside this dialog pick up the new capacity.
				SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
			}
		}
		
		//Engage instant Upgrade
		public void InstantUpgradeStorage(object inObject)
		{
			// This is the instant dialog's confirm callback. It re-enables the lists on iPad,
			// mirroring OnCloseButtonTapped.
			if(SCUtilities.IsDeviceIPad())
			{
				EnableList( true );
			}
			// Collectible
			SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), Mathf.Min(GetCountOfCollectible1UserHave(), GetCountOfCollectible1UserNeed()));
			SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), Mathf.Min(GetCountOfCollectible2UserHave(), GetCountOfCollectible2UserNeed()));
			
			SCStorageObject storageGameobjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);
			
			//Cash
			uint cashDeduction = GetCollectible1InstantCash() + GetCollectible2InstantCash();
			
			//Send event
			SCGameEntity storageGameEntityRef = storageGameobjectRef.GetGameEntityRef();
			// The cash total is passed to the analytics event together with the storage entity's
			// name. No SpendCash call is made in this method.
			SCEventManager.Instance.SendInstantOptionUsedEvent(5, storageGameEntityRef.GetEntityName(), (int)cashDeduction);
			
			//Perform the upgrade
			storageGameobjectRef.SetStorageCapacity(GetNewStorageCapacity());
			// The same capacity and game-state sequence as UpgradeStorage's direct branch, then
			// the refresh of this dialog and of the game scene storages.
			SCGameStateManager.Instance.SetMaxWoodenCabinetIngredientsCount((int)storageGameobjectRef.GetStorageCapacity());
			UpdateStoreWoodenCabinetScene();
			SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
		}
		
		/// <summary>
		/// Opens the upgrade panel. On iPad it slides the panel and reveals its details; on phones
		/// it disables the lists and shows the overlay.
		/// </summary>
		public void UpgradeStorageMoveDown()
		{
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			if (upgradeScene != null)
			{
				if(SCUtilities.IsDeviceIPad() == true)
				{
					CRenderElement upgradeSceneBottomPanel = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BG);
					CRect upgradeSceneBottomPanelFrame = upgradeSceneBottomPanel.GetFrame();
					CRect upgradeSceneFrame = upgradeScene.GetFrame();
					
					CMoveAnimation newMove = new CMoveAnimation();
					// The move is relative to the current frame. For example, with a background
					// 200 high the panel's y grows by 190. UpgradeStorageMoveUp subtracts the same
					// amount, so the two must alternate to return to the start.
					newMove.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(upgradeSceneFrame.origin.x, upgradeSceneFrame.origin.y + upgradeSceneBottomPanelFrame.size.height - 10));
					upgradeScene.AddAnimation(newMove);
					newMove.SetHandlerTarget(this);
					// The end selector is registered with this object as handler target.
					// MoveDownAnimEnded has an empty body, so completion triggers nothing.
					newMove.SetAnimationDidEndSelector(MoveDownAnimEnded);
					
					//Hide the top arrow
					CRenderElement upgradeArrowRenderElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_ARROW);
					if(upgradeArrowRenderElement != null)
					{
						upgradeArrowRenderElement.SetIsVisible(false);
					}
					
					//Hide the label
					CRenderElement upgradeLabelImageElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL);
					if(upgradeLabelImageElement != null)
					{
						upgradeLabelImageElement.SetIsVisible(false);
					}
					
					//Restore the X button
					CRenderElement dontUpgradeSwipeButtonElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_DONT_UPGRADE_SWIPE_BUTTON);
					if(dontUpgradeSwipeButtonElement != null)
					{
						// A visible X button is what UpdateStoreWoodenCabinetScene checks on iPad
						// to decide that the panel is open.
						dontUpgradeSwipeButtonElement.SetIsVisible(true);
					}
					
					//Show Collectible 1 count
					CTextImageElement tagCollectible1TextCurrent = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT, true);
					if(tagCollectible1TextCurrent != null)
					{
						tagCollectible1TextCurrent.renderElement.SetIsVisible(true);
					}
					
					//Show Collectible 1 required count
					CTextImageElement tagCollectible1Text = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY, true);
					if(tagCollectible1Text != null)
					{
						tagCollectible1Text.renderElement.SetIsVisible(true);
					}
					
					//Show Collectible 2 count
					CTextImageElement tagCollectible2TextCurrent = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT, true);
					if(tagCollectible2TextCurrent != null)
					{
						tagCollectible2TextCurrent.renderElement.SetIsVisible(true);
					}
					
					//Show Collectible 2 required count
					CTextImageElement tagCollectible2Text = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY, true);
					if(tagCollectible2Text != null)
					{
						tagCollectible2Text.renderElement.SetIsVisible(true);
					}
					
					//Show Required Collectibles text
					CTextImageElement tagCharCollectible = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL, true);
					if(tagCharCollectible != null)
					{
						tagCharCollectible.renderElement.SetIsVisible(true);
					}
					
					//Show Upgrade Capacity text
					CTextImageElement tagCharUC = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL, true);
					if(tagCharUC != null)
					{
						tagCharUC.renderElement.SetIsVisible(true);
					}
					
					//Show Storage UPgrade new result number
					CTextImageElement tagCharTextStorageCurrentCapcity = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES, true);
					if(tagCharTextStorageCurrentCapcity != null)
					{
						tagCharTextStorageCurrentCapcity.renderElement.SetIsVisible(true);
					}
					
					CControlElement upgradeButtonElement = upgradeScene.ChildWithTag<CControlElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BUTTON, true);
					if(upgradeButtonElement != null)
					{
						upgradeButtonElement.renderElement.SetIsVisible(true);
					}
					
					CRenderElement tagCollectible1Image = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_IMAGE);
					if(tagCollectible1Image != null)
					{
						tagCollectible1Image.SetIsVisible(true);
					}
					CRenderElement tagCollectible2Image = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_IMAGE);
					if(tagCollectible2Image != null)
					{
						tagCollectible2Image.SetIsVisible(true);
					}
				}
				else
				{
					// On phones the overlay covers the lists, so they are disabled before the
					// panel is shown.
					EnableList( false );
					upgradeScene.SetIsVisible(true);
				}
			}
		}
		
		/// <summary>
		/// Closes the upgrade panel, undoing UpgradeStorageMoveDown: a reverse slide with the
		/// details hidden on iPad, or hiding the overlay on phones.
		/// </summary>
		public void UpgradeStorageMoveUp()
		{
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			if (upgradeScene != null)
			{
				if(SCUtilities.IsDeviceIPad() == true)
				{
					CRenderElement upgradeSceneBottomPanel = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BG);
					CRect upgradeSceneBottomPanelFrame = upgradeSceneBottomPanel.GetFrame();
					CRect upgradeSceneFrame = upgradeScene.GetFrame();
					
					CMoveAnimation newMove = new CMoveAnimation();
					// This subtracts the same background height less 10 that MoveDown added,
					// returning the panel to its collapsed position.
					newMove.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, CGeometry.CPointMake(upgradeSceneFrame.origin.x, upgradeSceneFrame.origin.y - upgradeSceneBottomPanelFrame.size.height + 10));
					upgradeScene.AddAnimation(newMove);
					newMove.SetHandlerTarget(this);
					newMove.SetAnimationDidEndSelector(MoveUpAnimEnded);
					
					//Restore the top arrow
					CRenderElement upgradeArrowRenderElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_ARROW);
					if(upgradeArrowRenderElement != null)
					{
						upgradeArrowRenderElement.SetIsVisible(true);
					}
					
					//Restore the label
					CRenderElement upgradeLabelImageElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_CURRENT_CAPACITY_TEXT_LABEL);
					if(upgradeLabelImageElement != null)
					{
						upgradeLabelImageElement.SetIsVisible(true);
					}
					
					//Hide the X button
					CRenderElement dontUpgradeSwipeButtonElement = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_DONT_UPGRADE_SWIPE_BUTTON);
					if(dontUpgradeSwipeButtonElement != null)
					{
						// Hiding the X button marks the panel as closed for the iPad check in
						// UpdateStoreWoodenCabinetScene.
						dontUpgradeSwipeButtonElement.SetIsVisible(false);
					}
					
					//Hide Collectible 1 count
					CTextImageElement tagCollectible1TextCurrent = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY_CURRENT, true);
					if(tagCollectible1TextCurrent != null)
					{
						tagCollectible1TextCurrent.renderElement.SetIsVisible(false);
					}
					
					//Hide Collectible 1 required count
					CTextImageElement tagCollectible1Text = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_QUANTITY, true);
					if(tagCollectible1Text != null)
					{
						tagCollectible1Text.renderElement.SetIsVisible(false);
					}
					
					//Hide Collectible 2 count
					CTextImageElement tagCollectible2TextCurrent = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY_CURRENT, true);
					if(tagCollectible2TextCurrent != null)
					{
						tagCollectible2TextCurrent.renderElement.SetIsVisible(false);
					}
					
					//Hide Collectible 2 required count
					CTextImageElement tagCollectible2Text = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_QUANTITY, true);
					if(tagCollectible2Text != null)
					{
						tagCollectible2Text.renderElement.SetIsVisible(false);
					}
					
					//Hide Required Collectibles text
					CTextImageElement tagCharCollectible = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_REQUIRED_LABEL, true);
					if(tagCharCollectible != null)
					{
						tagCharCollectible.renderElement.SetIsVisible(false);
					}
					
					//Hide Upgrade Capacity text
					CTextImageElement tagCharUC = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(upgradeScene, SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_CAPACITY_LABEL, true);
					if(tagCharUC != null)
					{
						tagCharUC.renderElement.SetIsVisible(false);
					}
					
					//Hide Current Capacity Value
					CTextImageElement tagCharTextStorageCurrentCapcity = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, SC_STORAGE_SLOT_UPGRADE_STATUS_NUMBER_OF_UPGRADES, true);
					if(tagCharTextStorageCurrentCapcity != null)
					{
						tagCharTextStorageCurrentCapcity.renderElement.SetIsVisible(false);
					}
					
					CControlElement upgradeButtonElement = upgradeScene.ChildWithTag<CControlElement>(SC_STORAGE_SLOT_UPGRADE_STATUS_UPGRADE_BUTTON, true);
					if(upgradeButtonElement != null)
					{
						upgradeButtonElement.renderElement.SetIsVisible(false);
					}
					
					CRenderElement tagCollectible1Image = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_IMAGE);
					if(tagCollectible1Image != null)
					{
						tagCollectible1Image.SetIsVisible(false);
					}
					CRenderElement tagCollectible2Image = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_IMAGE);
					if(tagCollectible2Image != null)
					{
						tagCollectible2Image.SetIsVisible(false);
					}
				}
				else
				{
					// Lists are re-enabled before the overlay is hidden.
					EnableList( true );
					upgradeScene.SetIsVisible(false);

					//Show the upgrade slot bar icon
					CRenderElement storageScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_STORAGE_SCENE_WRAPPER);
					CRenderElement upgradeUpgradeButtonElement = storageScene.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON);
					CTextImageElement upgradeUpgradeButtonLabelElement = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageScene, SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER_UPGRADE_SWIPE_BUTTON_TEXT, true);
					if(upgradeUpgradeButtonElement != null)
					{
						// The storage scene's swipe button and its text are shown only while a
						// higher level exists, so at max level nothing invites a new upgrade.
						upgradeUpgradeButtonElement.SetIsVisible(CanUpgradeStorageCapacity());
					}
					
					if(upgradeUpgradeButtonLabelElement != null)
					{
						upgradeUpgradeButtonLabelElement.renderElement.SetIsVisible(CanUpgradeStorageCapacity());
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the down animation ended.
		/// </summary>
		/// <param name="inObject">In object.</param>
		public void MoveDownAnimEnded(object inObject)
		{

		}
		
		/// <summary>
		/// Moves the up animation ended.
		/// </summary>
		/// <param name="inObject">In object.</param>
		public void MoveUpAnimEnded(object inObject)
		{

		}


		//Purchase Buttons
		public void ShowCollectible1TickMark(bool inState)
		{
			// Does nothing if the panel is missing. The tick child itself is not null-checked once
			// the panel is found.
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			if (upgradeScene != null)
			{
				CRenderElement tagCollectible1PurchaseTickMark = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_1_TICK_MARK_IMAGE);
				tagCollectible1PurchaseTickMark.SetIsVisible(inState);
			}
		}
		
		//collectible2
		public void ShowCollectible2TickMark(bool inState)
		{
			// Mirrors ShowCollectible1TickMark for the second collectible's tick.
			CRenderElement upgradeScene = renderElement.ChildWithTag(SC_STORE_WOODEN_CABINET_SCENE_TOP_UPGRADE_WRAPPER);
			if (upgradeScene != null)
			{
				CRenderElement tagCollectible2PurchaseTickMark = upgradeScene.ChildWithTag(SC_STORAGE_SLOT_UPGRADE_STATUS_COLLECTIBLE_2_TICK_MARK_IMAGE);
				tagCollectible2PurchaseTickMark.SetIsVisible(inState);
			}
		}

		//Crop1
		public void ShowCollectible1InstantPurchase(bool inState)
		{
		}
		
		//Crop2
		public void ShowCollectible2InstantPurchase(bool inState)
		{
		}
		#endregion
		
		#region PRIVATE METHODS
		//Collectible 1
		public uint GetCollectible1ItemType()
		{
			uint collectibleType = 0;
			// The storage object's entity is cast to SCUtilityItem. A missing object or a
			// different entity type makes this line throw.
			SCUtilityItem utilityItem = (SCUtilityItem)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID).GetGameEntityRef();
			// The first required collectible of the cabinet entity is used;
			// GetCollectible2ItemType reads the second.
			collectibleType = utilityItem.GetRequiredCollectibleItems()[0];
			
			return collectibleType;
		}
		//Collectible 2
		public uint GetCollectible2ItemType()
		{
			uint collectibleType = 0;
			SCUtilityItem utilityItem = (SCUtilityItem)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID).GetGameEntityRef();
			collectibleType = utilityItem.GetRequiredCollectibleItems()[1];
			
			return collectibleType;
		}
		
		//Collectible 1
		public int GetCountOfCollectible1UserHave()
		{
			int count = 0;
			// This is the player's held count from user details, not from the cabinet.
			count = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible1ItemType());
			return count;
		}
		
		public int GetCountOfCollectible1UserNeed()
		{
			int count = 0;
			
			// Looks up the storage object and its upgrade levels to find what the next level
			// requires of the first collectible.
			SCStorageObject storageGameObjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);
			SCUtilityItem utilityItem = (SCUtilityItem)storageGameObjectRef.GetGameEntityRef();
			uint storageGameObjectCapacity = storageGameObjectRef.GetStorageCapacity();
			
			List<SCStorageUpgrade> storageUpgradeList = utilityItem.GetUpgradeStates();
			uint maxStorageUpgradeLevels = (uint)storageUpgradeList.Count;
			
			//Determines which upgrade level we're on currently
			int i = 0;
			// Stops at the first level whose capacity exceeds the current one. For example, with
			// levels 50, 75 and 100 and a capacity of 60, i is 1.
			for(i = 0; i < storageUpgradeList.Count; i++)
			{
				if(storageGameObjectCapacity < storageUpgradeList[i].mCapacity)
				{
					break;
				}
			}
			
			// At max capacity i equals the level count, so the last level's requirement is used.
			// With no levels the result stays 0.
			if(i < maxStorageUpgradeLevels)
			{
				count = (int)storageUpgradeList[i].mCollectiblesRequired[0];
			}
			else if(maxStorageUpgradeLevels > 0)
			{
				//Default to the last level if for whatever reason we're at MAX
				count = (int)storageUpgradeList[(int)maxStorageUpgradeLevels - 1].mCollectiblesRequired[0];
			}
			return count;
		}
		
		//Collectible 2
		public int GetCountOfCollectible2UserHave()
		{
			int count = 0;
			// The held count of the second collectible, read from user details like the first.
			count = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible2ItemType());
			return count;
		}
		
		/// <summary>
		/// Same level search as GetCountOfCollectible1UserNeed, but reading the second entry of the
		/// requirement.
		/// </summary>
		public int GetCountOfCollectible2UserNeed()
		{
			int count = 0;
			
			SCStorageObject storageGameObjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);
			SCUtilityItem utilityItem = (SCUtilityItem)storageGameObjectRef.GetGameEntityRef();
			uint storageGameObjectCapacity = storageGameObjectRef.GetStorageCapacity();
			
			List<SCStorageUpgrade> storageUpgradeList = utilityItem.GetUpgradeStates();
			uint maxStorageUpgradeLevels = (uint)storageUpgradeList.Count;
			
			//Determines which upgrade level we're on currently
			int i = 0;
			for(i = 0; i < storageUpgradeList.Count; i++)
			{
				if(storageGameObjectCapacity < storageUpgradeList[i].mCapacity)
				{
					break;
				}
			}
			
			if(i < maxStorageUpgradeLevels)
			{
				count = (int)storageUpgradeList[i].mCollectiblesRequired[1];
			}
			else if(maxStorageUpgradeLevels > 0)
			{
				//Default to the last level if for whatever reason we're at MAX
				count = (int)storageUpgradeList[(int)maxStorageUpgradeLevels - 1].mCollectiblesRequired[1];
			}
			return count;
		}
		
		//Collectible 1
		public uint GetCollectible1InstantCash()
		{
			// The cash is only charged for a shortfall. For example, 5 needed, 2 held and a price
			// of 3 gives 9; holding 5 or more gives 0.
			if(GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave() > 0)
			{
				SCGameEntity c1GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType());
				return (uint)((GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave())*c1GameEntity.GetPriceCash());
			}
			
			return 0;
		}
		
		//Collectible 2
		public uint GetCollectible2InstantCash()
		{
			// Same shortfall-times-price rule for the second collectible.
			if(GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave() > 0) 
			{
				SCGameEntity c2GameEntity = SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType());
				return (uint)((GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave())*c2GameEntity.GetPriceCash());
			}
			
			return 0;
		}
		
		
		/// <summary>
		/// Returns the sum of the stored counts of every item in both ID lists, not the storage
		/// object's capacity. It depends on SetupWoodenCabinetListData having filled the lists.
		/// </summary>
		public uint GetCurrentStorageCapacity()
		{
			uint tempInt = 0;
			
			Dictionary<uint, uint> woodenCabinetList = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
			foreach(int key in mWoodenCabinetCropItemIDList)
			{
				int tempKey = key;
				// The dictionary indexer throws KeyNotFoundException if an ID in the lists has
				// since left the game-state dictionary.
				tempInt += woodenCabinetList[(uint)tempKey];
			}
			
			foreach(int key in mWoodenCabinetTreeItemIDList)
			{
				int tempKey = key;
				tempInt += woodenCabinetList[(uint)tempKey];
			}
			
			return tempInt;
		}
		
		/// <summary>
		/// Returns the capacity of the first level above the current capacity, or the last level's
		/// capacity at max, or 0 with no levels. For example, with levels 50, 75 and 100 and a
		/// capacity of 50, it returns 75.
		/// </summary>
		public uint GetNewStorageCapacity()
		{
			uint newCapacity = 0;
			
			SCStorageObject storageGameObjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);
			SCUtilityItem utilityItem = (SCUtilityItem)storageGameObjectRef.GetGameEntityRef();
			uint storageGameObjectCapacity = storageGameObjectRef.GetStorageCapacity();
			
			List<SCStorageUpgrade> storageUpgradeList = utilityItem.GetUpgradeStates();
			uint maxStorageUpgradeLevels = (uint)storageUpgradeList.Count;
			
			//Determines which upgrade level we're on currently
			int i = 0;
			for(i = 0; i < storageUpgradeList.Count; i++)
			{
				if(storageGameObjectCapacity < storageUpgradeList[i].mCapacity)
				{
					break;
				}
			}
			
			if(i < maxStorageUpgradeLevels)
			{
				newCapacity = storageUpgradeList[i].mCapacity;
			}
			else if(maxStorageUpgradeLevels > 0)
			{
				//Default to the last level if for whatever reason we're at MAX
				newCapacity = storageUpgradeList[(int)maxStorageUpgradeLevels - 1].mCapacity;
			}
			
			return newCapacity;
		}
		
		/// <summary>
		/// Returns the storage object's capacity value as stored, without reading the ingredient
		/// dictionary.
		/// </summary>
		public uint GetCurrentStorageCapacityCount()
		{
			uint currentCapacity = 0;

			SCStorageObject storageGameObjectRef = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mWoodenCabinetGameObjectID);

			currentCapacity = storageGameObjectRef.GetStorageCapacity();

			return currentCapacity;
		}

		/// <summary>
		/// The count is never below 8. For example, 3 crops report 8, padding with empty cells,
		/// while 11 crops report 11. A tag other than the two lists also reports 8.
		/// </summary>
		public uint GetListElementCount(CListElement inListElement)
		{
			uint tempSize = 8;
			int listTag = inListElement.renderElement.GetTag();
			
			switch(listTag)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG:
				// slider can not move because of tempSize < 8
				tempSize = (uint)(mWoodenCabinetCropItemIDList.Count > 8 ? mWoodenCabinetCropItemIDList.Count : (int)tempSize);
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG:
				// slider can not move because of tempSize < 8
				tempSize = (uint)(mWoodenCabinetTreeItemIDList.Count > 8 ? mWoodenCabinetTreeItemIDList.Count : (int)tempSize);
				break;
			}
			return tempSize;
		}

		public string GetListItemNameAtIndex(CListElement inListElement, int inX, int inY)
		{
			string tempString = kStoreWoodenCabinetSceneDefaultItemName;
			// Cells are numbered across two columns. For example, x 1 and y 2 gives index 5.
			// Padded cells past the list end keep the empty default name.
			int tempInt = inX+(inY*2);
			int listTag = inListElement.renderElement.GetTag();
			
			switch(listTag)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG:
				if(mWoodenCabinetCropItemIDList.Count > 0 && tempInt < mWoodenCabinetCropItemIDList.Count)
				{
					int cropID = mWoodenCabinetCropItemIDList[tempInt];
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)cropID);
					if(gameEntity != null)
					{
						tempString = gameEntity.GetEntityName();
					}
				}
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG:
				if(mWoodenCabinetTreeItemIDList.Count > 0 && tempInt < mWoodenCabinetTreeItemIDList.Count)
				{
					int treeID = mWoodenCabinetTreeItemIDList[tempInt];
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)treeID);
					if(gameEntity != null)
					{
						tempString = gameEntity.GetEntityName();
					}
				}
				break;
			}
			
			return tempString;
		}

		public uint GetListItemCountAtIndex(CListElement inListElement, int inX, int inY)
		{
			uint tempCount = 0;
			// Uses the same index mapping as the name lookup. Out-of-range and padded cells return
			// 0.
			int tempInt = inX+(inY*2);
			int listTag = inListElement.renderElement.GetTag();
			
			switch(listTag)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG:
				if(mWoodenCabinetCropItemIDList.Count > 0 && tempInt < mWoodenCabinetCropItemIDList.Count)
				{
					int cropID = mWoodenCabinetCropItemIDList[tempInt];
					Dictionary<uint, uint> availableIngredientList = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
					// The count is read from the game-state dictionary on each call, so it
					// reflects the current stock even if the ID list is older.
					tempCount = availableIngredientList[(uint)cropID];
				}
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG:
				if(mWoodenCabinetTreeItemIDList.Count > 0 && tempInt < mWoodenCabinetTreeItemIDList.Count)
				{
					int treeID = mWoodenCabinetTreeItemIDList[tempInt];
					Dictionary<uint, uint> availableIngredientList = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
					tempCount = availableIngredientList[(uint)treeID];
				}
				break;
			}
			
			return tempCount;
		}
		
		public void GetListItemImageAtIndex(CListElement inListElement, int inX, int inY, CRenderElement inElement)
		{
			// Same index mapping. Only cells with a known entity get an image, and they are made
			// visible at the same time.
			int tempInt = inX+(inY*2);
			int listTag = inListElement.renderElement.GetTag();
			
			switch(listTag)
			{
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_CROPS_TAG:
				if(mWoodenCabinetCropItemIDList.Count > 0 && tempInt < mWoodenCabinetCropItemIDList.Count)
				{
					int cropID = mWoodenCabinetCropItemIDList[tempInt];
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)cropID);
					if(gameEntity != null)
					{
						inElement.SetIsVisible(true);
 						// The image folder is always the ingredients type with subtype 0,
 						// whichever tab the item sits in, and the file name is the entity's
 						// ingredient image name.
 						string tempImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
						string tempArtPath = tempImagePath + "/" + gameEntity.GetIngredientImageName();
						List<string> tempList = new List<string>();
						tempList.Add(tempArtPath);
						inElement.SetGraphics(tempList);
					}
				}
				break;
				
			case SC_STORE_WOODEN_CABINET_SCENE_LIST_TREES_TAG:
				if(mWoodenCabinetTreeItemIDList.Count > 0 && tempInt < mWoodenCabinetTreeItemIDList.Count)
				{
					int treeID = mWoodenCabinetTreeItemIDList[tempInt];
					SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)treeID);
					if(gameEntity != null)
					{
						inElement.SetIsVisible(true);
						string tempImagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
						string tempArtPath = tempImagePath + "/" + gameEntity.GetIngredientImageName();
						List<string> tempList = new List<string>();
						tempList.Add(tempArtPath);
						inElement.SetGraphics(tempList);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Builds a new cell from the recipe schema on every call, with touch handlers taken from
		/// the dialog, and fills in name, count and image.
		/// </summary>
		public CRenderElement GetItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			CRenderElement tempElement = new GameObject().AddComponent<CRenderElement>();
			
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			SCSchemaManager.Instance.LoadSceneSchemaForElement(tempElement, uiScene.renderScene, SC_STORAGE_RECIPE_JSON);
			tempElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			
			tempElement.SetIsVisible(true);
			tempElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			tempElement.ClearGraphics();

			int tempCountValue = 0;
			string tempItemName = GetListItemNameAtIndex(inListElement, inX, inY);
			
			// The count is read only for cells with a real item, so padded cells stay at 0.
			if(tempItemName != kStoreWoodenCabinetSceneDefaultItemName)
			{
				tempCountValue = (int)GetListItemCountAtIndex(inListElement, inX, inY);
			}
			
			CTextImageElement tagCropNameLabel = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(tempElement, 6302, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tagCropNameLabel, SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_LABEL_CONFIG_TAG);
			// The entity name is used as a localization key, so the label shows its localized
			// text. For a padded cell the key is empty.
			tagCropNameLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(tempItemName));
			
			CTextImageElement tagCropCountLabel = Neuron.CRenderElement_Ext.ChildWithTag<CTextImageElement>(tempElement, SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_VALUE_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tagCropCountLabel, SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_VALUE_CONFIG_TAG);
			
			// A positive count is written with the "%dx" format; a count of 0 leaves the label
			// empty.
			tagCropCountLabel.SetText(tempCountValue > 0 ? "%dx".CStringWithFormat( tempCountValue ) : string.Empty);
			
			CRenderElement tagGraphicsElement = tempElement.ChildWithTag(SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_CROP_IMAGE_TAG);
			tagGraphicsElement.ClearGraphics();
			
			//Had to not show the darn graphic if the count is 0 so I changed the statement from count == 0 to < 1
			if(tempCountValue < 1)
			{
				// A count below 1 covers padded cells and empty items: the graphic stays
				// transparent and the lock sprite switches to graphics index 1.
				tagGraphicsElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				CRenderElement tagLockElement = tempElement.ChildWithTag(SC_STORAGE_WOODEN_CABINET_SCENE_CROPS_LOCK_SPRITE_TAG);
				tagLockElement.SetCurrentGraphicsIndex(1);
			}
			else
			{
				GetListItemImageAtIndex(inListElement, inX, inY, tagGraphicsElement);
			}
			
			return tempElement;
		}
		#endregion
		
		#region LIST ELEMENT HANDLERS
		/// <summary>
		/// List element handlers.
		/// 
		/// Called by CListElementDelegate interface
		/// </summary>
		/// <returns>The item order.</returns>
		/// <param name="inListElement">In list element.</param>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			// The layout is always two across, with rows rounded up. For example, 8 cells give 2
			// by 4 and 11 give 2 by 6.
			CPoint item = CGeometry.CPointMake(0, 0);
			
			uint listSize = GetListElementCount(inListElement);
			if (listSize % 2 == 0)
			{	
				//Even
				item = CGeometry.CPointMake(2, listSize/2);
			}
			else
			{	
				// Odd
				item = CGeometry.CPointMake(2, (listSize/2)+1);
			}
			
			return item;
		}
		
		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			// The list asks for each cell by grid position, and GetItemAtIndex builds it.
			return GetItemAtIndex(inListElement, inX, inY);
		}
		
		public CSize ListElementItemSize(CListElement inListElement)
		{
			// Every cell takes the size of the recipe item schema, the same schema GetItemAtIndex
			// loads, so layout and content agree.
			return SCSchemaManager.Instance.GetSizeForSceneSchema(SC_STORAGE_RECIPE_JSON);
		}
		
		/// <summary>
		/// Handles the touch end event.
		/// </summary>
		/// <param name="inObject">In object.</param>
		public void HandleTouchEndEvent(object inObject)
		{
		}
		#endregion

	}
}
