/*
 * Drives the refrigerator storage dialog. It sorts the stored refrigerator ingredients into three
 * tabbed lists, shows how full the storage is, and runs the capacity upgrade, which costs two
 * collectible items or cash for the missing ones. SetupScene is the entry point and must run after
 * RefrigiratorStorageGameObjectID is set, because every capacity, tier and collectible getter
 * casts the game object found by that ID. SetupScene fills the ID lists, builds the progress bar,
 * the three list elements and the upgrade panel, then refreshes the texts and picks a tab. The
 * lists call back into this class as their delegate, and button taps arrive through
 * HandleButtonAction.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;
using StarChef;

namespace StarChef
{
	/// <summary>
	/// RequireComponent makes Unity add an SCDialogScene to the same game object, so the
	/// GetComponent call in Awake finds one. CRenderElement is not covered by this attribute.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStoreRefrigeratorScene:MonoBehaviour , CListElementDelegate
	{
		/// <summary>
		/// IDs of stored ingredients with the dairy subtype, in the dictionary's enumeration order.
		/// SetupRefrigeratorListData rebuilds it, and the list delegate methods read it by cell
		/// index.
		/// </summary>
		List<int> mRefrigeratorDairyIDList;
		/// <summary>
		/// IDs of stored ingredients with the meat subtype, filled and read the same way as the
		/// dairy list.
		/// </summary>
		List<int> mRefrigeratorMeatStoreIDList;
		/// <summary>
		/// IDs of stored ingredients with either the supermarket or the produce subtype, so two
		/// subtypes share this one list.
		/// </summary>
		List<int> mRefrigeratorSuperMarketIDList;
		/// <summary>
		/// ID of the storage game object. Capacity, upgrade tiers and the two required collectibles
		/// are all read through the object found by this ID, so it must be set before SetupScene.
		/// </summary>
		uint mRefrigiratorStorageGameObjectID;
		/// <summary>
		/// Holds a tab button tag cast to uint. SetCurrentTab and ShowSelectedList switch on it. A
		/// value matching none of the three tab tags leaves every tab off and every list hidden.
		/// </summary>
		uint mCurrentTab;

		/// <summary>
		/// Marks a cell as empty. GetListItemNameAtIndex returns it when the index is past the list
		/// or the entity is missing, and GetItemAtIndex compares names against it to choose the
		/// empty slot graphic.
		/// </summary>
		string kStoreRefrigeratorSceneDefaultItemName;

		/// <summary>
		/// Both references are fetched in Awake from this game object. Only dialogScene is covered
		/// by the RequireComponent attribute.
		/// </summary>
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		#region Unity Methods
		
		/// <summary>
		/// Creates the three ID lists that SetupRefrigeratorListData clears and refills, and lets a
		/// tap outside the dialog close it.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			mRefrigeratorDairyIDList = new List<int>();
			mRefrigeratorMeatStoreIDList = new List<int>();
			mRefrigeratorSuperMarketIDList = new List<int>();

			dialogScene.CanCloseDialogForOutsideTap = true;

			// Starting tab value. SelectTabWithItemsAsCurrent overwrites it during SetupScene
			// before any tab is drawn.
			mCurrentTab = 9921;

			// Assigned once here. Every empty-cell check compares against this field rather than
			// against a literal.
			kStoreRefrigeratorSceneDefaultItemName = string.Empty;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Write-only property with no getter. All storage lookups read the backing field directly.
		/// </summary>
		public uint RefrigiratorStorageGameObjectID
		{
			set
			{
				mRefrigiratorStorageGameObjectID = value;
			}
		}

		/// <summary>
		/// Builds the whole dialog in a fixed order. The ID lists come first, because capacity sums
		/// and the list delegates read them. The progress bar, list elements and upgrade panel come
		/// next, because UpdateStoreRefrigeratorScene writes into them. The tab choice comes last,
		/// because it depends on which lists are filled. When inShouldAutomaticallyShowAllViews is
		/// true and another tier exists, UpgradeStorageMoveDown is scheduled on the render element
		/// 0.5 seconds later. At the top tier nothing is scheduled.
		/// </summary>
		public void SetupScene(bool inShouldAutomaticallyShowAllViews = false)
		{
			CRenderElement topPanelElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopPanel);
			// The top panel only has its graphics cleared and its colour set to transparent. No
			// schema is loaded into it.
			if (topPanelElement != null)
			{
				topPanelElement.ClearGraphics();
				topPanelElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			}
			

			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			if (storageTopSceneElement != null)
			{
				// Loads the storage top schema into this element. UpdateChildList then binds the
				// newly loaded children to the dialog's touch begin and end handlers, so their
				// buttons report taps to this dialog.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(storageTopSceneElement, dialogScene.mParentScene, "main_ui/storage_top_scene", true);
				storageTopSceneElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				storageTopSceneElement.ClearGraphics();
				storageTopSceneElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

				// Update Capacity, CapacityValue and NewCapacity
				CTextImageElement capacityElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageCapacityText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(capacityElement, "refri_capacity");

				CTextImageElement capacityValueElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageCapacityValueText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(capacityValueElement, "refri_capacity_val");

				// Shows used space over maximum. For example, 12 stored ingredients in a storage
				// of capacity 20 read "12 / 20". UpdateStoreRefrigeratorScene rewrites the same
				// text later in SetupScene.
				capacityValueElement.SetText(GetCurrentStorageCapacity().ToString() + " / " + GetCurrentStorageCapacityCount().ToString());

				CTextImageElement upgradeCapacityElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageCapacityUpgradedToText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(upgradeCapacityElement, "refri_capacity_updrd");

				// Update Store Buttons
				
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabIngButton).SetIsVisible(false);
				// Every store tab button, touched variant and label under these tags is hidden,
				// including the decoration tab. The dairy, supermarket and meat-store tab tags
				// used by ResetAllTabs are separate tags and are not touched here.
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabBevButton).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabChmButton).SetIsVisible(false);
				
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabIngButtonTouched).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabBevButtonTouched).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabChmButtonTouched).SetIsVisible(false);
				
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabIngText).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabBevText).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabChmText).SetIsVisible(false);
				
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabIngTextTouched).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabBevTextTouched).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabChmTextTouched).SetIsVisible(false);

				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabDecButton).SetIsVisible(false);
				storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabDecButtonTouched).SetIsVisible(false);
			}

			SetupRefrigeratorListData();
			SetupProgressBar();
			SetupRefrigeratorItemScene();
			SetupSlotUpgradeStatusScene();
			UpdateStoreRefrigeratorScene();
			SelectTabWithItemsAsCurrent();
			UpdateList();

			// The upgrade check is repeated here, so the delayed open is only scheduled while
			// CanUpgradeStorageCapacity holds at setup time.
			if(inShouldAutomaticallyShowAllViews && CanUpgradeStorageCapacity())
			{
				renderElement.PerformSelectorAfterDelay(new CSelector(UpgradeStorageMoveDown), 0.5f);
			}
		}

		/// <summary>
		/// Resets the fill to 0 and turns on animated fill at rate 0.2, so the value set later by
		/// UpdateStoreRefrigeratorScene is animated up from empty. That value is a percentage, in
		/// the range 0 to 100 for a storage that is not over its capacity.
		/// </summary>
		public void SetupProgressBar()
		{
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			CProgressElement storageProgressElement = CRenderElement_Ext.ChildWithTag<CProgressElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagProgressElement, true);

			storageProgressElement.renderElement.SetIsVisible(true);
			storageProgressElement.SetValue(0.0f);
			storageProgressElement.SetProgressDirection(ProgressDirection.BottomToTop);
			storageProgressElement.SetAnimatedFill(true);
			storageProgressElement.SetAnimatedFillRate(0.2f);
		}

		/// <summary>
		/// Creates three horizontal list elements. Each one is sized to the full item parent frame,
		/// so they overlap and only their visibility decides which one shows. Each list gets this
		/// object as delegate and a list tag before ReloadData, because the delegate methods choose
		/// their data by that tag. A list without one of the three tags would fall to the default
		/// case everywhere and show eight empty cells.
		/// </summary>
		public void SetupRefrigeratorItemScene()
		{
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);

			CRenderElement listsParentElement = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageItemParent);
			listsParentElement.ClearGraphics();
			listsParentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

			// Only the size of this frame is used. Every list is sized to it and slid by its
			// width.
			CRect parentFrame = listsParentElement.GetFrame();

			CListElement dairyListElement = new GameObject().AddComponent<CListElement>();
			dairyListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			dairyListElement.renderElement.SetFrame(CGeometry.CRectMake(0,0,parentFrame.size.width,parentFrame.size.height), false);
			// Padding is passed through the UI scale helpers, so the 2 and 10 are scaled before
			// being truncated to int.
			dairyListElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
			dairyListElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(10));
			dairyListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			dairyListElement.SetDelegate(this);
			dairyListElement.renderElement.SetTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList);
			// Each list also registers HandleTouchEndEvent for touch end on its control element.
			dairyListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			dairyListElement.ReloadData(false);
			listsParentElement.AddChild(dairyListElement.renderElement);
			// After being added, the list is slid by one full parent width. The other two lists
			// get the same offset.
			dairyListElement.SlideBy(((int)parentFrame.size.width),0);


			CListElement superMarketListElement = new GameObject().AddComponent<CListElement>();
			superMarketListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			superMarketListElement.renderElement.SetFrame(CGeometry.CRectMake(0,0,parentFrame.size.width,parentFrame.size.height), false);
			superMarketListElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
			superMarketListElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(10));
			superMarketListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			superMarketListElement.SetDelegate(this);
			// This second list carries the meat-store tag, and the third list carries the
			// supermarket tag. All lookups go by tag, so the tag, not the variable name, decides
			// which data a list shows.
			superMarketListElement.renderElement.SetTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList);
			superMarketListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			superMarketListElement.ReloadData(false);
			listsParentElement.AddChild(superMarketListElement.renderElement);
			superMarketListElement.SlideBy(((int)parentFrame.size.width),0);

			CListElement marketStoreListElement = new GameObject().AddComponent<CListElement>();
			marketStoreListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
			marketStoreListElement.renderElement.SetFrame(CGeometry.CRectMake(0,0,parentFrame.size.width,parentFrame.size.height), false);
			marketStoreListElement.SetHorizontalPadding((int)SCUtilities.GetUIScaledX(2));
			marketStoreListElement.SetVerticalPadding((int)SCUtilities.GetUIScaledY(10));
			marketStoreListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			marketStoreListElement.SetDelegate(this);
			marketStoreListElement.renderElement.SetTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList);
			marketStoreListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
			marketStoreListElement.ReloadData(false);
			listsParentElement.AddChild(marketStoreListElement.renderElement);
			marketStoreListElement.SlideBy(((int)parentFrame.size.width),0);
		}

		/// <summary>
		/// Prepares the upgrade panel. On iPad, the panel is only used if the dialog schema already
		/// has a child with the panel tag; it stays visible, keeps its detail elements hidden, and
		/// starts shifted by its lists parent height less 10. On other devices, the panel is
		/// created on demand as a hidden full-size overlay over a transparent background, and
		/// UpgradeStorageMoveDown shows it. The children are then filled with collectible counts,
		/// icons and capacity texts.
		/// </summary>
		public void SetupSlotUpgradeStatusScene()
		{
			CRenderElement slotUpgradeStatusParentRenderElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);
			
			// On iPad a missing panel is not created. The null check below then skips the rest of
			// the method, and every later panel lookup finds nothing.
			if (slotUpgradeStatusParentRenderElement == null && !SCUtilities.IsDeviceIPad())
			{
				slotUpgradeStatusParentRenderElement = new GameObject().AddComponent<CRenderElement>();
				slotUpgradeStatusParentRenderElement.SetTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);
				slotUpgradeStatusParentRenderElement.ClearGraphics();
				slotUpgradeStatusParentRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				slotUpgradeStatusParentRenderElement.SetFrame(CGeometry.CRectMake(0, 0, renderElement.GetFrame().size.width, renderElement.GetFrame().size.height));
				renderElement.AddChild(slotUpgradeStatusParentRenderElement);
				slotUpgradeStatusParentRenderElement.SetIsVisible(false);
			}
			
			if (slotUpgradeStatusParentRenderElement != null)
			{
				SCUserInterfaceScene sceneAsset = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				// Loaded against the user interface scene's render scene, unlike the top schema,
				// which uses the dialog's parent scene. The child list is then bound to the
				// dialog's touch handlers as before.
				SCSchemaManager.Instance.LoadSceneSchemaForElement(slotUpgradeStatusParentRenderElement, sceneAsset.renderScene, "main_ui/storage_slot_upgrade_status", true);
				slotUpgradeStatusParentRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);

				// Only iPad keeps the panel visible from the start. Other devices keep it hidden
				// until UpgradeStorageMoveDown.
				slotUpgradeStatusParentRenderElement.SetIsVisible(SCUtilities.IsDeviceIPad());

				// The frame is captured before any shift, so the iPad offset below is measured
				// from the loaded position.
				CRect slotUpgradeStatusInitialFrame = slotUpgradeStatusParentRenderElement.GetFrame();

				slotUpgradeStatusParentRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				if (!SCUtilities.IsDeviceIPad())
				{
					// Overlay setup for devices other than iPad. The panel gets a transparent
					// background, is brought to front, and is put in the dialog's sorting layer at
					// order 3, so it draws above the lists.
					SCUserInterfaceManager.Instance().AddTransparentBG(slotUpgradeStatusParentRenderElement);
					slotUpgradeStatusParentRenderElement.BringToFront();
					slotUpgradeStatusParentRenderElement.UpdateSortingLayer(renderElement.SortingLayer, true);
					slotUpgradeStatusParentRenderElement.UpdateSortingOrder(3,true);
				}
				
				CRenderElement listsParentsElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusListsParent);
				listsParentsElement.SetIsVisible(true);

				if (SCUtilities.IsDeviceIPad())
				{
					CRect listsParentElementFrame = listsParentsElement.GetFrame();
				
					// Worked offset: a panel at y = 100 with a lists parent 200 high moves to 100
					// - 200 + 10 = -90. UpgradeStorageMoveDown later adds 200 - 10 to reach 100
					// again, and UpgradeStorageMoveUp subtracts it again.
					slotUpgradeStatusParentRenderElement.SetFrame(CGeometry.CRectMake(slotUpgradeStatusInitialFrame.origin.x, 
					                                                                            slotUpgradeStatusInitialFrame.origin.y - listsParentElementFrame.size.height + 10.0f,
					                                                                            slotUpgradeStatusInitialFrame.size.width, slotUpgradeStatusInitialFrame.size.height));
				}

				// Arrow Up Down Element
				CRenderElement refrigiratorSlotUpgradeArrowElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowUpDown);
				if (refrigiratorSlotUpgradeArrowElement != null)
				{
					refrigiratorSlotUpgradeArrowElement.SetIsVisible(true);
				}

				// Arrow Text Element
				CTextImageElement refrigiratorSlotUpgradeArrowTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(refrigiratorSlotUpgradeArrowTextElement, "refri_upg");

				// Cross Element
				CRenderElement refrigiratorSlotUpgradeCrossElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeDownArrow);
				// The cross starts hidden. UpgradeStorageMoveDown shows it on iPad, and
				// UpdateStoreRefrigeratorScene treats a visible cross as an open panel at the top
				// tier.
				if (refrigiratorSlotUpgradeCrossElement != null)
				{
					refrigiratorSlotUpgradeCrossElement.SetIsVisible(false);
				}

				// Checkbox Left Element
				CRenderElement refrigiratorSlotUpgradeCheckboxLeftElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCheckBoxLeftTick);
				// Both tick marks start hidden. UpdateStoreRefrigeratorScene sets them by
				// comparing the held count with the needed count.
				refrigiratorSlotUpgradeCheckboxLeftElement.SetIsVisible(false);

				// Checkbox Right Element
				CRenderElement refrigiratorSlotUpgradeCheckboxRightElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCheckBoxRightTick);
				refrigiratorSlotUpgradeCheckboxRightElement.SetIsVisible(false);

				// Availble and Total collectiable item count
				CTextImageElement availableLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableLeftCollectibleCount, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(availableLeftCollectibleCount, "refri_col_qty");
				// The left side stands for the first required collectible and the right side for
				// the second. The held count is written plain and the need with a leading " /", so
				// held 3 of 5 reads "3" then " /5".
				availableLeftCollectibleCount.SetText(GetCountOfCollectible1UserHave().ToString());

				CTextImageElement totalLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalLeftCollectibleCount, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(totalLeftCollectibleCount, "refri_col_qty_need");
				totalLeftCollectibleCount.SetText(" /" + GetCountOfCollectible1UserNeed().ToString());

				CTextImageElement availableRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableRightCollectibleCount, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(availableRightCollectibleCount, "refri_col_qty");
				availableRightCollectibleCount.SetText(GetCountOfCollectible2UserHave().ToString());

				CTextImageElement totalRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalRightCollectibleCount, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(totalRightCollectibleCount, "refri_col_qty_need");
				totalRightCollectibleCount.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());

				// Total collectible Text Element
				CTextImageElement totalCollectiableTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalCollectibleItemText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(totalCollectiableTextElement, "refri_need_col");

				// New Capacity Text Element
				CTextImageElement newCapacityTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityText, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(newCapacityTextElement, "refri_upg_capacity");

				// New Capacity Count Element
				CTextImageElement newCapacityCountElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityCount, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(newCapacityCountElement, "refri_upg_count");
				

				// Image of Collectible Left
				CRenderElement slotUpgradeCollectibleLeftImage = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleLeftImage);
				slotUpgradeCollectibleLeftImage.ClearGraphics();
				
				// The icon path joins the entity's image folder for its type and subtype with its
				// first image name.
				SCGameEntity gameEntityLeftCollectible = SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType());
				string imagePath1 = SCGameEntityManager.Instance.GetImagePath(gameEntityLeftCollectible.GetEntityType(), (int)gameEntityLeftCollectible.GetEntitySubType());
				List<string> storeLeftCollectibleImageName = new List<string>();
				storeLeftCollectibleImageName.Add(imagePath1 + "/" + gameEntityLeftCollectible.GetImageName(0));
				slotUpgradeCollectibleLeftImage.SetGraphics(storeLeftCollectibleImageName);
				
				// Image of Collectible Right
				CRenderElement slotUpgradeCollectibleRightImage = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleRightImage);
				slotUpgradeCollectibleRightImage.ClearGraphics();
				
				SCGameEntity gameEntityRightCollectible = SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType());
				string imagePath2 = SCGameEntityManager.Instance.GetImagePath(gameEntityRightCollectible.GetEntityType(), (int)gameEntityRightCollectible.GetEntitySubType());
				List<string> storeRightCollectibleImageName = new List<string>();
				storeRightCollectibleImageName.Add(imagePath2 + "/" + gameEntityRightCollectible.GetImageName(0));
				slotUpgradeCollectibleRightImage.SetGraphics(storeRightCollectibleImageName);
				
				// Upgrade Button
				CControlElement refrigeratorNewSlotsElement = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeButton, true);

				// On iPad the detail texts, both icons and the upgrade button are hidden until
				// UpgradeStorageMoveDown reveals them. The panel's z-order is also lowered by 2.
				if (SCUtilities.IsDeviceIPad())
				{
					totalLeftCollectibleCount.renderElement.SetIsVisible(false);
					totalRightCollectibleCount.renderElement.SetIsVisible(false);

					totalCollectiableTextElement.renderElement.SetIsVisible(false);
					availableLeftCollectibleCount.renderElement.SetIsVisible(false);
					availableRightCollectibleCount.renderElement.SetIsVisible(false);
					newCapacityTextElement.renderElement.SetIsVisible(false);
					newCapacityCountElement.renderElement.SetIsVisible(false);
					slotUpgradeCollectibleLeftImage.SetIsVisible(false);
					slotUpgradeCollectibleRightImage.SetIsVisible(false);

					refrigeratorNewSlotsElement.renderElement.SetIsVisible(false);

					newCapacityCountElement.SetText(GetNewStorageCapacity().ToString ());
					slotUpgradeStatusParentRenderElement.SetZOrder(slotUpgradeStatusParentRenderElement.GetZorder() - 2);
				}
				else
				{
					// Devices other than iPad put the next capacity into the localized
					// UPGRADE_CAPACITY_N format string. On iPad the bare number is shown.
					string arrowTextUpgradeKey = CLocalizationManager.Instance().GetLocalizedStringForKey("UPGRADE_CAPACITY_N");
					newCapacityCountElement.SetText(CUtilities.CStringWithFormat(arrowTextUpgradeKey, new object[] {GetNewStorageCapacity()}));
				}

				// Cuurent Capacity Element
				CTextImageElement currentCapacityCountElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCurrentCapacityCount, true);
				if (currentCapacityCountElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(currentCapacityCountElement, "refri_upg_count_curr");
					// Current and new capacity texts are optional in the schema, hence the null
					// checks. The current value shown here is the used count from
					// GetCurrentStorageCapacity.
					currentCapacityCountElement.SetText(GetCurrentStorageCapacity().ToString());
				}

				// Updated Capaccity Element
				CTextImageElement updatedCapacityCountElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeStatusParentRenderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeUpdateCapacityCount, true);
				if (updatedCapacityCountElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(updatedCapacityCountElement, "refri_upg_count_new");
					updatedCapacityCountElement.SetText(GetNewStorageCapacity().ToString());
				}

				CTextImageElement updatedToTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeUpdateToText, true);
				if (updatedToTextElement != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(updatedToTextElement, "refri_upg");
				}

				CRenderElement arrowUpDownElement = slotUpgradeStatusParentRenderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowDownHand);
				if (arrowUpDownElement != null)
				{
					// The hand pointer plays the tutorial arrow animation with AlwaysPlay set. It
					// is drawn at half its loaded scale and nudged 10 units on each axis.
					CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(arrowUpDownElement, sceneAsset.renderScene, "ui/tutorial_arrow_anim", string.Empty, "assets/images/ui_graphics/common", true);
					animatorHelper.AlwaysPlay = true;
					
					CPoint arrowDownElementScale = arrowUpDownElement.GetScaleValue();
					arrowUpDownElement.SetScaleValue(CGeometry.CPointMake(arrowDownElementScale.x * 0.5f, arrowDownElementScale.y * 0.5f));
					
					CRect arrowDownElementFrame = arrowUpDownElement.GetFrame();
					arrowUpDownElement.SetFrame(CGeometry.CRectMake(arrowDownElementFrame.origin.x + 10.0f, arrowDownElementFrame.origin.y + 10.0f,
					                                                          arrowDownElementFrame.size.width, arrowDownElementFrame.size.height));
				}
			}
		}

		/// <summary>
		/// Refreshes everything that depends on stock, collectibles and capacity. It is called at
		/// the end of setup and after every purchase or upgrade. When another tier exists and the
		/// panel exists, it rewrites the four collectible counts and sets each side's tick from
		/// held &gt;= needed. For example, held 2 and needed 5 shows the count in red with no tick.
		/// It then rewrites the used/max text, the next-capacity text and the progress value.
		/// </summary>
		public void UpdateStoreRefrigeratorScene()
		{
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			CRenderElement slotUpgradeElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);

			if (CanUpgradeStorageCapacity())
			{
				if (slotUpgradeElement != null)
				{
					CTextImageElement availableLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableLeftCollectibleCount, true);
					availableLeftCollectibleCount.SetText(GetCountOfCollectible1UserHave().ToString());
					
					CTextImageElement totalLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalLeftCollectibleCount, true);
					totalLeftCollectibleCount.SetText(" /" +GetCountOfCollectible1UserNeed().ToString());
					
					CTextImageElement availableRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableRightCollectibleCount, true);
					availableRightCollectibleCount.SetText(GetCountOfCollectible2UserHave().ToString());
					
					CTextImageElement totalRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalRightCollectibleCount, true);
					totalRightCollectibleCount.SetText(" /" + GetCountOfCollectible2UserNeed().ToString());
					
					// Each side starts as met and is cleared when short. UpdateUpgradeButton
					// receives whether both sides are met.
					bool isLeftTickState = true;
					
					// The comparison is inclusive, so an exact match such as 5 of 5 counts as met
					// and turns the text brown.
					if (GetCountOfCollectible1UserHave() >= GetCountOfCollectible1UserNeed())
					{
						ShowCollectible1TickMark(true);
						ShowCollectible1InstantPurchase(false);
						availableLeftCollectibleCount.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
					}
					else
					{
						ShowCollectible1TickMark(false);
						ShowCollectible1InstantPurchase(true);
						isLeftTickState = false;
						availableLeftCollectibleCount.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					
					bool isRightTickState = true;
					
					if (GetCountOfCollectible2UserHave() >= GetCountOfCollectible2UserNeed())
					{
						ShowCollectible2TickMark(true);
						ShowCollectible2InstantPurchase(false);
						availableRightCollectibleCount.SetFgColor(SCDefaults.SC_UI_BROWN_TEXT_FONT_COLOR);
					}
					else
					{
						ShowCollectible2TickMark(false);
						ShowCollectible2InstantPurchase(true);
						isRightTickState = false;
						availableRightCollectibleCount.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
					}
					
					if(isLeftTickState && isRightTickState)
					{
						UpdateUpgradeButton(true);
					}
					else
					{
						UpdateUpgradeButton(false);
					}
				}
			}
			else
			{
				// At the top tier the panel is closed. On iPad it only moves when it is open. On
				// devices other than iPad this also re-enables the lists and hides the update button.
				CRenderElement slotUpgradeCrossElement = slotUpgradeElement != null ? slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeDownArrow) : null;
				if (!SCUtilities.IsDeviceIPad() || (slotUpgradeCrossElement != null && slotUpgradeCrossElement.IsVisible()))
				{
					UpgradeStorageMoveUp();
				}
			}
			
			// GetCurrentStorageCapacity returns the used count and GetCurrentStorageCapacityCount
			// returns the maximum. Both are cast to int for display.
			int currentStorageCount = (int)GetCurrentStorageCapacityCount();
			int currentStorageCapacity = (int)GetCurrentStorageCapacity();
			CTextImageElement storageCapacityValueElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageCapacityValueText, true);
			storageCapacityValueElement.SetText(currentStorageCapacity.ToString() + " / " + currentStorageCount.ToString());


			if (slotUpgradeElement != null)
			{
				CTextImageElement capacityTextImageElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityCount, true);
				// Written in the same two formats as in SetupSlotUpgradeStatusScene, so the text
				// stays consistent after an upgrade moves the tier.
				if (capacityTextImageElement != null)
				{
					if (SCUtilities.IsDeviceIPad())
					{
						capacityTextImageElement.SetText(GetNewStorageCapacity().ToString());
					}
					else
					{
						string arrowTextUpgradeKey = CLocalizationManager.Instance().GetLocalizedStringForKey("UPGRADE_CAPACITY_N");
						capacityTextImageElement.SetText(CUtilities.CStringWithFormat(arrowTextUpgradeKey, new object[] {GetNewStorageCapacity()}));
					}
				}
			}
		
			CProgressElement storageProgressElement = CRenderElement_Ext.ChildWithTag<CProgressElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagProgressElement, true);
			// Percentage of the maximum that is used. For 12 of 20 this is (12 / 20f) * 100 = 60.
			// The float cast keeps the division from being integer division, which would give 0.
			storageProgressElement.SetValue((currentStorageCapacity / (float)currentStorageCount) * 100);
		}
		
		#endregion

		#region Handle Button actions

		/// <summary>
		/// Handles this dialog's own button tags. Close plays a sound and closes the dialog.
		/// Upgrade starts the purchase path. The arrow and update tags open the panel, three other
		/// tags close it, and the tab tags switch lists.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case (int)SCStoreRefrigeratorSceneTags.kTagWindowSceneCloseButton:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					dialogScene.CloseDialog();
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeButton:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					UpgradeStorage();
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowUpDown:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					// The arrow only opens the panel while another tier exists. At the top tier
					// the tap plays the sound and does nothing else. The update button case below
					// behaves the same way.
					if (CanUpgradeStorageCapacity())
					{
						UpgradeStorageMoveDown();
					}
				}
				break;

				case (int)SCStoreRefrigeratorSceneTags.kTagStorageUpdateUpArrow:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					// The up arrow, the increase-slots button and the down arrow cross all close
					// the panel through UpgradeStorageMoveUp.
					UpgradeStorageMoveUp ();
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStorageUpdateButton:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					if (CanUpgradeStorageCapacity())
					{
						UpgradeStorageMoveDown();
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStorageIncreaseSlotsButton:
				{
					SCAudioManager.SC_PLAY_SFX("tap");
					UpgradeStorageMoveUp();
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStoreDownArrowCross:
				{
					SCAudioManager.SC_PLAY_SFX("tap");

					UpgradeStorageMoveUp ();
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton:
				{
					// Tapping the tab that is already current is ignored, with no sound and no
					// redraw.
					if(mCurrentTab != (int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton)
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton;
						UpdateList();
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton:
				{
					if(mCurrentTab != (int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton)
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton;
						UpdateList();
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton:
				{
					if(mCurrentTab != (int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton)
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton;
						UpdateList();
					}
				}
				break;
				
				default:
				break;
			}
			
			// Runs after the switch for every tag, handled or not, so the dialog scene also sees
			// close, upgrade and tab taps.
			dialogScene.HandleButtonAction(inButtonTag);
		}
		
		#endregion

		#region Dialog Scene Methods

		/// <summary>
		/// Parameter form of CloseDialog, so it fits CSelectorWithParam and can be passed to the
		/// instant dialog. The argument is ignored.
		/// </summary>
		public void CloseDialog(object inObject = null)
		{
			dialogScene.CloseDialog();
		}

		/// <summary>
		/// Close callback of the instant dialog. UpgradeStorage disabled the visible lists before
		/// opening that dialog, and on iPad they are enabled again here.
		/// </summary>
		public void inOnCloseButtonTapped()
		{
			if (SCUtilities.IsDeviceIPad())
			{
				EnableList(true);
			}
		}

		#endregion

		#region Tab States
		
		/// <summary>
		/// Priority is dairy, then supermarket, then meat store. When all three lists are empty,
		/// dairy stays selected and shows only padded empty cells.
		/// </summary>
		public void SelectTabWithItemsAsCurrent()
		{
			mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton;
			
			if (mRefrigeratorDairyIDList.Count > 0)
			{
				mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton;
			}
			else if (mRefrigeratorSuperMarketIDList.Count > 0)
			{
				mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton;
			}
			else if (mRefrigeratorMeatStoreIDList.Count > 0)
			{
				mCurrentTab = (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton;
			}
		}
		
		/// <summary>
		/// Order matters. All tabs are reset first, so only the one set afterwards appears on. Then
		/// the list matching mCurrentTab is shown.
		/// </summary>
		public void UpdateList()
		{
			ResetAllTabs();
			SetCurrentTab();
			ShowSelectedList();
		}
		
		/// <summary>
		/// Turns every tab control off and puts each optional touched label back to graphic index
		/// 0. SetCurrentTab uses index 1 for the selected tab.
		/// </summary>
		public void ResetAllTabs()
		{
			// Get the top scene element
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			
			if (storageTopSceneElement != null)
			{
				COnOffControl dairyIngButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton, true);
				dairyIngButton.SetState(false);
				CRenderElement ingTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButtonTextTouched); 
				if (ingTouchButton != null)
				{
					ingTouchButton.SetCurrentGraphicsIndex(0);
				}
				
				COnOffControl bevButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton, true);
				bevButton.SetState(false);
				CRenderElement bevTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButtonTextTouched); 
				if (bevTouchButton != null)
				{
					bevTouchButton.SetCurrentGraphicsIndex(0);
				}
				
				COnOffControl chmButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton, true);
				chmButton.SetState(false);
				CRenderElement chmTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButtonTextTouched); 
				if (chmTouchButton != null)
				{
					chmTouchButton.SetCurrentGraphicsIndex(0);
				}
			}
			
		}
		
		/// <summary>
		/// Turns on only the tab named by mCurrentTab and switches its touched label, if present,
		/// to graphic index 1. Each case looks up the top scene itself.
		/// </summary>
		public void SetCurrentTab()
		{
			switch (mCurrentTab)
			{
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton:
				{
					CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
					if (storageTopSceneElement != null)
					{
						COnOffControl dairyButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton, true);
						dairyButton.SetState(true);
						
						CRenderElement dairyTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButtonTextTouched); 
						if (dairyTouchButton != null)
						{
							dairyTouchButton.SetCurrentGraphicsIndex(1);
						}
					}
				}
				break;
				
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton:
				{
					CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
					if (storageTopSceneElement != null)
					{
						COnOffControl superMarketButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton, true);
						superMarketButton.SetState(true);
						
						CRenderElement superMarketTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButtonTextTouched); 
						if (superMarketTouchButton != null)
						{
							superMarketTouchButton.SetCurrentGraphicsIndex(1);
						}
					}
				}
				break;
				
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton:
				{
					CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
					if (storageTopSceneElement != null)
					{
						COnOffControl meatStoreButton = CRenderElement_Ext.ChildWithTag<COnOffControl>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton, true);
						meatStoreButton.SetState(true);
						
						CRenderElement meatStoreTouchButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButtonTextTouched); 
						if (meatStoreTouchButton != null)
						{
							meatStoreTouchButton.SetCurrentGraphicsIndex(1);
						}
					}
				}
				break;
			}
		}
		
		/// <summary>
		/// Hides all three lists, then shows the one for mCurrentTab. An unmatched tab value leaves
		/// none visible.
		/// </summary>
		public void ShowSelectedList()
		{
			HideAllList();
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			CRenderElement listsParentElement = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageItemParent);
			switch (mCurrentTab)
			{
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabDairyButton:
				{
					listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList).SetIsVisible(true);
				}
				break;
				
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabSuperMarketButton:
				{
					listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList).SetIsVisible(true);
				}
				break;
				
			case (uint)SCStoreRefrigeratorSceneTags.kTagStoreTabMeatStoreButton:
				{
					listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList).SetIsVisible(true);
				}
				break;
			}
		}
		
		/// <summary>
		/// Lists are found under the item parent by the tags set in SetupRefrigeratorItemScene.
		/// </summary>
		public void HideAllList()
		{
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			CRenderElement listsParentElement = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageItemParent);
			listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList).SetIsVisible(false);
			listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList).SetIsVisible(false);
			listsParentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList).SetIsVisible(false);
		}
		
		/// <summary>
		/// Changes the enable state only for lists that are visible at the time of the call. A
		/// hidden list keeps whatever state it had before.
		/// </summary>
		public void EnableList(bool isEnable)
		{
			CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
			CRenderElement listsParentElement = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageItemParent);
			
			CListElement dairyListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listsParentElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList, true);
			if (dairyListElement != null && dairyListElement.renderElement.IsVisible())
			{
				dairyListElement.SetListEnable(isEnable);
			}
			
			CListElement superMarketListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listsParentElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList, true);
			if (superMarketListElement != null && superMarketListElement.renderElement.IsVisible())
			{
				superMarketListElement.SetListEnable(isEnable);
			}
			
			CListElement marketStoreListElement = CRenderElement_Ext.ChildWithTag<CListElement>(listsParentElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList, true);
			if (marketStoreListElement != null && marketStoreListElement.renderElement.IsVisible())
			{
				marketStoreListElement.SetListEnable(isEnable);
			}
		}
		
		#endregion

		#region Sections Scene Methods

		private const int kIngredientSubTypeDairy = 3;
		private const int kIngredientSubTypeMeat = 4;
		private const int kIngredientSubTypeSuperMarket = 5;
		private const int kIngredientSubTypeProduce = 6;
		
		/// <summary>
		/// Rebuilds the three ID lists from the game state's refrigerator dictionary. Entries with
		/// ID 0 or a count of 0 are skipped, as are IDs with no game entity. Subtypes 3 and 4 go to
		/// dairy and meat store, subtypes 5 and 6 go to supermarket, and every other subtype is
		/// dropped. For example, entries {7: 2, 9: 0} keep only ID 7, placed by its subtype.
		/// </summary>
		public void SetupRefrigeratorListData()
		{
			mRefrigeratorDairyIDList.Clear();
			mRefrigeratorMeatStoreIDList.Clear();
			mRefrigeratorSuperMarketIDList.Clear();
			Dictionary<uint, uint> ingredients = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients();
			foreach (var ingredientItem in ingredients)
			{
				if (ingredientItem.Key != 0 && ingredientItem.Value != 0)
				{
					SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity(ingredientItem.Key);
					if (itemGameEntity != null)
					{
						int itemSubType = (int)itemGameEntity.GetEntitySubType ();
						if (itemSubType == kIngredientSubTypeDairy)
						{
							mRefrigeratorDairyIDList.Add((int)ingredientItem.Key);
						}
						else if (itemSubType == kIngredientSubTypeMeat)
						{
							mRefrigeratorMeatStoreIDList.Add((int)ingredientItem.Key);
						}
						else if(itemSubType == kIngredientSubTypeSuperMarket || itemSubType == kIngredientSubTypeProduce)
						{
							mRefrigeratorSuperMarketIDList.Add((int)ingredientItem.Key);
						}
					}
				}
			}
		}

		/// <summary>
		/// True while the current maximum is below the next tier's capacity. GetNewStorageCapacity
		/// falls back to the last tier once no tier is larger, so at the top the two values are
		/// equal and this is false. With no tiers, the new capacity is 0 and no uint is below it.
		/// </summary>
		bool CanUpgradeStorageCapacity()
		{
			bool canUpgrade = false;
			if (GetCurrentStorageCapacityCount() < GetNewStorageCapacity())
			{
				canUpgrade = true;
			}
			return canUpgrade;
		}

		public void UpdateUpgradeButton(bool inState)
		{
			CControlElement refrigeratorNewSlotsElement = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeButton, true);

			if (refrigeratorNewSlotsElement != null)
			{
				refrigeratorNewSlotsElement.SetIsActive(true);
			}
		}

		/// <summary>
		/// Buys the whole shortfall of the first collectible when the cash balance covers its
		/// instant price. For example, need 5, have 2 and a price of 3 spends 9, adds 3 of the
		/// item, and refreshes. Otherwise it opens the cash in-app scene and changes nothing.
		/// </summary>
		public void PurchaseCollectible1ByCash()
		{
			if (SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible1InstantCash())
			{
				SCUserDetailsManager.Instance.SpendCash((int)GetCollectible1InstantCash(), true);
				SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave());
				UpdateStoreRefrigeratorScene();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		/// <summary>
		/// Same as PurchaseCollectible1ByCash, for the second collectible.
		/// </summary>
		public void PurchaseCollectible2ByCash()
		{
			if (SCUserDetailsManager.Instance.GetCashCount() >= GetCollectible2InstantCash())
			{
				SCUserDetailsManager.Instance.SpendCash((int)GetCollectible2InstantCash(), true);
				SCUserDetailsManager.Instance.AddToCollectibleItemCount(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave());
				UpdateStoreRefrigeratorScene();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		/// <summary>
		/// Chooses one of two paths by the combined instant price of both shortfalls. A positive
		/// price means something is missing: it records the missing types, disables the visible
		/// lists and opens the instant dialog, whose confirm callback is InstantUpgradeStorage. A
		/// price of 0 means both needs are met, so the collectibles are used and the capacity is
		/// raised right away.
		/// </summary>
		public void UpgradeStorage()
		{
			uint instantCash = GetCollectible1InstantCash() + GetCollectible2InstantCash();

			if (instantCash > 0)
			{
				SCEventManager.Instance.SendStorageUpgradeEvents (3, (int)GetNewStorageCapacity (), false);

				// Only types whose shortfall has a positive price are listed, so with a positive
				// total the dialog receives one or two entries.
				List<int> missingCollectible = new List<int>();
				if (GetCollectible1InstantCash() > 0)
				{
					missingCollectible.Add ((int)GetCollectible1ItemType ());
				}

				if (GetCollectible2InstantCash() > 0)
				{
					missingCollectible.Add ((int)GetCollectible2ItemType ());
				}

				SCEventManager.Instance.SetBypassGlobalVariables ("Refigerator Upgrade", 8);

				EnableList(false);

				// The instant dialog gets the total price, the missing types and three callbacks:
				// confirm runs InstantUpgradeStorage, the second runs CloseDialog, and close runs
				// inOnCloseButtonTapped.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInstantDialog(SCInstantType.eSCInstantUpgrade, instantCash, missingCollectible, new CSelectorWithParam(InstantUpgradeStorage), new CSelectorWithParam(CloseDialog), new CSelector(inOnCloseButtonTapped));
			}
			else
			{
				SCEventManager.Instance.SendStorageUpgradeEvents (3, (int)GetNewStorageCapacity (), true);

				
				// Uses exactly the needs of the current tier. This must happen before
				// SetStorageCapacity, because the need getters pick their tier from the current
				// capacity and would read the next tier's counts afterwards.
				SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), GetCountOfCollectible1UserNeed());
				SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), GetCountOfCollectible2UserNeed());
				
				SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
				storageObject.SetStorageCapacity(GetNewStorageCapacity());
				// Keeps the game state's ingredient limit equal to the capacity just stored on the
				// object.
				SCGameStateManager.Instance.SetMaxRefrigeratorIngredientsCount((int)storageObject.GetStorageCapacity());
				
				// This dialog is refreshed first, then the game scene's storages.
				UpdateStoreRefrigeratorScene();
				SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
			}
		}

		/// <summary>
		/// Confirm callback of the instant dialog opened by UpgradeStorage. It uses up to the
		/// needed amount of each collectible the player holds, sends the instant-option event, and
		/// raises the capacity to the next tier. It then refreshes this dialog and the game scene.
		/// </summary>
		public void InstantUpgradeStorage(object inObject)
		{
			if (SCUtilities.IsDeviceIPad())
			{
				EnableList(true);
			}

			// This path consumes the counts the player holds, up to the need, because the
			// shortfall is paid for through the instant dialog. This must run before
			// SetStorageCapacity for the same tier reason as in UpgradeStorage.
			SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible1ItemType(), Mathf.Min(GetCountOfCollectible1UserHave(), GetCountOfCollectible1UserNeed()));
			SCUserDetailsManager.Instance.UseCollectibleItem(GetCollectible2ItemType(), Mathf.Min(GetCountOfCollectible2UserHave(), GetCountOfCollectible2UserNeed()));
			
			// The storage's game entity supplies the name sent with the event below.
			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);

			uint instantCash = GetCollectible1InstantCash() + GetCollectible2InstantCash();
			SCGameEntity itemGameEntity = storageObject.GetGameEntityRef();
			
			SCEventManager.Instance.SendInstantOptionUsedEvent(5, 
			                                                   itemGameEntity.GetEntityName(), 
			                                                   (int)instantCash);

			// Raised only after the collectibles are used and the event values are computed,
			// because both read the current tier.
			storageObject.SetStorageCapacity(GetNewStorageCapacity());
			
			SCGameStateManager.Instance.SetMaxRefrigeratorIngredientsCount((int)storageObject.GetStorageCapacity());
			
			UpdateStoreRefrigeratorScene();
			SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
		}

		/// <summary>
		/// Opens the upgrade panel. On iPad it animates the panel by its lists parent height less
		/// 10 and hides the arrow and its text. It then shows the cross, the collectible counts and
		/// texts, both icons and the upgrade button. On other devices it disables the visible lists
		/// and shows the overlay.
		/// </summary>
		public void UpgradeStorageMoveDown()
		{
			CRenderElement slotUpgradeElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);

			if (slotUpgradeElement != null)
			{
				if (SCUtilities.IsDeviceIPad())
				{
					CRenderElement slotUpgradeStatusListsParentElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusListsParent);
					CRect listsParentElementFrame = slotUpgradeStatusListsParentElement.GetFrame();
					CRect upgradeElementFrame = slotUpgradeElement.GetFrame();

					CMoveAnimation moveAnimation = new CMoveAnimation();
					// The target keeps x and adds height - 10 to y. This is the inverse of the
					// shift in UpgradeStorageMoveUp and in SetupSlotUpgradeStatusScene, so one
					// open and one close return the panel to where it was.
					moveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, 
					                   CGeometry.CPointMake(upgradeElementFrame.origin.x, upgradeElementFrame.origin.y + listsParentElementFrame.size.height - 10.0f));
					slotUpgradeElement.AddAnimation(moveAnimation);
					moveAnimation.SetHandlerTarget(this);
					// The end callback takes no action, so the visibility changes below apply at
					// once rather than after the move.
					moveAnimation.SetAnimationDidEndSelector(MoveDownAnimEnded);

					CRenderElement refrigiratorSlotUpgradeArrowElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowUpDown);
					if (refrigiratorSlotUpgradeArrowElement != null)
					{
						refrigiratorSlotUpgradeArrowElement.SetIsVisible(false);
					}

					CRenderElement refrigiratorSlotUpgradeArrowTextElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowText);
					if (refrigiratorSlotUpgradeArrowTextElement != null)
					{
						refrigiratorSlotUpgradeArrowTextElement.SetIsVisible(false);
					}
					
					CRenderElement refrigiratorSlotUpgradeCrossElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeDownArrow);
					if (refrigiratorSlotUpgradeCrossElement != null)
					{
						refrigiratorSlotUpgradeCrossElement.SetIsVisible(true);
					}

					CTextImageElement availableLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableLeftCollectibleCount, true);
					if (availableLeftCollectibleCount != null)
					{
						availableLeftCollectibleCount.renderElement.SetIsVisible(true);
					}

					// Variable names and tags differ here. Each lookup shows the element whose tag
					// it passes, and together the four lookups make every held and needed count
					// visible.
					CTextImageElement availableRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalLeftCollectibleCount, true);
					if (availableRightCollectibleCount != null)
					{
						availableRightCollectibleCount.renderElement.SetIsVisible(true);
					}
					
					CTextImageElement totalLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableRightCollectibleCount, true);
					if (totalLeftCollectibleCount != null)
					{
						totalLeftCollectibleCount.renderElement.SetIsVisible(true);
					}
					
					CTextImageElement totalRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalRightCollectibleCount, true);
					if (totalRightCollectibleCount != null)
					{
						totalRightCollectibleCount.renderElement.SetIsVisible(true);
					}

					CTextImageElement totalTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalCollectibleItemText, true);
					if (totalTextElement != null)
					{
						totalTextElement.renderElement.SetIsVisible(true);
					}
					
					CTextImageElement newCapacityTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityText, true);
					if (newCapacityTextElement != null)
					{
						newCapacityTextElement.renderElement.SetIsVisible(true);
					}
					
					CTextImageElement newCapacityCountElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityCount, true);
					if (newCapacityCountElement != null)
					{
						newCapacityCountElement.renderElement.SetIsVisible(true);
					}
					
					CRenderElement slotUpgradeCollectibleLeftImage = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleLeftImage);
					if (slotUpgradeCollectibleLeftImage != null)
					{
						slotUpgradeCollectibleLeftImage.SetIsVisible(true);
					}
					
					CRenderElement slotUpgradeCollectibleRightImage = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleRightImage);
					if (slotUpgradeCollectibleRightImage != null)
					{
						slotUpgradeCollectibleRightImage.SetIsVisible(true);
					}

					// The upgrade button is found from the dialog root with a deep search, as in
					// SetupSlotUpgradeStatusScene.
					CControlElement refrigeratorNewSlotsElement = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeButton, true);
					if (refrigeratorNewSlotsElement != null)
					{
						refrigeratorNewSlotsElement.renderElement.SetIsVisible(true);
					}
				}
				else
				{
					// Visible lists stay disabled while the overlay is shown. UpgradeStorageMoveUp
					// enables them again.
					EnableList(false);
					slotUpgradeElement.SetIsVisible(true);
				}
			}
		}

		/// <summary>
		/// Closes the upgrade panel, mirroring UpgradeStorageMoveDown. On iPad the panel moves back
		/// by the same amount, the arrow and its text return, and the cross and detail elements are
		/// hidden. On other devices the overlay is hidden, visible lists are enabled, and the top
		/// update button and its text are shown only while another tier exists.
		/// </summary>
		public void UpgradeStorageMoveUp()
		{
			CRenderElement slotUpgradeElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);

			if (slotUpgradeElement != null)
			{
				if (SCUtilities.IsDeviceIPad())
				{
					CRenderElement slotUpgradeStatusListsParentElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusListsParent);
					CRect listsParentElementFrame = slotUpgradeStatusListsParentElement.GetFrame();
					CRect upgradeElementFrame = slotUpgradeElement.GetFrame();
					
					CMoveAnimation moveAnimation = new CMoveAnimation();
					// The target subtracts height - 10 from y, the exact reverse of the open move.
					moveAnimation.Init(SCUserInterfaceManager.kUIBottomPanelMoveUpDownSpeed, 
					                   CGeometry.CPointMake(upgradeElementFrame.origin.x, upgradeElementFrame.origin.y - listsParentElementFrame.size.height + 10.0f));
					
					slotUpgradeElement.AddAnimation(moveAnimation);
					moveAnimation.SetHandlerTarget(this);
					moveAnimation.SetAnimationDidEndSelector(MoveUpAnimEnded);


					CRenderElement refrigiratorSlotUpgradeArrowElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowUpDown);
					if (refrigiratorSlotUpgradeArrowElement != null)
					{
						refrigiratorSlotUpgradeArrowElement.SetIsVisible(true);
					}
					
					CRenderElement refrigiratorSlotUpgradeArrowTextElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeArrowText);
					if (refrigiratorSlotUpgradeArrowTextElement != null)
					{
						refrigiratorSlotUpgradeArrowTextElement.SetIsVisible(true);
					}
					
					CRenderElement refrigiratorSlotUpgradeCrossElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeDownArrow);
					if (refrigiratorSlotUpgradeCrossElement != null)
					{
						refrigiratorSlotUpgradeCrossElement.SetIsVisible(false);
					}
					
					CTextImageElement availableLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableLeftCollectibleCount, true);
					if (availableLeftCollectibleCount != null)
					{
						availableLeftCollectibleCount.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement availableRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalLeftCollectibleCount, true);
					if (availableRightCollectibleCount != null)
					{
						availableRightCollectibleCount.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement totalLeftCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeAvailableRightCollectibleCount, true);
					if (totalLeftCollectibleCount != null)
					{
						totalLeftCollectibleCount.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement totalRightCollectibleCount = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalRightCollectibleCount, true);
					if (totalRightCollectibleCount != null)
					{
						totalRightCollectibleCount.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement totalTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeTotalCollectibleItemText, true);
					if (totalTextElement != null)
					{
						totalTextElement.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement newCapacityTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityText, true);
					if (newCapacityTextElement != null)
					{
						newCapacityTextElement.renderElement.SetIsVisible(false);
					}
					
					CTextImageElement newCapacityCountElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(slotUpgradeElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeNewCapacityCount, true);
					if (newCapacityCountElement != null)
					{
						newCapacityCountElement.renderElement.SetIsVisible(false);
					}
					
					CRenderElement slotUpgradeCollectibleLeftImage = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleLeftImage);
					if (slotUpgradeCollectibleLeftImage != null)
					{
						slotUpgradeCollectibleLeftImage.SetIsVisible(false);
					}
					
					CRenderElement slotUpgradeCollectibleRightImage = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCollectibleRightImage);
					if (slotUpgradeCollectibleRightImage != null)
					{
						slotUpgradeCollectibleRightImage.SetIsVisible(false);
					}
					
					CControlElement refrigeratorNewSlotsElement = CRenderElement_Ext.ChildWithTag<CControlElement>(renderElement, (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeButton, true);
					if (refrigeratorNewSlotsElement != null)
					{
						refrigeratorNewSlotsElement.renderElement.SetIsVisible(false);
					}
				}
				else
				{
					slotUpgradeElement.SetIsVisible(false);
					EnableList(true);

					CRenderElement storageTopSceneElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageTopScene);
					CRenderElement updateButton = storageTopSceneElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageUpdateButton);
					CTextImageElement updateButtonText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(storageTopSceneElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageUpdateButtonText, true);
					if (updateButton != null)
					{
						// At the top tier the update button and its text stay hidden, so the
						// update button cannot reopen the panel.
						updateButton.SetIsVisible(CanUpgradeStorageCapacity());
					}
					
					if (updateButtonText != null)
					{
						updateButtonText.renderElement.SetIsVisible(CanUpgradeStorageCapacity());
					}
				}
			}
		}

		/// <summary>
		/// End callback of the open animation; it takes no action.
		/// </summary>
		public void MoveDownAnimEnded(object inObject)
		{
			
		}

		/// <summary>
		/// End callback of the close animation; it takes no action.
		/// </summary>
		public void MoveUpAnimEnded(object inObject)
		{
			
		}
		
		#endregion

		#region New Slot State

		/// <summary>
		/// Toggles the left tick, which stands for the first collectible. Does nothing when no
		/// panel exists.
		/// </summary>
		public void ShowCollectible1TickMark(bool inState)
		{
			CRenderElement slotUpgradeElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);

			if (slotUpgradeElement != null)
			{
				CRenderElement checkBoxRightElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCheckBoxLeftTick);
				checkBoxRightElement.SetIsVisible(inState);
				
			}
		}

		/// <summary>
		/// Toggles the right tick, which stands for the second collectible. Does nothing when no
		/// panel exists.
		/// </summary>
		public void ShowCollectible2TickMark(bool inState)
		{
			CRenderElement slotUpgradeElement = renderElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeStatusParent);

			if (slotUpgradeElement != null)
			{
				CRenderElement checkBoxRightElement = slotUpgradeElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSlotUpgradeCheckBoxRightTick);
				checkBoxRightElement.SetIsVisible(inState);
				
			}
		}

		public void ShowCollectible1InstantPurchase(bool inState)
		{
		}

		public void ShowCollectible2InstantPurchase(bool inState)
		{
		}

		/// <summary>
		/// The storage's game entity is cast to SCUtilityItem. Its required collectible list is
		/// read at index 0 here and at index 1 in GetCollectible2ItemType, so it needs at least two
		/// entries.
		/// </summary>
		uint GetCollectible1ItemType()
		{
			uint collectible1ItemType = 0;
			
			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
			
			SCUtilityItem utilityItemAsset = (SCUtilityItem)storageObject.GetGameEntityRef();
			collectible1ItemType = utilityItemAsset.GetRequiredCollectibleItems()[0];
			
			return collectible1ItemType;
		}

		uint GetCollectible2ItemType()
		{
			uint collectible2ItemType = 0;

			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);

			SCUtilityItem utilityItemAsset = (SCUtilityItem)storageObject.GetGameEntityRef();
			collectible2ItemType = utilityItemAsset.GetRequiredCollectibleItems()[1];

			return collectible2ItemType;
		}
		
		/// <summary>
		/// Held count of the first collectible, read from the user details for the type the storage
		/// requires.
		/// </summary>
		int GetCountOfCollectible1UserHave()
		{
			int collectibleTypeHaveCount = 0;
			
			collectibleTypeHaveCount = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible1ItemType());
			
			return collectibleTypeHaveCount;
		}
		
		/// <summary>
		/// Finds the current tier by scanning the upgrade states in list order for the first whose
		/// capacity exceeds the storage's current capacity. It returns entry 0 of that state's
		/// required collectibles. Example: states at 20, 30 and 40 with a capacity of 20 select the
		/// 30 state. At 40 no state is larger, so the last state's counts are used. With no states
		/// the need is 0.
		/// </summary>
		int GetCountOfCollectible1UserNeed()
		{
			int collectibleTypeNeedCount = 0;
			
			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
			
			SCUtilityItem utilityItemAsset = (SCUtilityItem)storageObject.GetGameEntityRef();
			
			uint capacity = storageObject.GetStorageCapacity();
			
			List<SCStorageUpgrade>  storageList = utilityItemAsset.GetUpgradeStates();
			uint totalStateSize = (uint)storageList.Count;
			
			int index = 0;
			for (;index < storageList.Count; index ++)
			{
				if (capacity < storageList[index].mCapacity)
				{
					break;
				}
			}

			collectibleTypeNeedCount = 0;
			// After a full scan, index equals the state count, which sends the lookup to the last
			// state.
			if (index < totalStateSize)
			{
				collectibleTypeNeedCount = (int)storageList[index].mCollectiblesRequired[0];
			}
			else if (totalStateSize > 0)
			{
				collectibleTypeNeedCount = (int)storageList[(int)totalStateSize - 1].mCollectiblesRequired[0];
			}
			
			return collectibleTypeNeedCount;
		}

		/// <summary>
		/// Held count of the second collectible, read the same way as the first.
		/// </summary>
		int GetCountOfCollectible2UserHave()
		{
			int collectibleTypeHaveCount = 0;
			
			collectibleTypeHaveCount = SCUserDetailsManager.Instance.GetCountForCollectibleItem(GetCollectible2ItemType());
			
			return collectibleTypeHaveCount;
		}
		
		/// <summary>
		/// Same tier scan as GetCountOfCollectible1UserNeed, reading entry 1 of the selected
		/// state's requirements.
		/// </summary>
		int GetCountOfCollectible2UserNeed()
		{
			int collectibleTypeNeedCount = 0;
			
			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
			
			SCUtilityItem utilityItemAsset = (SCUtilityItem)storageObject.GetGameEntityRef();
			
			uint capacity = storageObject.GetStorageCapacity();
			
			List<SCStorageUpgrade>  storageList = utilityItemAsset.GetUpgradeStates();
			uint totalStateSize = (uint)storageList.Count;
			
			int index = 0;
			for (;index < storageList.Count; index ++)
			{
				if (capacity < storageList[index].mCapacity)
				{
					break;
				}
			}

			collectibleTypeNeedCount = 0;
			if (index < totalStateSize)
			{
				collectibleTypeNeedCount = (int)storageList[index].mCollectiblesRequired[1];
			}
			else if (totalStateSize > 0)
			{
				collectibleTypeNeedCount = (int)storageList[(int)totalStateSize - 1].mCollectiblesRequired[1];
			}
			
			return collectibleTypeNeedCount;
		}

		/// <summary>
		/// Prices only the shortfall. Need 5, have 2 and a cash price of 3 give 3 * 3 = 9. A
		/// surplus or an exact match gives 0, which UpgradeStorage treats as nothing missing.
		/// </summary>
		uint GetCollectible1InstantCash()
		{
			if ((GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave()) > 0)
			{
				return (uint)((GetCountOfCollectible1UserNeed() - GetCountOfCollectible1UserHave()) * SCGameEntityManager.Instance.GetGameEntity(GetCollectible1ItemType()).GetPriceCash());	
			}
			
			return 0;
		}

		/// <summary>
		/// Same shortfall pricing for the second collectible, using that entity's cash price.
		/// </summary>
		uint GetCollectible2InstantCash()
		{
			if ((GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave()) > 0)
			{
				return (uint)((GetCountOfCollectible2UserNeed() - GetCountOfCollectible2UserHave()) * SCGameEntityManager.Instance.GetGameEntity(GetCollectible2ItemType()).GetPriceCash());	
			}
			return 0;
		}
		
		/// <summary>
		/// Returns used space, not capacity. It sums the stored counts for every ID in the three
		/// lists, read from the same dictionary the lists were built from. Ingredients whose
		/// subtype put them in no list add nothing.
		/// </summary>
		uint GetCurrentStorageCapacity()
		{
			uint currentUsedIngredient = 0;
			
			Dictionary<uint, uint> ingredients = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients();
			
			foreach (int inItemID in mRefrigeratorDairyIDList)
			{
				currentUsedIngredient += ingredients[(uint)inItemID];
			}
			
			foreach (int inItemID in mRefrigeratorMeatStoreIDList)
			{
				currentUsedIngredient += ingredients[(uint)inItemID];
			}
			
			foreach (int inItemID in mRefrigeratorSuperMarketIDList)
			{
				currentUsedIngredient += ingredients[(uint)inItemID];
			}
			
			return currentUsedIngredient;
		}

		/// <summary>
		/// Capacity of the next tier, found by the same scan the need getters use. When no tier is
		/// larger than the current capacity, it returns the last tier's capacity, so
		/// CanUpgradeStorageCapacity sees no gain.
		/// </summary>
		public uint GetNewStorageCapacity()
		{
			uint newStorageCapacity = 0;
			
			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
			
			SCUtilityItem utilityItemAsset = (SCUtilityItem)storageObject.GetGameEntityRef();
			
			uint capacity = storageObject.GetStorageCapacity();
			
			List<SCStorageUpgrade>  storageList = utilityItemAsset.GetUpgradeStates();
			uint totalStateSize = (uint)storageList.Count;

			int index = 0;
			for (;index < storageList.Count; index ++)
			{
				if (capacity < storageList[index].mCapacity)
				{
					break;
				}
			}

			newStorageCapacity = 0;
			if (index < totalStateSize)
			{
				newStorageCapacity = storageList[index].mCapacity;
			}
			else if (totalStateSize > 0)
			{
				newStorageCapacity = storageList[(int)totalStateSize - 1].mCapacity;
			}

			return newStorageCapacity;
		}

		/// <summary>
		/// Maximum capacity currently set on the storage object. It is the right-hand number of the
		/// used/max text and the divisor of the progress value.
		/// </summary>
		public uint GetCurrentStorageCapacityCount()
		{
			uint maxRefigeratorCapacity = 0;

			SCStorageObject storageObject = (SCStorageObject)SCGameObjectManager.Instance.GetGameObjectFromId(mRefrigiratorStorageGameObjectID);
			maxRefigeratorCapacity = storageObject.GetStorageCapacity();

			return maxRefigeratorCapacity;
		}

		#endregion

		#region ListElementDelegate

		/// <summary>
		/// Smallest number of cells a list reports. A longer list reports its own length.
		/// </summary>
		private const uint kListElementMaxCount = 8;
		/// <summary>
		/// Picks the count by the list's tag. Three dairy items still report 8, leaving 5 empty
		/// cells, while 11 items report 11. A tag matching none of the three lists gets 8.
		/// </summary>
		uint GetListElementCount(CListElement inListElement)
		{
			uint elementCount = kListElementMaxCount;
			
			int elementTag = inListElement.renderElement.GetTag();
			switch (elementTag)
			{
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList:
				{
					elementCount = (uint)(mRefrigeratorDairyIDList.Count > kListElementMaxCount ? mRefrigeratorDairyIDList.Count : (int)kListElementMaxCount);
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList:
				{
					elementCount = (uint)(mRefrigeratorMeatStoreIDList.Count > kListElementMaxCount ? mRefrigeratorMeatStoreIDList.Count : (int)kListElementMaxCount);
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList:
				{
					elementCount = (uint)(mRefrigeratorSuperMarketIDList.Count > kListElementMaxCount ? mRefrigeratorSuperMarketIDList.Count : (int)kListElementMaxCount);
				}
				break;
				
				default:
				break;
			}
			
			return elementCount;
		}

		/// <summary>
		/// The cell index is inX + inY * 2, so cell (1, 3) reads item 7. Indexes past the list and
		/// IDs with no entity return the default name, which GetItemAtIndex draws as an empty slot.
		/// </summary>
		string GetListItemNameAtIndex(CListElement inListElement,int inX, int inY)
		{
			string itemName = kStoreRefrigeratorSceneDefaultItemName;
			
			int itemIndex = inX + (inY*2);
			
			int elementTag = inListElement.renderElement.GetTag();
			switch (elementTag)
			{
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList:
				{
					if (mRefrigeratorDairyIDList.Count > 0 && itemIndex < mRefrigeratorDairyIDList.Count)
					{
						int itemID = mRefrigeratorDairyIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							itemName = itemGameEntity.GetEntityName();
						}
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList:
				{
					if (mRefrigeratorMeatStoreIDList.Count > 0 && itemIndex < mRefrigeratorMeatStoreIDList.Count)
					{
						int itemID = mRefrigeratorMeatStoreIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							itemName = itemGameEntity.GetEntityName();
						}						
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList:
				{
					if (mRefrigeratorSuperMarketIDList.Count > 0 && itemIndex < mRefrigeratorSuperMarketIDList.Count)
					{
						int itemID = mRefrigeratorSuperMarketIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							itemName = itemGameEntity.GetEntityName();
						}
					}
				}
				break;
				default:
				break;
			}
			return itemName;
		}

		/// <summary>
		/// Same indexing as the name lookup. Returns the stored count from the game state, or 0 for
		/// an index past the list.
		/// </summary>
		uint GetListItemCountAtIndex(CListElement inListElement,int inX, int inY)
		{
			uint itemCount = 0;
			int itemIndex = inX + (inY*2);
			int elementTag = inListElement.renderElement.GetTag();
			switch (elementTag)
			{
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList:
				{
					if (mRefrigeratorDairyIDList.Count > 0 && itemIndex < mRefrigeratorDairyIDList.Count)
					{
						int itemID = mRefrigeratorDairyIDList[itemIndex];
						Dictionary<uint, uint> ingredients = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients();
						itemCount = ingredients[(uint)itemID];
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList:
				{
					if (mRefrigeratorMeatStoreIDList.Count > 0 && itemIndex < mRefrigeratorMeatStoreIDList.Count)
					{
						int itemID = mRefrigeratorMeatStoreIDList[itemIndex];
						Dictionary<uint, uint> ingredients = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients();
						itemCount = ingredients[(uint)itemID];
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList:
				{
					if (mRefrigeratorSuperMarketIDList.Count > 0 && itemIndex < mRefrigeratorSuperMarketIDList.Count)
					{
						int itemID = mRefrigeratorSuperMarketIDList[itemIndex];
						Dictionary<uint, uint> ingredients = SCGameStateManager.Instance.GetAvailableRefrigeratorIngredients();
						itemCount = ingredients[(uint)itemID];
					}
				}
				break;
				default:
				break;
			}
			return itemCount;
		}

		/// <summary>
		/// Shows the cell's image element and loads the ingredient picture from the ingredient
		/// image folder. When the index is past the list or the entity is missing, the element is
		/// left untouched.
		/// </summary>
		public void GetListItemImageAtIndex(CListElement inListElement, int inX, int inY, CRenderElement inElement) 
		{
			int itemIndex = inX + (inY*2);
			
			int elementTag = inListElement.renderElement.GetTag();
			switch (elementTag)
			{
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorDairyList:
				{
					if (mRefrigeratorDairyIDList.Count > 0 && itemIndex < mRefrigeratorDairyIDList.Count)
					{
						int itemID = mRefrigeratorDairyIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							inElement.SetIsVisible(true);
							string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
							string imageName =  imagePath + "/" + itemGameEntity.GetIngredientImageName(); 
							
							List<string> storeItemImageNameList = new List<string>();
							storeItemImageNameList.Add(imageName);
							
							inElement.SetGraphics(storeItemImageNameList);		
						}
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorMeatStoreList:
				{
					if (mRefrigeratorMeatStoreIDList.Count > 0 && itemIndex < mRefrigeratorMeatStoreIDList.Count)
					{
						int itemID = mRefrigeratorMeatStoreIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							inElement.SetIsVisible(true);
							string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
							string imageName =  imagePath + "/" + itemGameEntity.GetIngredientImageName(); 
							
							List<string> storeItemImageNameList = new List<string>();
							storeItemImageNameList.Add(imageName);
							
							inElement.SetGraphics(storeItemImageNameList);		
						}						
					}
				}
				break;
				
				case (int)SCStoreRefrigeratorSceneTags.kTagRefrigeratorSuperMarketList:
				{
					if (mRefrigeratorSuperMarketIDList.Count > 0 && itemIndex < mRefrigeratorSuperMarketIDList.Count)
					{
						int itemID = mRefrigeratorSuperMarketIDList[itemIndex];
						SCGameEntity itemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)itemID);
						if (itemGameEntity != null)
						{
							inElement.SetIsVisible(true);
							string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
							string imageName =  imagePath + "/" + itemGameEntity.GetIngredientImageName(); 
							
							List<string> storeItemImageNameList = new List<string>();
							storeItemImageNameList.Add(imageName);
							
							inElement.SetGraphics(storeItemImageNameList);		
						}
					}
				}
				break;
				default:
				break;
			}
		}

		/// <summary>
		/// Builds one cell from the storage_recipe_ingredient_item schema on a new game object each
		/// call. Its touch handlers are bound to the dialog's, and it gets the localized name, the
		/// count and either the ingredient image or the empty-slot graphic. The count is fetched
		/// only for cells with a real name.
		/// </summary>
		CRenderElement GetItemAtIndex(CListElement inListElement,int inX, int inY)
		{
			CRenderElement parentElement = new GameObject().AddComponent<CRenderElement>();
			
			SCUserInterfaceScene sceneAsset = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			SCSchemaManager.Instance.LoadSceneSchemaForElement(parentElement, sceneAsset.renderScene, "main_ui/storage_recipe_ingredient_item");
			parentElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
			
			parentElement.SetIsVisible(true);
			parentElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			parentElement.ClearGraphics();
			
			int itemCount = 0;
			string itemName = GetListItemNameAtIndex(inListElement, inX, inY);
			
			if (itemName != kStoreRefrigeratorSceneDefaultItemName)
			{
				itemCount = (int)GetListItemCountAtIndex(inListElement, inX, inY);
			}
			
			CTextImageElement nameTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(parentElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageItemName, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(nameTextElement, "refri_item_name");
			nameTextElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(itemName));
			
			CTextImageElement countTextElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(parentElement, (int)SCStoreRefrigeratorSceneTags.kTagStorageItemCount, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(countTextElement, "refri_item_count");
			// Counts are shown as, for example, "4x". A count of 0, including every empty cell,
			// leaves the text blank.
			countTextElement.SetText(itemCount > 0 ? itemCount.ToString() + "x" : string.Empty);
			
			CRenderElement slotImageElement = parentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStorageItemImage);
			slotImageElement.ClearGraphics();
			// An empty cell clears its item image to transparent and switches the base slot
			// element to graphic index 1.
			if (itemName == kStoreRefrigeratorSceneDefaultItemName)
			{
				slotImageElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				CRenderElement defaultSlotImageElement = parentElement.ChildWithTag((int)SCStoreRefrigeratorSceneTags.kTagStoreItemBaseEmptySlot);
				defaultSlotImageElement.SetCurrentGraphicsIndex(1);
			}
			else
			{
				GetListItemImageAtIndex(inListElement, inX, inY, slotImageElement);
			}
			
			
			return parentElement;
		}

		/// <summary>
		/// Returns 2 for x and the row count, rounded up, for y. For example, 8 cells give (2, 4)
		/// and 11 cells give (2, 6), which matches the two-per-row index used by the item getters.
		/// </summary>
		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			CPoint itemOrder = CGeometry.CPointMake(0,0);
			uint itemCounts = GetListElementCount(inListElement);
			if ((itemCounts % 2) == 0)
			{
				itemOrder = CGeometry.CPointMake(2,itemCounts/2);
			}
			else
			{
				itemOrder = CGeometry.CPointMake(2,(itemCounts/2)+1);
			}
			return itemOrder;
		}

		public CRenderElement ListElementItemAtIndex(CListElement inListElement,int inX, int inY)
		{
			return GetItemAtIndex(inListElement,inX, inY);
		}

		/// <summary>
		/// Every cell uses the schema size of the item layout, so all cells in all three lists are
		/// the same size.
		/// </summary>
		public CSize ListElementItemSize(CListElement inListElement)
		{
			return SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/storage_recipe_ingredient_item");
		}

		/// <summary>
		/// Registered for touch end on each list in SetupRefrigeratorItemScene; it takes no action.
		/// </summary>
		public void HandleTouchEndEvent(object inObject)
		{
		}
		
		#endregion
	}
}
