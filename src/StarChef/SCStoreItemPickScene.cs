/*
 * Builds a dialog for choosing a stocked item, from either the cooked-recipe list or the
 * wooden-cabinet ingredient list, setting how many units to offer and at what total price, and
 * handing that offer to the chef store for one slot. SetupScene must run first: it fills both ID
 * lists from the game state, loads the top and bottom schemas and creates the two two-column lists
 * that use this object as their delegate. When the dialog finishes showing, a tab is chosen and a
 * unit and price pair is derived from the selected cell, then clamped by UpdateAddItemScene to the
 * entity's sale limits. Stepper controls change the pair by single taps or, while held, through
 * UpdateScene's timed repeat. The sell control passes the final pair to the chef store and closes
 * the dialog.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// RequireComponent guarantees an SCDialogScene on the same GameObject, which Awake fetches and
	/// hooks without a null check.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCStoreItemPickScene : MonoBehaviour, CListElementDelegate
	{
		/// <summary>
		/// Root of this dialog's element tree; every lookup by tag starts here, mostly through the
		/// children tagged 9280 and 9281 that SetUpTopScene and SetUpAddItemScene fill from the top
		/// and bottom schemas.
		/// </summary>
		internal CRenderElement renderElement;

		/// <summary>
		/// Name returned for cells past the end of an ID list; GetRecipeItemAtIndex compares
		/// against it to draw such cells as empty.
		/// </summary>
		private readonly string kStoreItemPickSceneDefaultItemName = string.Empty;

		/// <summary>
		/// IDs of cooked recipes with a nonzero count, sorted from most to least held; the list
		/// tagged 63721 maps its flat cell index into this list.
		/// </summary>
		private List<int> mRecipeIDList;

		/// <summary>
		/// IDs of wooden-cabinet ingredients with a nonzero count, sorted the same way and read by
		/// the list tagged 63722.
		/// </summary>
		private List<int> mWoodenCabinetItemIDList;

		/// <summary>
		/// 0 is the recipe tab and any other value the cabinet tab; Awake starts it at 2 so that
		/// the first SelectTab call, with 0 or 1, passes its has-changed guard and builds the tab.
		/// </summary>
		private uint mCurrentTab;

		/// <summary>
		/// Units to offer; UpdateAddItemScene raises 0 to 1, then caps it by the held count and by
		/// the entity's maximum sale count.
		/// </summary>
		private int mUnitCount;

		/// <summary>
		/// Total asking price for all units rather than a per-unit price: UpdateAddItemScene clamps
		/// it between minimum sale price times units and maximum sale price times units.
		/// </summary>
		private int mPriceCount;

		/// <summary>
		/// Chef store slot received in SetupScene and forwarded to PlaceItemForSale.
		/// </summary>
		private uint mSelectedSlotId;

		/// <summary>
		/// Entity ID of the highlighted cell, or 0 when none; both refresh methods reset it before
		/// looking up the selection.
		/// </summary>
		private uint mSelectedIngredientId;

		/// <summary>
		/// True while the price-plus control is held; cleared on release, on dragging out of the
		/// control or when the control is disabled. UpdateScene keeps stepping while it is true.
		/// </summary>
		private bool mHasTappedPricePlus;

		/// <summary>
		/// Held flag for the price-minus control, handled like mHasTappedPricePlus.
		/// </summary>
		private bool mHasTappedPriceMinus;

		/// <summary>
		/// Held flag for the unit-plus control, handled like mHasTappedPricePlus.
		/// </summary>
		private bool mHasTappedUnitPlus;

		/// <summary>
		/// Held flag for the unit-minus control, handled like mHasTappedPricePlus.
		/// </summary>
		private bool mHasTappedUnitMinus;

		/// <summary>
		/// Time accumulated by UpdateScene since the last stepper press, which resets it to 0; it
		/// is also the exponent of the repeat step size.
		/// </summary>
		private float mStartTime;

		/// <summary>
		/// Value of mStartTime at the last repeat step, so steps fire at most once per 0.05 of
		/// accumulated time.
		/// </summary>
		private float mRefreshTime;

		/// <summary>
		/// Becomes true once mStartTime reaches 0.5; set at the end of each UpdateScene call, so
		/// the next call is the one that uses it.
		/// </summary>
		private bool mCanIncrementByExpo;

		/// <summary>
		/// Set by a stepper press so the first UpdateScene tick past 0.05 steps once, before the
		/// 0.5 hold threshold is reached.
		/// </summary>
		private bool mIsFirstTap;

		/// <summary>
		/// Sibling dialog component that supplies the touch handlers, the parent scene for schema
		/// loading and the close action.
		/// </summary>
		internal SCDialogScene dialogScene;

		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// += adds DialogShowComplete to the show-complete event, while m_CloseDialog is
			// assigned and so replaces any handler already stored there.
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_CloseDialog = CloseDialog;
			mCurrentTab = 2u;
			mUnitCount = 0;
			mPriceCount = 0;
			mSelectedSlotId = 0u;
			mSelectedIngredientId = 0u;
			mStartTime = 0f;
			mRefreshTime = 0f;
			mCanIncrementByExpo = false;
			mIsFirstTap = false;
			mHasTappedPricePlus = false;
			mHasTappedPriceMinus = false;
			mHasTappedUnitPlus = false;
			mHasTappedUnitMinus = false;
			// Empty lists let DialogShowComplete and the delegate methods read Count before
			// SetupScene fills them.
			mRecipeIDList = new List<int>();
			mWoodenCabinetItemIDList = new List<int>();
		}

		/// <summary>
		/// Order matters: both ID lists are filled before SetUpTopScene creates and reloads the
		/// lists whose delegate methods read them, and SetupProgressBar resets the bar that
		/// SelectTab later fills through UpdateProgressIndicator.
		/// </summary>
		public void SetupScene(uint inSlotId)
		{
			mSelectedSlotId = inSlotId;
			SetupRecipeListData();
			SetupWoodenCabinetListData();
			SetUpBaseScene();
			SetUpTopScene();
			SetUpAddItemScene();
			SetupProgressBar();
		}

		public void DialogShowComplete(object inObject)
		{
			// Opens on the cabinet tab only when both lists have items; if either is empty it
			// opens on the recipe tab, even when the recipe list is the empty one.
			if (mRecipeIDList.Count <= 0 || mWoodenCabinetItemIDList.Count <= 0)
			{
				SelectTab(0u);
			}
			else
			{
				SelectTab(1u);
			}
			// When the chosen tab was already current, SelectTab does nothing, so these two calls
			// alone refresh the pair.
			InitializeItemCountAndPrice();
			UpdateAddItemScene();
		}

		public void SortRecipeItems()
		{
			if (mRecipeIDList.Count > 0)
			{
				mRecipeIDList.Sort(SCRecipeIDSort);
			}
		}

		/// <summary>
		/// Puts larger cooked counts first: IDs with counts 3 and 7 give 7.CompareTo(3) = 1, so the
		/// count-3 ID sorts after the other. Both IDs must still be keys of the cooked-recipe
		/// dictionary, or the indexer throws KeyNotFoundException.
		/// </summary>
		public int SCRecipeIDSort(int inId1, int inId2)
		{
			Dictionary<uint, uint> cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
			int count1 = (int)cookedRecipes[(uint)inId1];
			return ((int)cookedRecipes[(uint)inId2]).CompareTo(count1);
		}

		public void SetupRecipeListData()
		{
			// Rebuilds the list from the cooked-recipe dictionary, skipping key 0 and zero counts;
			// ties in count have no guaranteed order, since List.Sort is not stable.
			mRecipeIDList = new List<int>();
			Dictionary<uint, uint> cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
			foreach (KeyValuePair<uint, uint> item in cookedRecipes)
			{
				if (item.Key != 0 && item.Value != 0)
				{
					mRecipeIDList.Add((int)item.Key);
				}
			}
			SortRecipeItems();
		}

		public void SortFarmItems()
		{
			if (mWoodenCabinetItemIDList.Count > 0)
			{
				mWoodenCabinetItemIDList.Sort(SCFarmIDSort);
			}
		}

		/// <summary>
		/// Same descending-count comparison over the wooden-cabinet dictionary, with the same
		/// requirement that both IDs are keys.
		/// </summary>
		private int SCFarmIDSort(int inId1, int inId2)
		{
			Dictionary<uint, uint> availableWoodenCabinetIngredients = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
			int count1 = (int)availableWoodenCabinetIngredients[(uint)inId1];
			return ((int)availableWoodenCabinetIngredients[(uint)inId2]).CompareTo(count1);
		}

		public void SetupWoodenCabinetListData()
		{
			// Rebuilds the cabinet list, skipping key 0 and zero counts, then sorts it by count
			// from most to least.
			mWoodenCabinetItemIDList.Clear();
			Dictionary<uint, uint> availableWoodenCabinetIngredients = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
			foreach (KeyValuePair<uint, uint> item in availableWoodenCabinetIngredients)
			{
				if (item.Key != 0 && item.Value != 0)
				{
					mWoodenCabinetItemIDList.Add((int)item.Key);
				}
			}
			SortFarmItems();
		}

		public void SetUpBaseScene()
		{
		}

		public void SetUpTopScene()
		{
			// Everything below runs only when child 9280 exists; the other methods look it up
			// again without a null check.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			if (cRenderElement != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, dialogScene.mParentScene, "main_ui/add_item_top_scene");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cRenderElement.ClearGraphics();
				cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				CTextImageElement cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(11274u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement, "rec_str_capacity");
				// The capacity labels, alert, element 9274 and progress bar start hidden;
				// UpdateTopScene later shows either the alert or the rest.
				cTextImageElement.renderElement.SetIsVisible(isVisible: false);
				CTextImageElement cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(11275u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement2, "rec_str_capacity_val");
				cTextImageElement2.renderElement.SetIsVisible(isVisible: false);
				CTextImageElement cTextImageElement3 = cRenderElement.ChildWithTag<CTextImageElement>(11347u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement3, "rec_str_alert");
				cTextImageElement3.renderElement.SetIsVisible(isVisible: false);
				CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9274u);
				cRenderElement2.SetIsVisible(isVisible: false);
				CProgressElement cProgressElement = cRenderElement.ChildWithTag<CProgressElement>(9275u);
				cProgressElement.renderElement.SetIsVisible(isVisible: false);
				CRenderElement cRenderElement3 = cRenderElement.ChildWithTag(9250u);
				cRenderElement3.ClearGraphics();
				cRenderElement3.SetColor(SCDefaults.SC_CLEAR_COLOR);
				CRect frame = cRenderElement3.GetFrame();
				// Each list fills the whole frame of container 9250, so only one should be visible
				// at a time; ResetTabs hides both and SelectTab shows the one for the chosen tab.
				CListElement cListElement = new GameObject().AddComponent<CListElement>();
				cListElement.ListDirection = LISTDIR.eLIST_HORIZONTAL;
				cListElement.renderElement.SetFrame(CGeometry.CRectMake(0f, 0f, frame.size.width, frame.size.height));
				cListElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if (SCUtilities.IsDeviceIPad())
				{
					cListElement.SetHorizontalPadding(10);
					cListElement.SetVerticalPadding(10);
				}
				else
				{
					cListElement.SetHorizontalPadding(3);
					cListElement.SetVerticalPadding(3);
				}
				cListElement.SetDelegate(this);
				// The delegate methods and HandleTouchEndEvent tell the two lists apart only by
				// this tag and 63722.
				cListElement.renderElement.SetTag(63721u);
				// A touch end on the list goes to HandleTouchEndEvent, which re-derives the pair
				// from the current index.
				cListElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
				cRenderElement3.AddChild(cListElement.renderElement);
				cListElement.ReloadData();
				// Created hidden; SelectTab shows it only when the recipe list has items.
				cListElement.renderElement.SetIsVisible(isVisible: false);
				// The list takes this dialog's sorting layer and order 1, applied down to its
				// cells, so the cells draw with the dialog.
				cListElement.renderElement.UpdateSortingLayer(renderElement.SortingLayer, forceUpdateChildren: true);
				cListElement.renderElement.UpdateSortingOrder(1, forceUpdateChildren: true);
				cListElement.renderElement.Release();
				// Second list, for cabinet ingredients, built the same way but tagged 63722.
				CListElement cListElement2 = new GameObject().AddComponent<CListElement>();
				cListElement2.ListDirection = LISTDIR.eLIST_HORIZONTAL;
				cListElement2.renderElement.SetFrame(CGeometry.CRectMake(0f, 0f, frame.size.width, frame.size.height));
				cListElement2.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				if (SCUtilities.IsDeviceIPad())
				{
					cListElement2.SetHorizontalPadding(10);
					cListElement2.SetVerticalPadding(10);
				}
				else
				{
					cListElement2.SetHorizontalPadding(3);
					cListElement2.SetVerticalPadding(3);
				}
				cListElement2.SetDelegate(this);
				cListElement2.renderElement.SetTag(63722u);
				cListElement2.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
				cRenderElement3.AddChild(cListElement2.renderElement);
				cListElement2.ReloadData();
				cListElement2.renderElement.SetIsVisible(isVisible: false);
				cListElement2.renderElement.UpdateSortingLayer(renderElement.SortingLayer, forceUpdateChildren: true);
				cListElement2.renderElement.UpdateSortingOrder(1, forceUpdateChildren: true);
				cListElement2.renderElement.Release();
			}
		}

		public void SetUpAddItemScene()
		{
			// Loads the bottom schema into child 9281, labels the unit and price fields, zeroes
			// their values and clears the name text, then wires the stepper controls.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9281u);
			if (cRenderElement != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, dialogScene.mParentScene, "main_ui/add_item_bottom_scene");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cRenderElement.ClearGraphics();
				cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
				CTextImageElement cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(11272u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement, "str_pic_lab");
				cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_PIC_UNIT_LAB"));
				CTextImageElement cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(11273u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement2, "str_pic_lab");
				cTextImageElement2.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("PRICE"));
				CTextImageElement cTextImageElement3 = cRenderElement.ChildWithTag<CTextImageElement>(11276u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement3, "str_pic_val");
				if (cTextImageElement3 != null)
				{
					cTextImageElement3.SetText("0");
				}
				CTextImageElement cTextImageElement4 = cRenderElement.ChildWithTag<CTextImageElement>(11277u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement4, "str_pic_val");
				if (cTextImageElement4 != null)
				{
					cTextImageElement4.SetText("0");
				}
				CTextImageElement cTextImageElement5 = cRenderElement.ChildWithTag<CTextImageElement>(11278u);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement5, "str_pic_sell");
				cTextImageElement5.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("SELL"));
				CTextImageElement cTextImageElement6 = cRenderElement.ChildWithTag<CTextImageElement>(11310u);
				if (cTextImageElement6 != null)
				{
					SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement6, "cs_add_scene_item_name");
					cTextImageElement6.SetText(string.Empty);
				}
				// 10273 and 10275 are the unit and price minus controls, 10274 and 10276 the plus
				// controls, as HandleButtonAction maps them; each gets press, drag and release
				// handlers that drive UpdateScene's repeat, while the sell control 10278 gets
				// none.
				CControlElement cControlElement = cRenderElement.ChildWithTag<CControlElement>(10273u);
				cControlElement.AddTarget(HandleControlTouchBegin, CTouchEventType.CTouchBegin);
				cControlElement.AddTarget(HandleControlTouchMoved, CTouchEventType.CTouchDrag);
				cControlElement.AddTarget(HandleControlTouchEnd, CTouchEventType.CTouchEnd);
				CControlElement cControlElement2 = cRenderElement.ChildWithTag<CControlElement>(10275u);
				cControlElement2.AddTarget(HandleControlTouchBegin, CTouchEventType.CTouchBegin);
				cControlElement2.AddTarget(HandleControlTouchMoved, CTouchEventType.CTouchDrag);
				cControlElement2.AddTarget(HandleControlTouchEnd, CTouchEventType.CTouchEnd);
				CControlElement cControlElement3 = cRenderElement.ChildWithTag<CControlElement>(10274u);
				cControlElement3.AddTarget(HandleControlTouchBegin, CTouchEventType.CTouchBegin);
				cControlElement3.AddTarget(HandleControlTouchMoved, CTouchEventType.CTouchDrag);
				cControlElement3.AddTarget(HandleControlTouchEnd, CTouchEventType.CTouchEnd);
				CControlElement cControlElement4 = cRenderElement.ChildWithTag<CControlElement>(10276u);
				cControlElement4.AddTarget(HandleControlTouchBegin, CTouchEventType.CTouchBegin);
				cControlElement4.AddTarget(HandleControlTouchMoved, CTouchEventType.CTouchDrag);
				cControlElement4.AddTarget(HandleControlTouchEnd, CTouchEventType.CTouchEnd);
			}
		}

		public void SelectTab(uint inTab)
		{
			// Does nothing when inTab is already current; otherwise it clears both tabs, marks the
			// chosen toggle and graphics, shows its list only when it has items, refreshes the top
			// scene and capacity bar and rebuilds the pair.
			if (mCurrentTab != inTab)
			{
				ResetTabs();
				mCurrentTab = inTab;
				CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
				CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
				CTextImageElement cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(11347u);
				// 0 selects the recipe tab; any other value selects the cabinet tab.
				if (inTab == 0)
				{
					COnOffControl cOnOffControl = cRenderElement.ChildWithTag<COnOffControl>(10271u);
					cOnOffControl.SetState(val: true);
					cRenderElement.ChildWithTag(9271u).SetCurrentGraphicsIndex(1);
					// True when the list is empty; the list itself is shown on the negation.
					bool isVisible = mRecipeIDList.Count <= 0;
					cRenderElement2.ChildWithTag(63721u).SetIsVisible(!isVisible);
					// The alert text is set for every change, but UpdateTopScene decides whether
					// it is visible.
					cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_PIC_RECIPE_NO_ITEMS"));
				}
				else
				{
					COnOffControl cOnOffControl2 = cRenderElement.ChildWithTag<COnOffControl>(10272u);
					cOnOffControl2.SetState(val: true);
					cRenderElement.ChildWithTag(9272u).SetCurrentGraphicsIndex(1);
					bool isVisible2 = mWoodenCabinetItemIDList.Count <= 0;
					cRenderElement2.ChildWithTag(63722u).SetIsVisible(!isVisible2);
					cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_PIC_FARM_NO_ITEMS"));
				}
				UpdateTopScene();
				UpdateProgressIndicator();
				// Zeroing first means a tab with no selected item leaves both values at 0, since
				// the two calls below change them only when an item is selected.
				mUnitCount = 0;
				mPriceCount = 0;
				InitializeItemCountAndPrice();
				UpdateAddItemScene();
			}
		}

		public void ResetTabs()
		{
			// Turns both tab toggles off, returns their graphics to index 0 and hides both lists
			// and every top-scene indicator, leaving SelectTab and UpdateTopScene to show what the
			// new tab needs.
			CRenderElement cRenderElement = null;
			CRenderElement cRenderElement2 = renderElement.ChildWithTag(9280u);
			COnOffControl cOnOffControl = renderElement.ChildWithTag<COnOffControl>(10271u);
			cOnOffControl.SetState(val: false);
			COnOffControl cOnOffControl2 = renderElement.ChildWithTag<COnOffControl>(10272u);
			cOnOffControl2.SetState(val: false);
			renderElement.ChildWithTag(9271u).SetCurrentGraphicsIndex(0);
			renderElement.ChildWithTag(9272u).SetCurrentGraphicsIndex(0);
			CRenderElement cRenderElement3 = cRenderElement2.ChildWithTag(9250u);
			cRenderElement3.ChildWithTag(63721u).SetIsVisible(isVisible: false);
			cRenderElement3.ChildWithTag(63722u).SetIsVisible(isVisible: false);
			cRenderElement = cRenderElement2.ChildWithTag(11274u);
			cRenderElement.SetIsVisible(isVisible: false);
			cRenderElement = cRenderElement2.ChildWithTag(11275u);
			cRenderElement.SetIsVisible(isVisible: false);
			cRenderElement = cRenderElement2.ChildWithTag(11347u);
			cRenderElement.SetIsVisible(isVisible: false);
			cRenderElement = cRenderElement2.ChildWithTag(9274u);
			cRenderElement.SetIsVisible(isVisible: false);
			cRenderElement = cRenderElement2.ChildWithTag(9275u);
			cRenderElement.SetIsVisible(isVisible: false);
		}

		public void InitializeItemCountAndPrice()
		{
			// Finds the selected cell of the current tab's list, highlights it and derives a
			// starting pair from the held count and the entity's sale limits; with no selection it
			// only clears the name text on the non-IsDeviceIPad layout.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = null;
			uint num = 0u;
			uint num2 = 0u;
			mSelectedIngredientId = 0u;
			ResetSelectedList();
			// Tag of the cell frame element: 4306 in the IsDeviceIPad cell schema and 9311 in the
			// other, matching the cell builders; graphics index 2 on it marks the selected cell.
			int inTag = 4306;
			inTag = ((!SCUtilities.IsDeviceIPad()) ? 9311 : 4306);
			if (mCurrentTab == 0)
			{
				cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
				CPoint itemOrder = cListElement.GetItemOrder();
				CPoint currentIndex = cListElement.GetCurrentIndex();
				// A negative x skips the lookup, leaving the selection at 0.
				if (currentIndex.x >= 0f)
				{
					// Flattens the cell position by the column count: with itemOrder.x = 2, cell
					// (1, 2) is index 1 + 2 * 2 = 5. Cells past the end of the ID list are
					// placeholders and fail the bound check.
					int num3 = (int)(currentIndex.x + currentIndex.y * itemOrder.x);
					uint num4 = (uint)mRecipeIDList.Count;
					if (num4 > 0 && num3 < num4)
					{
						num = (uint)mRecipeIDList[num3];
						num2 = GetRecipeListItemCountAtIndex((int)currentIndex.x, (int)currentIndex.y);
						CRenderElement objectAtIndex = cListElement.GetObjectAtIndex((int)currentIndex.x, (int)currentIndex.y);
						CRenderElement cRenderElement3 = objectAtIndex.ChildWithTag(inTag);
						cRenderElement3.SetCurrentGraphicsIndex(2);
					}
				}
			}
			else
			{
				// Same lookup and highlight on the cabinet list.
				cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
				CPoint itemOrder2 = cListElement.GetItemOrder();
				CPoint currentIndex2 = cListElement.GetCurrentIndex();
				if (currentIndex2.x >= 0f)
				{
					int num5 = (int)(currentIndex2.x + currentIndex2.y * itemOrder2.x);
					uint num6 = (uint)mWoodenCabinetItemIDList.Count;
					if (num6 > 0 && num5 < num6)
					{
						num = (uint)mWoodenCabinetItemIDList[num5];
						num2 = GetFarmListItemCountAtIndex((int)currentIndex2.x, (int)currentIndex2.y);
						CRenderElement objectAtIndex2 = cListElement.GetObjectAtIndex((int)currentIndex2.x, (int)currentIndex2.y);
						CRenderElement cRenderElement4 = objectAtIndex2.ChildWithTag(inTag);
						cRenderElement4.SetCurrentGraphicsIndex(2);
					}
				}
			}
			if (num > 0)
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(num);
				mSelectedIngredientId = num;
				int minimiumSalePrice = gameEntity.GetMinimiumSalePrice();
				int maximumSalePrice = gameEntity.GetMaximumSalePrice();
				int maxSaleCount = gameEntity.GetMaxSaleCount();
				// The name text is set only on the non-IsDeviceIPad layout, whose cells carry no
				// name label of their own.
				if (!SCUtilities.IsDeviceIPad())
				{
					CRenderElement cRenderElement5 = renderElement.ChildWithTag(9281u);
					CTextImageElement cTextImageElement = cRenderElement5.ChildWithTag<CTextImageElement>(11310u);
					cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName()));
				}
				// Half the held count, rounded down: 7 held gives 3, and 1 held gives 0, which the
				// next check raises to 1.
				mUnitCount = (int)Math.Floor(num2 / 2f);
				if (mUnitCount == 0)
				{
					mUnitCount = 1;
				}
				if (mUnitCount > num2)
				{
					mUnitCount = (int)num2;
				}
				if (mUnitCount > maxSaleCount)
				{
					mUnitCount = maxSaleCount;
				}
				// When more are held than can be sold at once and that limit exceeds 10, the start
				// is set to 10: 30 held with a limit of 20 gives 10 rather than 15.
				if (num2 > maxSaleCount && maxSaleCount > 10)
				{
					mUnitCount = 10;
				}
				if (mPriceCount == 0 || mPriceCount < minimiumSalePrice * mUnitCount)
				{
					mPriceCount = minimiumSalePrice * mUnitCount;
				}
				// The starting price is half the maximum total, rounded up: 3 units at a maximum
				// of 5 give 15, then 8.
				mPriceCount = mUnitCount * maximumSalePrice;
				if (mPriceCount > 1)
				{
					mPriceCount = (int)Math.Ceiling(mPriceCount / 2f);
				}
			}
			else if (!SCUtilities.IsDeviceIPad())
			{
				CRenderElement cRenderElement6 = renderElement.ChildWithTag(9281u);
				CTextImageElement cTextImageElement2 = cRenderElement6.ChildWithTag<CTextImageElement>(11310u);
				cTextImageElement2.SetText(string.Empty);
			}
		}

		public void UpdateTopScene()
		{
			// For the current tab, shows the no-items alert when its list is empty and otherwise
			// shows the capacity label and value, element 9274 and the progress bar.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = null;
			if (mCurrentTab == 0)
			{
				bool isVisible = mRecipeIDList.Count <= 0;
				cRenderElement2 = cRenderElement.ChildWithTag(11347u);
				cRenderElement2.SetIsVisible(isVisible);
				cRenderElement2 = cRenderElement.ChildWithTag(11274u);
				cRenderElement2.SetIsVisible(!isVisible);
				cRenderElement2 = cRenderElement.ChildWithTag(11275u);
				cRenderElement2.SetIsVisible(!isVisible);
				cRenderElement2 = cRenderElement.ChildWithTag(9274u);
				cRenderElement2.SetIsVisible(!isVisible);
				cRenderElement2 = cRenderElement.ChildWithTag(9275u);
				cRenderElement2.SetIsVisible(!isVisible);
			}
			else
			{
				bool isVisible2 = mWoodenCabinetItemIDList.Count <= 0;
				cRenderElement2 = cRenderElement.ChildWithTag(11347u);
				cRenderElement2.SetIsVisible(isVisible2);
				cRenderElement2 = cRenderElement.ChildWithTag(11274u);
				cRenderElement2.SetIsVisible(!isVisible2);
				cRenderElement2 = cRenderElement.ChildWithTag(11275u);
				cRenderElement2.SetIsVisible(!isVisible2);
				cRenderElement2 = cRenderElement.ChildWithTag(9274u);
				cRenderElement2.SetIsVisible(!isVisible2);
				cRenderElement2 = cRenderElement.ChildWithTag(9275u);
				cRenderElement2.SetIsVisible(!isVisible2);
			}
		}

		public void UpdateAddItemScene(uint inTabState = 0u)
		{
			// Re-reads the selected cell, clamps the pair and sets each control's active state
			// from it. inTabState names the change that caused the call: 0 recomputes units as
			// half the held count, 1 and 2 (unit minus and plus) keep the edited units and reset
			// the price, and 3 and 4 (price minus and plus) keep both and only clamp.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = null;
			uint num = 0u;
			uint num2 = 0u;
			mSelectedIngredientId = 0u;
			ResetSelectedList();
			int inTag = 4306;
			inTag = ((!SCUtilities.IsDeviceIPad()) ? 9311 : 4306);
			if (mCurrentTab == 0)
			{
				cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
				CPoint itemOrder = cListElement.GetItemOrder();
				CPoint currentIndex = cListElement.GetCurrentIndex();
				if (currentIndex.x >= 0f)
				{
					int num3 = (int)(currentIndex.x + currentIndex.y * itemOrder.x);
					uint num4 = (uint)mRecipeIDList.Count;
					if (num4 > 0 && num3 < num4)
					{
						num = (uint)mRecipeIDList[num3];
						num2 = GetRecipeListItemCountAtIndex((int)currentIndex.x, (int)currentIndex.y);
						CRenderElement objectAtIndex = cListElement.GetObjectAtIndex((int)currentIndex.x, (int)currentIndex.y);
						CRenderElement cRenderElement3 = objectAtIndex.ChildWithTag(inTag);
						cRenderElement3.SetCurrentGraphicsIndex(2);
					}
				}
			}
			else
			{
				cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
				CPoint itemOrder2 = cListElement.GetItemOrder();
				CPoint currentIndex2 = cListElement.GetCurrentIndex();
				if (currentIndex2.x >= 0f)
				{
					int num5 = (int)(currentIndex2.x + currentIndex2.y * itemOrder2.x);
					uint num6 = (uint)mWoodenCabinetItemIDList.Count;
					if (num6 > 0 && num5 < num6)
					{
						num = (uint)mWoodenCabinetItemIDList[num5];
						num2 = GetFarmListItemCountAtIndex((int)currentIndex2.x, (int)currentIndex2.y);
						CRenderElement objectAtIndex2 = cListElement.GetObjectAtIndex((int)currentIndex2.x, (int)currentIndex2.y);
						CRenderElement cRenderElement4 = objectAtIndex2.ChildWithTag(inTag);
						cRenderElement4.SetCurrentGraphicsIndex(2);
					}
				}
			}
			// With no selection, both values show 0, every stepper and the sell control are
			// disabled and the held flags are cleared so UpdateScene stops repeating.
			if (num <= 0)
			{
				CRenderElement cRenderElement5 = renderElement.ChildWithTag(9281u);
				CTextImageElement cTextImageElement = cRenderElement5.ChildWithTag<CTextImageElement>(11276u);
				cTextImageElement.SetText(0.ToString());
				CTextImageElement cTextImageElement2 = cRenderElement5.ChildWithTag<CTextImageElement>(11277u);
				cTextImageElement2.SetText(0.ToString());
				CControlElement cControlElement = cRenderElement5.ChildWithTag<CControlElement>(10273u);
				cControlElement.SetIsActive(isActive: false);
				mHasTappedUnitMinus = false;
				CControlElement cControlElement2 = cRenderElement5.ChildWithTag<CControlElement>(10274u);
				cControlElement2.SetIsActive(isActive: false);
				mHasTappedUnitPlus = false;
				CControlElement cControlElement3 = cRenderElement5.ChildWithTag<CControlElement>(10275u);
				cControlElement3.SetIsActive(isActive: false);
				mHasTappedPriceMinus = false;
				CControlElement cControlElement4 = cRenderElement5.ChildWithTag<CControlElement>(10276u);
				cControlElement4.SetIsActive(isActive: false);
				mHasTappedPricePlus = false;
				CControlElement cControlElement5 = cRenderElement5.ChildWithTag<CControlElement>(10278u);
				cControlElement5.SetIsActive(isActive: false);
				return;
			}
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(num);
			mSelectedIngredientId = num;
			int minimiumSalePrice = gameEntity.GetMinimiumSalePrice();
			int maximumSalePrice = gameEntity.GetMaximumSalePrice();
			int maxSaleCount = gameEntity.GetMaxSaleCount();
			CRenderElement cRenderElement6 = renderElement.ChildWithTag(9281u);
			CControlElement cControlElement6 = cRenderElement6.ChildWithTag<CControlElement>(10275u);
			CControlElement cControlElement7 = cRenderElement6.ChildWithTag<CControlElement>(10273u);
			CControlElement cControlElement8 = cRenderElement6.ChildWithTag<CControlElement>(10274u);
			CControlElement cControlElement9 = cRenderElement6.ChildWithTag<CControlElement>(10276u);
			CControlElement cControlElement10 = cRenderElement6.ChildWithTag<CControlElement>(10278u);
			cControlElement10.SetIsActive(isActive: true);
			// With state 0 the units are recomputed here from the held count, replacing those set
			// by InitializeItemCountAndPrice; the price it set is kept and clamped below.
			if (inTabState == 0)
			{
				mUnitCount = (int)Math.Floor(num2 / 2f);
			}
			if (mUnitCount == 0)
			{
				mUnitCount = 1;
			}
			if (mUnitCount > num2)
			{
				mUnitCount = (int)num2;
			}
			if (mUnitCount > maxSaleCount)
			{
				mUnitCount = maxSaleCount;
			}
			// After a unit change the price restarts at half the new maximum total: 3 units at a
			// maximum of 5 give 15 and then ceil(7.5) = 8.
			if (inTabState == 1 || inTabState == 2)
			{
				mPriceCount = maximumSalePrice * mUnitCount;
				mPriceCount = (int)Math.Ceiling((decimal)(mPriceCount / 2f));
			}
			// Clamps the total into minimum times units up to maximum times units; with minimum 2,
			// maximum 5 and 3 units the range is 6 to 15, so 0 becomes 6 and 20 becomes 15.
			if (mPriceCount == 0 || mPriceCount < minimiumSalePrice * mUnitCount)
			{
				mPriceCount = minimiumSalePrice * mUnitCount;
			}
			if (mPriceCount > maximumSalePrice * mUnitCount)
			{
				mPriceCount = maximumSalePrice * mUnitCount;
			}
			// Minus is enabled only above 1 unit; disabling also clears the pressed state and the
			// held flag, which ends any repeat in UpdateScene.
			if (mUnitCount > 1)
			{
				cControlElement7.SetIsActive(isActive: true);
			}
			else
			{
				cControlElement7.SetIsActive(isActive: false);
				cControlElement7.SetPressedState(newPressedState: false);
				mHasTappedUnitMinus = false;
			}
			// Plus is disabled at either cap, the maximum sale count or the held count.
			if (mUnitCount >= maxSaleCount || mUnitCount >= num2)
			{
				cControlElement8.SetIsActive(isActive: false);
				cControlElement8.SetPressedState(newPressedState: false);
				mHasTappedUnitPlus = false;
			}
			else
			{
				cControlElement8.SetIsActive(isActive: true);
			}
			// Price steppers are disabled at the ends of the clamped range, each clearing its held
			// flag in the same way.
			if (mPriceCount <= minimiumSalePrice * mUnitCount)
			{
				cControlElement6.SetIsActive(isActive: false);
				cControlElement6.SetPressedState(newPressedState: false);
				mHasTappedPriceMinus = false;
			}
			else
			{
				cControlElement6.SetIsActive(isActive: true);
			}
			if (mPriceCount >= maximumSalePrice * mUnitCount)
			{
				cControlElement9.SetIsActive(isActive: false);
				cControlElement9.SetPressedState(newPressedState: false);
				mHasTappedPricePlus = false;
			}
			else
			{
				cControlElement9.SetIsActive(isActive: true);
			}
			CTextImageElement cTextImageElement3 = cRenderElement6.ChildWithTag<CTextImageElement>(11276u);
			cTextImageElement3.SetText(mUnitCount.ToString());
			CTextImageElement cTextImageElement4 = cRenderElement6.ChildWithTag<CTextImageElement>(11277u);
			cTextImageElement4.SetText(mPriceCount.ToString());
		}

		public void UpdateAddItemControl()
		{
			// Writes the unit count and the product of price and units to the value labels (a
			// price of 4 with 3 units shows 12), enables unit minus only above 1 unit, and
			// disables unit plus, both price steppers and the sell control.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9281u);
			CTextImageElement cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(11276u);
			cTextImageElement.SetText(mUnitCount.ToString());
			CTextImageElement cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(11277u);
			cTextImageElement2.SetText((mPriceCount * mUnitCount).ToString());
			CControlElement cControlElement = cRenderElement.ChildWithTag<CControlElement>(10273u);
			if (mUnitCount > 1)
			{
				cControlElement.SetIsActive(isActive: true);
			}
			else
			{
				cControlElement.SetIsActive(isActive: false);
			}
			CControlElement cControlElement2 = cRenderElement.ChildWithTag<CControlElement>(10274u);
			cControlElement2.SetIsActive(isActive: false);
			CControlElement cControlElement3 = cRenderElement.ChildWithTag<CControlElement>(10275u);
			cControlElement3.SetIsActive(isActive: false);
			CControlElement cControlElement4 = cRenderElement.ChildWithTag<CControlElement>(10276u);
			cControlElement4.SetIsActive(isActive: false);
			CControlElement cControlElement5 = cRenderElement.ChildWithTag<CControlElement>(10278u);
			cControlElement5.SetIsActive(isActive: false);
		}

		public void ResetSelectedList()
		{
			// Walks every cell of both lists by column and row and returns any frame at graphics
			// index 2, the selected look, to 0; index 1 on empty cells is left unchanged.
			CListElement cListElement = null;
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
			int inTag = 4306;
			inTag = ((!SCUtilities.IsDeviceIPad()) ? 9311 : 4306);
			for (int i = 0; i < cListElement.GetItemOrder().x; i++)
			{
				for (int j = 0; j < cListElement.GetItemOrder().y; j++)
				{
					CRenderElement objectAtIndex = cListElement.GetObjectAtIndex(i, j);
					CRenderElement cRenderElement3 = objectAtIndex.ChildWithTag(inTag);
					if (cRenderElement3.GetCurrentGraphicsIndex() == 2)
					{
						cRenderElement3.SetCurrentGraphicsIndex(0);
					}
				}
			}
			cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
			for (int k = 0; k < cListElement.GetItemOrder().x; k++)
			{
				for (int l = 0; l < cListElement.GetItemOrder().y; l++)
				{
					CRenderElement objectAtIndex2 = cListElement.GetObjectAtIndex(k, l);
					CRenderElement cRenderElement4 = objectAtIndex2.ChildWithTag(inTag);
					if (cRenderElement4.GetCurrentGraphicsIndex() == 2)
					{
						cRenderElement4.SetCurrentGraphicsIndex(0);
					}
				}
			}
		}

		public void SellIngredient()
		{
			// The offer is placed, the event sent and the order wheel updated only when the chef
			// store control exists and is visible; the dialog closes either way.
			SCChefStoreScene chefStoreControl = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetChefStoreControl();
			if (chefStoreControl != null && chefStoreControl.renderElement.IsVisible())
			{
				chefStoreControl.PlaceItemForSale((int)mSelectedSlotId, (int)mSelectedIngredientId, mUnitCount, mPriceCount);
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(mSelectedIngredientId);
				// Falls back to an empty name when the entity lookup fails, so the event still
				// carries the counts.
				string text = string.Empty;
				if (gameEntity != null)
				{
					text = gameEntity.GetEntityName();
				}
				SCEventManager.Instance.SendChefsStoreItemPutForSoldEvent(text, mUnitCount, mPriceCount);
				SCUserInterfaceManager.Instance().GetGameScene().UpdateOrderWheelOnTerrain();
			}
			CloseDialog();
		}

		public void SetupProgressBar()
		{
			// Shows the bar at 0 with no animated fill, filling bottom to top on the IsDeviceIPad
			// layout and left to right otherwise; UpdateProgressIndicator sets the real value.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CProgressElement cProgressElement = cRenderElement.ChildWithTag<CProgressElement>(9275u);
			cProgressElement.renderElement.SetIsVisible(isVisible: true);
			cProgressElement.SetValue(0f);
			if (SCUtilities.IsDeviceIPad())
			{
				cProgressElement.SetProgressDirection(ProgressDirection.BottomToTop);
			}
			else
			{
				cProgressElement.SetProgressDirection(ProgressDirection.LeftToRight);
			}
			cProgressElement.SetAnimatedFill(isOn: false);
			cProgressElement.SetAnimatedFillRate(0.2f);
		}

		public void UpdateProgressIndicator()
		{
			// Shows stored over capacity for the current tab as text and as a percentage on the
			// bar: 30 of 120 gives "30 / 120" and 25.
			int num = 0;
			int num2 = 0;
			if (mCurrentTab == 0)
			{
				num = (int)GetCurrentRecipeStorageMaxCapacity();
				num2 = (int)GetCurrentRecipeStorageCapacity();
			}
			else
			{
				num = (int)GetCurrentFarmStorageMaxCapacity();
				num2 = (int)GetCurrentFarmStorageCapacity();
			}
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CTextImageElement cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(11275u);
			cTextImageElement.SetText(num2 + " / " + num);
			CProgressElement cProgressElement = cRenderElement.ChildWithTag<CProgressElement>(9275u);
			// With a capacity of 0, the float division yields infinity or NaN instead of throwing.
			float val = num2 / (float)num * 100f;
			cProgressElement.SetValue(val);
		}

		public uint GetCurrentRecipeStorageCapacity()
		{
			// Sum of held counts over every listed recipe; each ID must still be a key of the
			// cooked-recipe dictionary for the indexer to succeed.
			uint num = 0u;
			Dictionary<uint, uint> cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
			foreach (int mRecipeID in mRecipeIDList)
			{
				int index = mRecipeID;
				num += cookedRecipes[(uint)index];
			}
			return num;
		}

		public uint GetCurrentRecipeStorageMaxCapacity()
		{
			// Capacity of the first storage object of subtype 1, or 0 when there is none.
			uint num = 0u;
			List<SCGameObject> gameObjectsOfEntitySubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 1u);
			if (gameObjectsOfEntitySubType.Count > 0)
			{
				SCStorageObject sCStorageObject = (SCStorageObject)gameObjectsOfEntitySubType[0];
				return sCStorageObject.GetStorageCapacity();
			}
			return num;
		}

		public uint GetCurrentFarmStorageCapacity()
		{
			// Sum of held counts over every listed cabinet ingredient, with the same key
			// requirement as the recipe sum.
			uint num = 0u;
			Dictionary<uint, uint> availableWoodenCabinetIngredients = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
			foreach (int mWoodenCabinetItemID in mWoodenCabinetItemIDList)
			{
				int index = mWoodenCabinetItemID;
				num += availableWoodenCabinetIngredients[(uint)index];
			}
			return num;
		}

		private uint GetCurrentFarmStorageMaxCapacity()
		{
			// Capacity of the first storage object of subtype 3, or 0 when there is none.
			uint num = 0u;
			List<SCGameObject> gameObjectsOfEntitySubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 3u);
			if (gameObjectsOfEntitySubType.Count > 0)
			{
				SCStorageObject sCStorageObject = (SCStorageObject)gameObjectsOfEntitySubType[0];
				return sCStorageObject.GetStorageCapacity();
			}
			return num;
		}

		public uint GetRecipeListElementCount()
		{
			// At least 8, so the list always has a full two-by-four grid with unused cells drawn
			// empty; above 8 it is the number of recipes.
			uint num = 8u;
			return num = ((mRecipeIDList.Count <= 8) ? num : ((uint)mRecipeIDList.Count));
		}

		public string GetRecipeListItemNameAtIndex(int inX, int inY)
		{
			// Maps the cell to its recipe ID by x + y * columns and returns the entity name, or
			// the default name past the end of the list or when the entity is missing.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
			CPoint itemOrder = cListElement.GetItemOrder();
			string result = kStoreItemPickSceneDefaultItemName;
			int num = inX + inY * (int)itemOrder.x;
			if (mRecipeIDList.Count > 0 && num < mRecipeIDList.Count)
			{
				int mRecipeID = mRecipeIDList[num];
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mRecipeID);
				if (gameEntity != null)
				{
					result = gameEntity.GetEntityName();
				}
			}
			return result;
		}

		private uint GetRecipeListItemCountAtIndex(int inX, int inY)
		{
			// Held count for the cell's recipe, or 0 past the end of the list; the recipe must
			// still be a key of the cooked-recipe dictionary, or the indexer throws.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
			CPoint itemOrder = cListElement.GetItemOrder();
			uint result = 0u;
			int num = inX + inY * (int)itemOrder.x;
			if (mRecipeIDList.Count > 0 && num < mRecipeIDList.Count)
			{
				int mRecipeID = mRecipeIDList[num];
				Dictionary<uint, uint> cookedRecipes = SCGameStateManager.Instance.GetCookedRecipes();
				result = cookedRecipes[(uint)mRecipeID];
			}
			return result;
		}

		public void GetRecipeListItemImageAtIndex(int inX, int inY, CRenderElement inElement)
		{
			// Fills inElement with the recipe image in the eSCCookStateComplete state; past the
			// end of the list or with no entity, inElement is left untouched.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63721u);
			CPoint itemOrder = cListElement.GetItemOrder();
			int num = inX + inY * (int)itemOrder.x;
			if (mRecipeIDList.Count > 0 && num < mRecipeIDList.Count)
			{
				int inRecipeID = mRecipeIDList[num];
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeID);
				if (gameEntity != null)
				{
					inElement.SetIsVisible(isVisible: true);
					inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
					SCGameObjectManager.Instance.FillRecipeForElement(inElement, inRecipeID, SCCookStates.eSCCookStateComplete);
				}
			}
		}

		public uint GetFarmListElementCount()
		{
			// At least 8 cells, as for the recipe list; above 8 it is the number of cabinet
			// ingredients.
			uint num = 8u;
			return num = ((mWoodenCabinetItemIDList.Count <= 8) ? num : ((uint)mWoodenCabinetItemIDList.Count));
		}

		public string GetFarmListItemNameAtIndex(int inX, int inY)
		{
			// Same mapping as GetRecipeListItemNameAtIndex, over the cabinet list.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
			CPoint itemOrder = cListElement.GetItemOrder();
			string result = kStoreItemPickSceneDefaultItemName;
			int num = inX + inY * (int)itemOrder.x;
			if (mWoodenCabinetItemIDList.Count > 0 && num < mWoodenCabinetItemIDList.Count)
			{
				int mWoodenCabinetItemID = mWoodenCabinetItemIDList[num];
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mWoodenCabinetItemID);
				if (gameEntity != null)
				{
					result = gameEntity.GetEntityName();
				}
			}
			return result;
		}

		private uint GetFarmListItemCountAtIndex(int inX, int inY)
		{
			// Returns 0 past the end of the list, for a non-positive ID or when the ingredient is
			// no longer in the dictionary, so GetFarmItemAtIndex draws a cell whose stock ran out
			// as empty.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
			CPoint itemOrder = cListElement.GetItemOrder();
			uint result = 0u;
			int num = inX + inY * (int)itemOrder.x;
			if (mWoodenCabinetItemIDList.Count > 0 && num < mWoodenCabinetItemIDList.Count)
			{
				int mWoodenCabinetItemID = mWoodenCabinetItemIDList[num];
				Dictionary<uint, uint> availableWoodenCabinetIngredients = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredients();
				if (mWoodenCabinetItemID > 0 && availableWoodenCabinetIngredients.ContainsKey((uint)mWoodenCabinetItemID))
				{
					result = availableWoodenCabinetIngredients[(uint)mWoodenCabinetItemID];
				}
			}
			return result;
		}

		public void GetFarmListItemImageAtIndex(int inX, int inY, CRenderElement inElement)
		{
			// Sets inElement's graphics to one path, the ingredient image directory and the
			// entity's image name joined by a slash.
			CRenderElement cRenderElement = renderElement.ChildWithTag(9280u);
			CRenderElement cRenderElement2 = cRenderElement.ChildWithTag(9250u);
			CListElement cListElement = cRenderElement2.ChildWithTag<CListElement>(63722u);
			CPoint itemOrder = cListElement.GetItemOrder();
			int num = inX + inY * (int)itemOrder.x;
			if (mWoodenCabinetItemIDList.Count > 0 && num < mWoodenCabinetItemIDList.Count)
			{
				int mWoodenCabinetItemID = mWoodenCabinetItemIDList[num];
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)mWoodenCabinetItemID);
				if (gameEntity != null)
				{
					inElement.SetIsVisible(isVisible: true);
					string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients);
					string item = imagePath + "/" + gameEntity.GetIngredientImageName();
					List<string> list = new List<string>();
					list.Add(item);
					inElement.SetGraphics(list);
				}
			}
		}

		public CRenderElement GetRecipeItemAtIndex(int inX, int inY)
		{
			// Builds one recipe cell from the layout's cell schema; only the IsDeviceIPad schema
			// provides a name label, hence the null check below. Empty cells get a clear image and
			// frame graphics index 1, filled cells a count such as "3x" and the recipe image.
			CRenderElement cRenderElement = new GameObject().AddComponent<CRenderElement>();
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CTextImageElement cTextImageElement = null;
			CTextImageElement cTextImageElement2 = null;
			CRenderElement cRenderElement2 = null;
			CRenderElement cRenderElement3 = null;
			if (SCUtilities.IsDeviceIPad())
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, userInterfaceScene.renderScene, "main_ui/storage_recipe_ingredient_item");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(6302u);
				cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(6303u);
				cRenderElement2 = cRenderElement.ChildWithTag(4307u);
				cRenderElement3 = cRenderElement.ChildWithTag(4306u);
			}
			else
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, userInterfaceScene.renderScene, "main_ui/chef_store_storage_recipe_ingredient_item");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(11311u);
				cRenderElement2 = cRenderElement.ChildWithTag(9312u);
				cRenderElement3 = cRenderElement.ChildWithTag(9311u);
			}
			cRenderElement.SetIsVisible(isVisible: true);
			cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			cRenderElement.ClearGraphics();
			int num = 0;
			string recipeListItemNameAtIndex = GetRecipeListItemNameAtIndex(inX, inY);
			// Cells are judged empty by comparing the name with the default name, and the count is
			// read only for filled cells.
			if (recipeListItemNameAtIndex != kStoreItemPickSceneDefaultItemName)
			{
				num = (int)GetRecipeListItemCountAtIndex(inX, inY);
			}
			if (cTextImageElement != null)
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement, "rec_str_item_name");
				cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(recipeListItemNameAtIndex));
			}
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement2, "rec_str_item_count");
			cTextImageElement2.SetText((!(recipeListItemNameAtIndex != kStoreItemPickSceneDefaultItemName)) ? string.Empty : num.ToString() + "x");
			cRenderElement2.ClearGraphics();
			if (recipeListItemNameAtIndex == kStoreItemPickSceneDefaultItemName)
			{
				cRenderElement2.SetColor(SCDefaults.SC_CLEAR_COLOR);
				cRenderElement3.SetCurrentGraphicsIndex(1);
			}
			else
			{
				GetRecipeListItemImageAtIndex(inX, inY, cRenderElement2);
			}
			return cRenderElement;
		}

		public CRenderElement GetFarmItemAtIndex(int inX, int inY)
		{
			// Builds a cabinet cell like GetRecipeItemAtIndex, but judges emptiness by a count of
			// 0, so an ingredient whose stock is gone draws as empty even though its ID is listed.
			CRenderElement cRenderElement = new GameObject().AddComponent<CRenderElement>();
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CTextImageElement cTextImageElement = null;
			CTextImageElement cTextImageElement2 = null;
			CRenderElement cRenderElement2 = null;
			CRenderElement cRenderElement3 = null;
			if (SCUtilities.IsDeviceIPad())
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, userInterfaceScene.renderScene, "main_ui/storage_recipe_ingredient_item");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cTextImageElement = cRenderElement.ChildWithTag<CTextImageElement>(6302u);
				cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(6303u);
				cRenderElement2 = cRenderElement.ChildWithTag(4307u);
				cRenderElement3 = cRenderElement.ChildWithTag(4306u);
			}
			else
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, userInterfaceScene.renderScene, "main_ui/chef_store_storage_recipe_ingredient_item");
				cRenderElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				cTextImageElement2 = cRenderElement.ChildWithTag<CTextImageElement>(11311u);
				cRenderElement2 = cRenderElement.ChildWithTag(9312u);
				cRenderElement3 = cRenderElement.ChildWithTag(9311u);
			}
			cRenderElement.SetIsVisible(isVisible: true);
			cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			cRenderElement.ClearGraphics();
			int num = 0;
			string farmListItemNameAtIndex = GetFarmListItemNameAtIndex(inX, inY);
			if (farmListItemNameAtIndex != kStoreItemPickSceneDefaultItemName)
			{
				num = (int)GetFarmListItemCountAtIndex(inX, inY);
			}
			if (cTextImageElement != null)
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement, "wood_cab_item_name");
				cTextImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(farmListItemNameAtIndex));
			}
			SCTextConfigManager.Instance().ApplyConfigToTextElement(cTextImageElement2, "wood_cab_item_count");
			cTextImageElement2.SetText((num <= 0) ? string.Empty : CUtilities.CStringWithFormat("%dx", num));
			cRenderElement2.ClearGraphics();
			if (num <= 0)
			{
				cRenderElement2.SetColor(SCDefaults.SC_CLEAR_COLOR);
				cRenderElement3.SetCurrentGraphicsIndex(1);
			}
			else
			{
				GetFarmListItemImageAtIndex(inX, inY, cRenderElement2);
			}
			return cRenderElement;
		}

		private void HandleTouchEndEvent(object inObject)
		{
			// A touch end on either list clears the pair and re-derives it; which list is read
			// depends on mCurrentTab, not on the tag, so both cases run the same steps.
			CRenderElement renderElement = ((CControlElement)inObject).renderElement;
			switch ((uint)renderElement.GetTag())
			{
			case 63721u:
				mUnitCount = 0;
				mPriceCount = 0;
				SCAudioManager.SC_PLAY_SFX("tap");
				InitializeItemCountAndPrice();
				UpdateAddItemScene();
				break;
			case 63722u:
				mUnitCount = 0;
				mPriceCount = 0;
				SCAudioManager.SC_PLAY_SFX("tap");
				InitializeItemCountAndPrice();
				UpdateAddItemScene();
				break;
			}
		}

		public void HandleControlTouchBegin(object inObject)
		{
			// Pressing a stepper marks it held and restarts the repeat clock with a pending first
			// step, which UpdateScene takes on its first tick past 0.05.
			CRenderElement renderElement = ((CControlElement)inObject).renderElement;
			switch ((uint)renderElement.GetTag())
			{
			case 10276u:
				mHasTappedPricePlus = true;
				mStartTime = 0f;
				mRefreshTime = 0f;
				mIsFirstTap = true;
				break;
			case 10275u:
				mHasTappedPriceMinus = true;
				mStartTime = 0f;
				mRefreshTime = 0f;
				mIsFirstTap = true;
				break;
			case 10274u:
				mHasTappedUnitPlus = true;
				mStartTime = 0f;
				mRefreshTime = 0f;
				mIsFirstTap = true;
				break;
			case 10273u:
				mHasTappedUnitMinus = true;
				mStartTime = 0f;
				mRefreshTime = 0f;
				mIsFirstTap = true;
				break;
			}
		}

		public void HandleControlTouchMoved(object inObject)
		{
			// Dragging outside the control's touch rect drops its held flag and so stops the
			// repeat; dragging back inside does not set it again.
			CRenderElement renderElement = ((CControlElement)inObject).renderElement;
			CPoint touchPoint = CEventManager.Instance().GetTouchPoint();
			if (!CGeometry.CRectContainsPoint(renderElement.GetTouchRect(), touchPoint))
			{
				switch ((uint)renderElement.GetTag())
				{
				case 10276u:
					mHasTappedPricePlus = false;
					break;
				case 10275u:
					mHasTappedPriceMinus = false;
					break;
				case 10274u:
					mHasTappedUnitPlus = false;
					break;
				case 10273u:
					mHasTappedUnitMinus = false;
					break;
				}
			}
		}

		public void HandleControlTouchEnd(object inObject)
		{
			// Release clears the held flag and plays the tap sound; no step is made here.
			CRenderElement renderElement = ((CControlElement)inObject).renderElement;
			switch ((uint)renderElement.GetTag())
			{
			case 10276u:
				mHasTappedPricePlus = false;
				SCAudioManager.SC_PLAY_SFX("tap");
				break;
			case 10275u:
				mHasTappedPriceMinus = false;
				SCAudioManager.SC_PLAY_SFX("tap");
				break;
			case 10274u:
				mHasTappedUnitPlus = false;
				SCAudioManager.SC_PLAY_SFX("tap");
				break;
			case 10273u:
				mHasTappedUnitMinus = false;
				SCAudioManager.SC_PLAY_SFX("tap");
				break;
			}
		}

		/// <summary>
		/// Single taps step by one, and the value is then clamped by UpdateAddItemScene with the
		/// same tab states as a held repeat. A unit tap therefore keeps the edited units and resets
		/// the price, and a price tap only re-clamps.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			// 10271 and 10272 pick the tabs, 10270 closes, 10273 to 10276 step units and price and
			// 10278 sells; any other tag is ignored.
			switch (inButtonTag)
			{
			case 10271:
				SelectTab(0u);
				break;
			case 10272:
				SelectTab(1u);
				break;
			case 10270:
				CloseDialog();
				break;
			case 10274:
				UnitIncrementerTapped();
				break;
			case 10273:
				UnitDecrementerTapped();
				break;
			case 10276:
				PriceIncrementerTapped();
				break;
			case 10275:
				PriceDecrementerTapped();
				break;
			case 10278:
				SellButtonTapped();
				break;
			}
		}

		public void UpdateScene(float inValue)
		{
			// Advances the hold clock by inValue; the steps below use the clock as their exponent,
			// so longer holds take bigger steps.
			mStartTime += inValue;
			// A step fires when more than 0.05 has passed since the last one and either the press
			// is fresh or the previous call saw 0.5 of holding: one step just past 0.05, none
			// until 0.5, then one per 0.05.
			if (mStartTime - mRefreshTime > 0.05000000074505806 && (mCanIncrementByExpo || mIsFirstTap))
			{
				mRefreshTime = mStartTime;
				mIsFirstTap = false;
				if (mHasTappedPricePlus)
				{
					// Step size is (int)Math.Pow(2, t): 1 below t = 1, 2 at t = 1, 4 at t = 2 and
					// 8 at t = 3; UpdateAddItemScene then clamps the result to the allowed total.
					mPriceCount += (int)Math.Pow(2.0, mStartTime);
					UpdateAddItemScene(4u);
				}
				if (mHasTappedPriceMinus)
				{
					// Minus steps are floored at 1 here, before UpdateAddItemScene applies the
					// minimum-price clamp.
					if (mPriceCount > 1)
					{
						mPriceCount -= (int)Math.Pow(2.0, mStartTime);
					}
					if (mPriceCount < 1)
					{
						mPriceCount = 1;
					}
					UpdateAddItemScene(3u);
				}
				if (mHasTappedUnitPlus)
				{
					mUnitCount += (int)Math.Pow(2.0, mStartTime);
					UpdateAddItemScene(2u);
				}
				if (mHasTappedUnitMinus)
				{
					// A unit minus step can overshoot below 1, for example 3 - 4 at t = 2, and is
					// then raised back to 1.
					if (mUnitCount > 1)
					{
						mUnitCount -= (int)Math.Pow(2.0, mStartTime);
					}
					if (mUnitCount < 1)
					{
						mUnitCount = 1;
					}
					UpdateAddItemScene(1u);
				}
			}
			// Set after the step check, so reaching 0.5 takes effect on the following call.
			mCanIncrementByExpo = (mStartTime >= 0.5f);
		}

		public void CloseDialog()
		{
			dialogScene.CloseDialog();
		}

		public void UnitIncrementerTapped()
		{
			mUnitCount++;
			UpdateAddItemScene(2u);
		}

		public void UnitDecrementerTapped()
		{
			// At 1 unit the count is kept, but the refresh still runs and re-clamps the price.
			if (mUnitCount > 1)
			{
				mUnitCount--;
			}
			UpdateAddItemScene(1u);
		}

		public void PriceIncrementerTapped()
		{
			mPriceCount++;
			UpdateAddItemScene(4u);
		}

		public void PriceDecrementerTapped()
		{
			// At a price of 1 the value is kept, and the refresh still raises it to the minimum
			// total.
			if (mPriceCount > 1)
			{
				mPriceCount--;
			}
			UpdateAddItemScene(3u);
		}

		public void SellButtonTapped()
		{
			SellIngredient();
		}

		public CPoint ListElementItemOrder(CListElement inListElement)
		{
			// Always two columns with rows rounded up: 8 cells give (2, 4) and 9 give (2, 5). Any
			// tag other than 63721 takes the cabinet count.
			CPoint result = CGeometry.CPointMake(0f, 0f);
			uint tag = (uint)inListElement.renderElement.GetTag();
			uint num = 0u;
			num = ((tag != 63721) ? GetFarmListElementCount() : GetRecipeListElementCount());
			if (num % 2 == 0)
			{
				result = CGeometry.CPointMake(2f, num / 2);
			}
			else
			{
				result = CGeometry.CPointMake(2f, num / 2 + 1);
			}
			return result;
		}

		public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
		{
			// Builds a fresh cell for each request; tag 63721 gives a recipe cell and any other
			// tag a cabinet cell.
			CRenderElement cRenderElement = null;
			uint tag = (uint)inListElement.renderElement.GetTag();
			cRenderElement = ((tag != 63721) ? GetFarmItemAtIndex(inX, inY) : GetRecipeItemAtIndex(inX, inY));
			return cRenderElement;
		}

		public CSize ListElementItemSize(CListElement inListElement)
		{
			// The size comes from the same schema the cell builders load for the current layout,
			// so cell size and contents match.
			CSize size = CGeometry.CSizeMake(0f, 0f);
			size = ((!SCUtilities.IsDeviceIPad()) ? SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/chef_store_storage_recipe_ingredient_item") : SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/storage_recipe_ingredient_item"));
			return size;
		}
	}
}
