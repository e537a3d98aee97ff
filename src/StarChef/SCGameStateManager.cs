/*
 * Holds the player's restaurant state in one lazily created instance. It keeps ingredient counts,
 * cooked recipe servings, stored objects, a cart of ingredient requests grouped by shop, and lists
 * of new recipes and newly unlocked entities. Each change sets a dirty flag. SaveStates writes
 * everything when something changed, when an earlier save has not been acknowledged, or when a
 * full save is asked for. UpdatedToServer clears the unacknowledged mark once the matching token
 * comes back. LoadStates clears the saved collections and refills them from the same keys. Entity
 * details such as type, sub type and unlock level always come from SCGameEntityManager.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The state of the restaurant the player is in: ingredients in the refrigerator and the wooden
	/// cabinet, cooked recipes, items kept in stock, the shopping cart of requested ingredients, new
	/// recipes and newly unlocked entities. Saved with the profile under "game_state".
	/// </summary>
	public class SCGameStateManager
	{
		/// <summary>
		/// One row of the cart for each recipe, slot and ingredient. AddRequestForIngredient adds
		/// to the count of an existing row instead of making a second row with the same three
		/// values.
		/// </summary>
		private class SCIngredientRequest
		{
			public int mRecipeID;
			public int mSlotID;
			public uint mIngredientID;
			public int mCount;
			public bool mIsPurchased;
			public uint mPurchaseCount;
		}

		private static SCGameStateManager _instance;

		/// <summary>
		/// Ingredient ID to count held, for both stores together. The refrigerator and wooden
		/// cabinet views are split from it on each read.
		/// </summary>
		private Dictionary<uint, uint> mAvailableIngredients = new Dictionary<uint, uint>();
		/// <summary>
		/// Recipe ID to servings cooked. UseRecipe removes an entry when its servings reach 0, so
		/// stored values stay above 0.
		/// </summary>
		private Dictionary<uint, uint> mCookedRecipes = new Dictionary<uint, uint>();
		private Dictionary<int, int> mStock = new Dictionary<int, int>();
		private List<SCIngredientRequest> mRequests = new List<SCIngredientRequest>();
		/// <summary>
		/// The add methods check Contains before adding to these lists, so no ID is listed twice
		/// through them.
		/// </summary>
		private List<int> mCookedOnceRecipes = new List<int>();
		private List<int> mCookedOnceSubRecipes = new List<int>();
		private List<int> mNewRecipes = new List<int>();
		/// <summary>
		/// Filled only by CheckForUnlockedRecipes. It is neither cleared by LoadStates nor written
		/// by SaveStates.
		/// </summary>
		private List<int> mNewlyIntroducedRecipes = new List<int>();
		private List<uint> mNewUnlockedItems = new List<uint>();
		/// <summary>
		/// Appliance ID mapped to the level at which it was introduced.
		/// </summary>
		private Dictionary<uint, int> mNewlyIntroducedAppliances = new Dictionary<uint, int>();
		/// <summary>
		/// The three maximums are set by callers and are not part of the saved state.
		/// </summary>
		private int mMaxAvailableRecipeCount;
		private int mMaxRefrigeratorIngredientsCount;
		private int mMaxWoodenCabinetIngredientsCount;
		private int mGardenRestaurantConstructedLevel;
		/// <summary>
		/// Set by each change to saved data and cleared by SaveStates.
		/// </summary>
		private bool mIsDataUpdated;
		/// <summary>
		/// True from a save until UpdatedToServer receives that save's token. While it is true,
		/// SaveStates writes again even when only updated data is asked for.
		/// </summary>
		private bool mIsSentToServer;
		private double mUpdateToken;

		public static SCGameStateManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGameStateManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// The next read of Instance builds a fresh, empty manager. References already held
		/// elsewhere keep the old one.
		/// </summary>
		public void DeleteInstance()
		{
			_instance = null;
		}

		// ---- ingredients ----

		private static bool IsRefrigeratorIngredient(uint inIngredientID)
		{
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(inIngredientID);
			// An unknown ID or a non-ingredient is not a refrigerator item.
			// GetAvailableWoodenCabinetIngredients negates this result, so such IDs appear in the
			// wooden cabinet view.
			if (entity == null || entity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeIngredients)
			{
				return false;
			}
			// The refrigerator keeps what the shops sell (dairy, meat, spices, groceries); crops go
			// to the wooden cabinet.
			uint subType = entity.GetEntitySubType();
			// This relies on the shop sub types lying in one numeric span, from milk products up
			// to grocery.
			return subType >= (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts && subType <= (uint)SCIngredientSubTypes.eSCIngredientTypeGrocery;
		}

		private static SCIngredientTabNames GetShopOfIngredient(uint inIngredientID)
		{
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(inIngredientID);
			// Any sub type other than milk products, meats or spices goes to the supermarket tab,
			// and that includes groceries.
			uint subType = (entity != null) ? entity.GetEntitySubType() : 0;
			if (subType == (uint)SCIngredientSubTypes.eSCIngredientTypeMilkProducts)
			{
				return SCIngredientTabNames.eSCIngredientTabDairy;
			}
			if (subType == (uint)SCIngredientSubTypes.eSCIngredientTypeMeats)
			{
				return SCIngredientTabNames.eSCIngredientTabMeats;
			}
			if (subType == (uint)SCIngredientSubTypes.eSCIngredientTypeSpices)
			{
				return SCIngredientTabNames.eSCIngredientTabSpice;
			}
			return SCIngredientTabNames.eSCIngredientTabSuperMarket;
		}

		private static int SumOf(Dictionary<uint, uint> inItems)
		{
			int total = 0;
			foreach (KeyValuePair<uint, uint> item in inItems)
			{
				total += (int)item.Value;
			}
			return total;
		}

		/// <summary>A copy: callers count down in it.</summary>
		public Dictionary<uint, uint> GetAvailableIngredients()
		{
			// Returned as a copy, so changes made by callers never reach the stored counts.
			return new Dictionary<uint, uint>(mAvailableIngredients);
		}

		public Dictionary<uint, uint> GetAvailableRefrigeratorIngredients()
		{
			Dictionary<uint, uint> result = new Dictionary<uint, uint>();
			foreach (KeyValuePair<uint, uint> item in mAvailableIngredients)
			{
				if (IsRefrigeratorIngredient(item.Key))
				{
					result[item.Key] = item.Value;
				}
			}
			return result;
		}

		public Dictionary<uint, uint> GetAvailableWoodenCabinetIngredients()
		{
			Dictionary<uint, uint> result = new Dictionary<uint, uint>();
			foreach (KeyValuePair<uint, uint> item in mAvailableIngredients)
			{
				if (!IsRefrigeratorIngredient(item.Key))
				{
					result[item.Key] = item.Value;
				}
			}
			return result;
		}

		/// <summary>
		/// Total units in the refrigerator, summed over all its ingredients. Example: 3 milk and 2
		/// meat give 5.
		/// </summary>
		public int GetAvailableRefrigeratorIngredientsCount()
		{
			return SumOf(GetAvailableRefrigeratorIngredients());
		}

		public int GetAvailableWoodenCabinetIngredientsCount()
		{
			return SumOf(GetAvailableWoodenCabinetIngredients());
		}

		public int GetAvailableIngredientCountForIngredient(uint inIngredientID)
		{
			uint count;
			// An ingredient never added counts as 0.
			return mAvailableIngredients.TryGetValue(inIngredientID, out count) ? (int)count : 0;
		}

		public void AddAvailableIngredient(uint inIngredientID, int inCount)
		{
			// Example: 3 held and inCount 2 store 5.
			mAvailableIngredients[inIngredientID] = (uint)(GetAvailableIngredientCountForIngredient(inIngredientID) + inCount);
			mIsDataUpdated = true;
		}

		/// <summary>Takes inCount of an ingredient; the count does not go below 0.</summary>
		public void UseIngredient(uint inIngredientID, int inCount)
		{
			// Example: 2 held and inCount 5 give max(0, -3) = 0. The entry stays in the dictionary
			// at 0 instead of being removed.
			mAvailableIngredients[inIngredientID] = (uint)Math.Max(0, GetAvailableIngredientCountForIngredient(inIngredientID) - inCount);
			mIsDataUpdated = true;
		}

		public int GetMaxRefrigeratorIngredientsCount()
		{
			return mMaxRefrigeratorIngredientsCount;
		}

		public void SetMaxRefrigeratorIngredientsCount(int inCount)
		{
			// Unlike the data setters, the maximum setters do not mark the state as changed.
			mMaxRefrigeratorIngredientsCount = inCount;
		}

		public int GetMaxWoodenCabinetIngredientsCount()
		{
			return mMaxWoodenCabinetIngredientsCount;
		}

		public void SetMaxWoodenCabinetIngredientsCount(int inCount)
		{
			mMaxWoodenCabinetIngredientsCount = inCount;
		}

		// ---- recipes ----

		public Dictionary<uint, uint> GetCookedRecipes()
		{
			return new Dictionary<uint, uint>(mCookedRecipes);
		}

		public int GetAvailableRecipeCount()
		{
			// Total servings over all cooked recipes, not the number of distinct recipes.
			return SumOf(mCookedRecipes);
		}

		public int GetMaxAvailableRecipeCount()
		{
			return mMaxAvailableRecipeCount;
		}

		public void SetMaxAvailableRecipeCount(int inCount)
		{
			mMaxAvailableRecipeCount = inCount;
		}

		public void AddCookedRecipe(uint inRecipeID, int inCount)
		{
			uint count;
			// When the recipe is absent, TryGetValue leaves count at 0, so the first add stores
			// inCount.
			mCookedRecipes.TryGetValue(inRecipeID, out count);
			mCookedRecipes[inRecipeID] = (uint)((int)count + inCount);
			mIsDataUpdated = true;
		}

		/// <summary>Takes inCount of a cooked recipe; a recipe used up leaves the list.</summary>
		public void UseRecipe(uint inRecipeID, int inCount)
		{
			uint count;
			if (mCookedRecipes.TryGetValue(inRecipeID, out count))
			{
				// Example: 3 cooked and inCount 3 give left 0, so the recipe is removed. An
				// unknown recipe changes nothing and is not marked as changed.
				int left = (int)count - inCount;
				if (left > 0)
				{
					mCookedRecipes[inRecipeID] = (uint)left;
				}
				else
				{
					mCookedRecipes.Remove(inRecipeID);
				}
				mIsDataUpdated = true;
			}
		}

		private List<int> GetCookedRecipesOfSubType(SCRecipeSubTypes inSubType)
		{
			List<int> result = new List<int>();
			foreach (KeyValuePair<uint, uint> item in mCookedRecipes)
			{
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(item.Key);
				// A recipe whose entity is missing is left out, and so is one with zero servings.
				if (item.Value > 0 && entity != null && entity.GetEntitySubType() == (uint)inSubType)
				{
					result.Add((int)item.Key);
				}
			}
			return result;
		}

		public List<int> GetCookedAppetizerRecipe()
		{
			return GetCookedRecipesOfSubType(SCRecipeSubTypes.eSCRecipeTypeAppetizer);
		}

		public List<int> GetCookedMainCourseRecipe()
		{
			return GetCookedRecipesOfSubType(SCRecipeSubTypes.eSCRecipeTypeMainCourse);
		}

		public List<int> GetCookedDessertsRecipe()
		{
			return GetCookedRecipesOfSubType(SCRecipeSubTypes.eSCRecipeTypeDesserts);
		}

		public List<int> GetCookedBeveragesRecipe()
		{
			return GetCookedRecipesOfSubType(SCRecipeSubTypes.eSCRecipeTypeBeverages);
		}

		public List<int> GetCookedOnceRecipes()
		{
			// Returns the stored list itself, not a copy. Changes made through it bypass the
			// changed flag.
			return mCookedOnceRecipes;
		}

		public void AddToCookedOnceRecipes(uint inRecipeID)
		{
			if (!mCookedOnceRecipes.Contains((int)inRecipeID))
			{
				mCookedOnceRecipes.Add((int)inRecipeID);
				// Cooking a recipe for the first time also takes it off the new recipe list.
				mNewRecipes.Remove((int)inRecipeID);
				mIsDataUpdated = true;
			}
		}

		public void AddToCookedOnceSubRecipes(uint inRecipeID)
		{
			if (!mCookedOnceSubRecipes.Contains((int)inRecipeID))
			{
				mCookedOnceSubRecipes.Add((int)inRecipeID);
				mIsDataUpdated = true;
			}
		}

		/// <summary>Recipes unlocked up to the current level and never cooked yet.</summary>
		public List<int> GetNewRecipes()
		{
			return mNewRecipes;
		}

		public List<int> GetNewlyIntroducedRecipes()
		{
			return mNewlyIntroducedRecipes;
		}

		public void CheckForUnlockedRecipes()
		{
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			foreach (KeyValuePair<uint, SCGameEntity> item in SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeRecipe))
			{
				int recipeID = (int)item.Key;
				// A recipe is listed when it is unlocked at or below the current level, never
				// cooked, not listed yet, and not a sub recipe.
				if (item.Value.GetUnlockLevel() <= level && !mCookedOnceRecipes.Contains(recipeID) && !mNewRecipes.Contains(recipeID)
					&& item.Value.GetEntitySubType() != (uint)SCRecipeSubTypes.eSCRecipeTypeSubRecipe)
				{
					mNewRecipes.Add(recipeID);
					// Example at level 5: a recipe that unlocks at 3 is only new, while one that
					// unlocks at 5 is also newly introduced.
					if (item.Value.GetUnlockLevel() == level)
					{
						mNewlyIntroducedRecipes.Add(recipeID);
					}
				}
			}
		}

		/// <summary>A recipe of the Christmas event.</summary>
		public bool IsChristmasRecipe(int inRecipeID)
		{
			// The recipe category is kept in the harvest state field (see SCGameEntity.IsGardenRestaurantRecipe).
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)inRecipeID);
			// An unknown recipe is never a Christmas recipe.
			return entity != null && entity.GetHarvestState() == (int)SpecialEventGoal.eSpecialEventGoalChristmas;
		}

		/// <summary>The cuisine intro of the first new recipe whose intro was not shown yet, or null.</summary>
		public SCCuisineIntroConfig GetNewCuisineIntroConfig()
		{
			// The order of mNewRecipes decides which intro is offered first.
			foreach (int recipeID in mNewRecipes)
			{
				SCCuisineIntroConfig cuisineIntro = SCCuisineIntroConfigManager.Instance.GetCuisineIntroForRecipeId((uint)recipeID);
				if (cuisineIntro != null && !SCUserDetailsManager.Instance.IsCuisinIntroShownForId((uint)cuisineIntro.GetCuisineIntroId()))
				{
					return cuisineIntro;
				}
			}
			return null;
		}

		// ---- stock of stored objects ----

		public int GetCountInStock(int inEntityID)
		{
			int count;
			return mStock.TryGetValue(inEntityID, out count) ? count : 0;
		}

		public void AddToStock(int inEntityID, int inCount)
		{
			mStock[inEntityID] = GetCountInStock(inEntityID) + inCount;
			mIsDataUpdated = true;
		}

		/// <summary>Takes one object of the entity out of stock to place it.</summary>
		public void RestoreFromStock(int inEntityID)
		{
			int count = GetCountInStock(inEntityID);
			// Example: a count of 1 removes the entry. An entity not in stock also runs Remove,
			// which changes nothing, yet the state is still marked as changed.
			if (count > 1)
			{
				mStock[inEntityID] = count - 1;
			}
			else
			{
				mStock.Remove(inEntityID);
			}
			mIsDataUpdated = true;
		}

		// ---- requested ingredients (shopping cart) ----

		public void AddRequestForIngredient(int inRecipeID, int inSlotID, uint inIngredientID, int inCount, int inPurchaseCount = 0, bool inIsPurchased = false)
		{
			foreach (SCIngredientRequest request in mRequests)
			{
				// On a merge only the count grows. The purchase arguments of the later call are
				// ignored.
				if (request.mRecipeID == inRecipeID && request.mSlotID == inSlotID && request.mIngredientID == inIngredientID)
				{
					request.mCount += inCount;
					mIsDataUpdated = true;
					return;
				}
			}
			SCIngredientRequest newRequest = new SCIngredientRequest();
			newRequest.mRecipeID = inRecipeID;
			newRequest.mSlotID = inSlotID;
			newRequest.mIngredientID = inIngredientID;
			newRequest.mCount = inCount;
			newRequest.mPurchaseCount = (uint)inPurchaseCount;
			newRequest.mIsPurchased = inIsPurchased;
			mRequests.Add(newRequest);
			mIsDataUpdated = true;
		}

		public void RemoveAllRequestForIngredient(int inRecipeID)
		{
			// Removes the rows for every slot and ingredient of the recipe.
			mRequests.RemoveAll(r => r.mRecipeID == inRecipeID);
			mIsDataUpdated = true;
		}

		public int GetRequestedIngredientCount(int inIngredientID)
		{
			int total = 0;
			foreach (SCIngredientRequest request in mRequests)
			{
				if (request.mIngredientID == (uint)inIngredientID)
				{
					// Adds rows across all recipes and slots, so the result is the total units
					// asked for this ingredient.
					total += request.mCount;
				}
			}
			return total;
		}

		public int GetRequestedIngredientCountWithRecipeIDAndSlotID(int inRecipeID, int inSlotID, int inIngredientID)
		{
			int total = 0;
			foreach (SCIngredientRequest request in mRequests)
			{
				if (request.mRecipeID == inRecipeID && request.mSlotID == inSlotID && request.mIngredientID == (uint)inIngredientID)
				{
					total += request.mCount;
				}
			}
			return total;
		}

		public List<int> GetRequestedIngredientListForRecipe(int inRecipeID)
		{
			List<int> result = new List<int>();
			foreach (SCIngredientRequest request in mRequests)
			{
				// Each ingredient ID appears once, in the order of its first request.
				if (request.mRecipeID == inRecipeID && !result.Contains((int)request.mIngredientID))
				{
					result.Add((int)request.mIngredientID);
				}
			}
			return result;
		}

		private List<SCRecipeIngredentReq> GetRequestedRecipesOfShop(SCIngredientTabNames inShop)
		{
			List<SCRecipeIngredentReq> result = new List<SCRecipeIngredentReq>();
			foreach (SCIngredientRequest request in mRequests)
			{
				// Rows are sorted into shops by ingredient sub type, as GetShopOfIngredient maps
				// them.
				if (GetShopOfIngredient(request.mIngredientID) != inShop)
				{
					continue;
				}
				// Recipes keep the order in which their first row in this shop appears.
				SCRecipeIngredentReq recipeReq = result.Find(r => r.mRecipeID == request.mRecipeID);
				if (recipeReq == null)
				{
					recipeReq = new SCRecipeIngredentReq();
					recipeReq.mRecipeID = request.mRecipeID;
					recipeReq.mIngredientReqs = new List<SCIngredientRequestInfo>();
					result.Add(recipeReq);
				}
				SCIngredientRequestInfo ingredientReq = recipeReq.mIngredientReqs.Find(i => i.mIngredientID == request.mIngredientID);
				if (ingredientReq == null)
				{
					ingredientReq = new SCIngredientRequestInfo();
					ingredientReq.mIngredientID = request.mIngredientID;
					recipeReq.mIngredientReqs.Add(ingredientReq);
				}
				// Slots of one recipe that ask for the same ingredient are summed into one entry.
				// mIsPurchased takes the value of the last such row.
				ingredientReq.mIngredientRequestCount += (uint)request.mCount;
				ingredientReq.mIngredientPurchaseCount += request.mPurchaseCount;
				ingredientReq.mIsPurchased = request.mIsPurchased;
			}
			return result;
		}

		private List<int> GetRequestedRecipesIDListOfShop(SCIngredientTabNames inShop)
		{
			List<int> result = new List<int>();
			foreach (SCRecipeIngredentReq recipeReq in GetRequestedRecipesOfShop(inShop))
			{
				result.Add(recipeReq.mRecipeID);
			}
			return result;
		}

		public List<SCRecipeIngredentReq> GetRequestedDairyRecipes()
		{
			return GetRequestedRecipesOfShop(SCIngredientTabNames.eSCIngredientTabDairy);
		}

		public List<SCRecipeIngredentReq> GetRequestedMeatRecipes()
		{
			return GetRequestedRecipesOfShop(SCIngredientTabNames.eSCIngredientTabMeats);
		}

		public List<SCRecipeIngredentReq> GetRequestedSuperMarketRecipes()
		{
			return GetRequestedRecipesOfShop(SCIngredientTabNames.eSCIngredientTabSuperMarket);
		}

		public List<int> GetRequestedDairyRecipesIDList()
		{
			return GetRequestedRecipesIDListOfShop(SCIngredientTabNames.eSCIngredientTabDairy);
		}

		public List<int> GetRequestedMeatRecipesIDList()
		{
			return GetRequestedRecipesIDListOfShop(SCIngredientTabNames.eSCIngredientTabMeats);
		}

		public List<int> GetRequestedSuperMarketRecipesIDList()
		{
			return GetRequestedRecipesIDListOfShop(SCIngredientTabNames.eSCIngredientTabSuperMarket);
		}

		public List<int> GetRequestedSpiceRecipesIDList()
		{
			return GetRequestedRecipesIDListOfShop(SCIngredientTabNames.eSCIngredientTabSpice);
		}

		/// <summary>How many requested ingredients of a shop are not purchased yet.</summary>
		private uint GetIngredientsToPurchaseCount(SCIngredientTabNames inShop)
		{
			uint count = 0;
			foreach (SCIngredientRequest request in mRequests)
			{
				// Counts unpurchased rows, not units. Two slots asking for the same ingredient
				// count as 2.
				if (!request.mIsPurchased && GetShopOfIngredient(request.mIngredientID) == inShop)
				{
					count++;
				}
			}
			return count;
		}

		public uint GetAllDairyIngredientsToPurchaseCount()
		{
			return GetIngredientsToPurchaseCount(SCIngredientTabNames.eSCIngredientTabDairy);
		}

		public uint GetAllMeatIngredientsToPurchaseCount()
		{
			return GetIngredientsToPurchaseCount(SCIngredientTabNames.eSCIngredientTabMeats);
		}

		public uint GetAllSuperMarketIngredientsToPurchaseCount()
		{
			return GetIngredientsToPurchaseCount(SCIngredientTabNames.eSCIngredientTabSuperMarket);
		}

		private bool GetIsAllIngredientsPurchasedForRecipe(int inRecipeID, SCIngredientTabNames inShop)
		{
			foreach (SCIngredientRequest request in mRequests)
			{
				// A recipe with no rows in this shop also returns true.
				if (request.mRecipeID == inRecipeID && !request.mIsPurchased && GetShopOfIngredient(request.mIngredientID) == inShop)
				{
					return false;
				}
			}
			return true;
		}

		public bool GetIsAllDairyIngredientsPurchasedForRecipe(int inRecipeID)
		{
			return GetIsAllIngredientsPurchasedForRecipe(inRecipeID, SCIngredientTabNames.eSCIngredientTabDairy);
		}

		public bool GetIsAllMeatIngredientsPurchasedForRecipe(int inRecipeID)
		{
			return GetIsAllIngredientsPurchasedForRecipe(inRecipeID, SCIngredientTabNames.eSCIngredientTabMeats);
		}

		public bool GetIsAllSuperMarketIngredientsPurchasedForRecipe(int inRecipeID)
		{
			return GetIsAllIngredientsPurchasedForRecipe(inRecipeID, SCIngredientTabNames.eSCIngredientTabSuperMarket);
		}

		public void SetIngredientWithRecipePurchased(int inRecipeID, long inIngredientID, uint inPurchaseCount)
		{
			foreach (SCIngredientRequest request in mRequests)
			{
				// Every slot of the recipe that asks for this ingredient is marked, each with the
				// same purchase count.
				if (request.mRecipeID == inRecipeID && request.mIngredientID == inIngredientID)
				{
					request.mIsPurchased = true;
					request.mPurchaseCount = inPurchaseCount;
					mIsDataUpdated = true;
				}
			}
		}

		public void SetIngredientWithRecipeNotPurchased(int inRecipeID, long inIngredientID)
		{
			foreach (SCIngredientRequest request in mRequests)
			{
				if (request.mRecipeID == inRecipeID && request.mIngredientID == inIngredientID)
				{
					request.mIsPurchased = false;
					request.mPurchaseCount = 0;
					mIsDataUpdated = true;
				}
			}
		}

		// ---- newly unlocked entities ----

		public bool IsNewUnlockedItem(uint inEntityID)
		{
			return mNewUnlockedItems.Contains(inEntityID);
		}

		public void MarkAsVisitedForUnlockedEnity(uint inEntityID)
		{
			// Remove returns false for an ID that is not listed, so the changed flag is set only
			// when something was removed.
			if (mNewUnlockedItems.Remove(inEntityID))
			{
				mIsDataUpdated = true;
			}
		}

		private void AddNewUnlockedItem(SCGameEntity inEntity)
		{
			if (!mNewUnlockedItems.Contains(inEntity.GetEntityID()))
			{
				mNewUnlockedItems.Add(inEntity.GetEntityID());
				mIsDataUpdated = true;
			}
		}

		/// <summary>The entity types the stores sell, whose new entities are marked.</summary>
		private static readonly SCGameEntityTypes[] kStoreEntityTypes = new SCGameEntityTypes[]
		{
			SCGameEntityTypes.eSCGameEntityTypeAppliance, SCGameEntityTypes.eSCGameEntityTypeStorage, SCGameEntityTypes.eSCGameEntityTypeDecorative,
			SCGameEntityTypes.eSCGameEntityTypeFarmItems, SCGameEntityTypes.eSCGameEntityTypeActor, SCGameEntityTypes.eSCGameEntityTypeTerrain
		};

		/// <summary>Marks as new every store entity that unlocks at inLevel; an appliance is noted as newly introduced at that level.</summary>
		public void UpdateAllUnlockedItemsForLevel(int inLevel)
		{
			foreach (SCGameEntityTypes type in kStoreEntityTypes)
			{
				foreach (KeyValuePair<uint, SCGameEntity> item in SCGameEntityManager.Instance.GetGameEntities(type))
				{
					// Only entities whose unlock level equals inLevel are marked. A level that is
					// never passed here leaves its entities unmarked.
					if (item.Value.GetUnlockLevel() == inLevel)
					{
						AddNewUnlockedItem(item.Value);
						if (type == SCGameEntityTypes.eSCGameEntityTypeAppliance)
						{
							mNewlyIntroducedAppliances[item.Key] = inLevel;
						}
					}
				}
			}
			// New recipes are collected as well, up to the current user level rather than inLevel.
			CheckForUnlockedRecipes();
		}

		/// <summary>Marks as new the garden items that unlock at inLevel.</summary>
		public void UpdateGardenItemsForLevel(int inLevel)
		{
			foreach (KeyValuePair<uint, SCGameEntity> item in SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative))
			{
				uint subType = item.Value.GetEntitySubType();
				// Only garden floors and garden walls count here; the special garden floor and
				// wall sub types do not.
				bool isGarden = subType == (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor || subType == (uint)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall;
				// Uses at or below, so every garden floor and wall already unlocked is marked, not
				// only those of inLevel.
				if (isGarden && item.Value.GetUnlockLevel() <= inLevel)
				{
					AddNewUnlockedItem(item.Value);
				}
			}
		}

		/// <summary>After an update of the game, the entities unlocked to the current level that are new to the player are marked new.</summary>
		public void AddAllNewItemsforCurrentVersion()
		{
			// Passes the current level, so only store entities that unlock exactly at that level
			// are marked. Recipes are collected up to it.
			UpdateAllUnlockedItemsForLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());
		}

		/// <summary>Placing a table unlocks the table sets: they are marked new.</summary>
		public void AddNewUnlockedEntityOnPlacingTable()
		{
			int level = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			foreach (KeyValuePair<uint, SCGameEntity> item in SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (int)SCDecorativeSubTypes.eSCDecorativeTypeTable))
			{
				// Every table unlocked at or below the current level is marked, including tables
				// marked earlier and then visited.
				if (item.Value.GetUnlockLevel() <= level)
				{
					AddNewUnlockedItem(item.Value);
				}
			}
		}

		private int GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes inType)
		{
			int count = 0;
			foreach (uint entityID in mNewUnlockedItems)
			{
				// IDs whose entity no longer exists are skipped and not counted.
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(entityID);
				if (entity != null && entity.GetEntityType() == inType)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>Count of the new unlocked entities of a type and sub type.</summary>
		public int GetCountOfUnlockedEntities(SCGameEntityTypes inType, uint inSubType)
		{
			int count = 0;
			foreach (uint entityID in mNewUnlockedItems)
			{
				SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(entityID);
				if (entity != null && entity.GetEntityType() == inType && entity.GetEntitySubType() == inSubType)
				{
					count++;
				}
			}
			return count;
		}

		public int GetCountOfUnlockedApplianceEntities()
		{
			return GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes.eSCGameEntityTypeAppliance);
		}

		public int GetCountOfUnlockedDecoEntities()
		{
			// Decoratives minus tables. Example: 5 new decoratives of which 2 are tables give 3.
			return GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes.eSCGameEntityTypeDecorative)
				- GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeSubTypes.eSCDecorativeTypeTable);
		}

		public int GetCountOfUnlockedTableSetEntities()
		{
			return GetCountOfUnlockedEntities(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeSubTypes.eSCDecorativeTypeTable);
		}

		public int GetCountOfUnlockedFarmEntities()
		{
			return GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes.eSCGameEntityTypeFarmItems);
		}

		public int GetCountOfUnlockedStaffEntities()
		{
			return GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes.eSCGameEntityTypeActor);
		}

		public int GetCountOfUnlockedTerrainEntities()
		{
			return GetCountOfUnlockedEntitiesOfType(SCGameEntityTypes.eSCGameEntityTypeTerrain);
		}

		public uint GetGameEntityUnlockLevel(SCGameEntity inEntity)
		{
			return (uint)inEntity.GetUnlockLevel();
		}

		public bool IsApplianceNewlyIntroduced(uint inApplianceID)
		{
			return mNewlyIntroducedAppliances.ContainsKey(inApplianceID);
		}

		public int GetNewlyIntroducedApplianceLevelNumberForAppliance(uint inApplianceID)
		{
			int level;
			return mNewlyIntroducedAppliances.TryGetValue(inApplianceID, out level) ? level : 0;
		}

		// ---- misc ----

		public int GetGardenRestaurantContructedLevel()
		{
			return mGardenRestaurantConstructedLevel;
		}

		public void SetGardenRestaurantContructedLevel(int inLevel)
		{
			mGardenRestaurantConstructedLevel = inLevel;
			mIsDataUpdated = true;
		}

		/// <summary>Facebook is offered once its SDK is up, logged in or not: the callers offer a login to who is not.</summary>
		public bool IsFacebookEnabled()
		{
			// Reads only the Facebook SDK's initialized state.
			return Facebook.Unity.FB.IsInitialized;
		}

		// ---- save and load ----

		private static Dictionary<string, object> CountsToJSON<K, V>(Dictionary<K, V> inItems)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			foreach (KeyValuePair<K, V> item in inItems)
			{
				// Keys become strings for the JSON object. LoadStates parses them back with
				// uint.Parse or int.Parse.
				result[item.Key.ToString()] = item.Value;
			}
			return result;
		}

		private static List<object> ListToJSON<T>(List<T> inItems)
		{
			return inItems.ConvertAll(i => (object)i);
		}

		public void SaveStates(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			// Example: a save that only wants updated data, made while nothing changed and no
			// earlier save is unacknowledged, writes nothing and keeps the old token.
			if (mIsDataUpdated || mIsSentToServer || inOnlyUpdated == false)
			{
				Dictionary<string, object> state = new Dictionary<string, object>();
				state["ingredients"] = CountsToJSON(mAvailableIngredients);
				state["recipes"] = CountsToJSON(mCookedRecipes);
				state["stock"] = CountsToJSON(mStock);
				state["new_appliances"] = CountsToJSON(mNewlyIntroducedAppliances);
				state["cooked_once"] = ListToJSON(mCookedOnceRecipes);
				state["cooked_once_sub"] = ListToJSON(mCookedOnceSubRecipes);
				state["new_recipes"] = ListToJSON(mNewRecipes);
				state["new_items"] = ListToJSON(mNewUnlockedItems);
				List<object> requests = new List<object>();
				foreach (SCIngredientRequest request in mRequests)
				{
					Dictionary<string, object> r = new Dictionary<string, object>();
					r["recipe"] = request.mRecipeID;
					r["slot"] = request.mSlotID;
					r["ingredient"] = request.mIngredientID;
					r["count"] = request.mCount;
					r["purchased"] = request.mIsPurchased;
					r["purchase_count"] = request.mPurchaseCount;
					requests.Add(r);
				}
				state["requests"] = requests;
				state["garden_level"] = mGardenRestaurantConstructedLevel;
				inWriter["game_state"] = state;
				// The writer now holds the data, so the state is clean but stays marked as
				// unacknowledged until UpdatedToServer.
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		public void UpdatedToServer(double inToken)
		{
			// Tokens are compared after truncation to int, so 12.2 and 12.7 count as the same
			// save.
			if (mIsSentToServer == true && (int)inToken == (int)mUpdateToken)
			{
				mIsSentToServer = false;
			}
		}

		private static void LoadCounts(Dictionary<string, object> inState, string inKey, Action<string, object> inAdd)
		{
			object value;
			// A missing key, or a value of another shape, adds nothing and does not fail.
			if (inState.TryGetValue(inKey, out value) && value is Dictionary<string, object>)
			{
				foreach (KeyValuePair<string, object> item in (Dictionary<string, object>)value)
				{
					inAdd(item.Key, item.Value);
				}
			}
		}

		private static void LoadList(Dictionary<string, object> inState, string inKey, Action<object> inAdd)
		{
			object value;
			if (inState.TryGetValue(inKey, out value) && value is List<object>)
			{
				foreach (object item in (List<object>)value)
				{
					inAdd(item);
				}
			}
		}

		public void LoadStates(Dictionary<string, object> inJson)
		{
			object value;
			// Without a usable "game_state" entry nothing is cleared, and the current state stays
			// as it is.
			if (inJson == null || !inJson.TryGetValue("game_state", out value) || !(value is Dictionary<string, object>))
			{
				return;
			}
			Dictionary<string, object> state = (Dictionary<string, object>)value;
			// Collections are cleared first, so the loaded data replaces the current data instead
			// of being merged into it.
			mAvailableIngredients.Clear();
			mCookedRecipes.Clear();
			mStock.Clear();
			mNewlyIntroducedAppliances.Clear();
			mCookedOnceRecipes.Clear();
			mCookedOnceSubRecipes.Clear();
			mNewRecipes.Clear();
			mNewUnlockedItems.Clear();
			mRequests.Clear();
			// A key that is not a number makes Parse throw partway through, leaving some
			// collections filled and others empty.
			LoadCounts(state, "ingredients", (k, v) => mAvailableIngredients[uint.Parse(k)] = Convert.ToUInt32(v));
			LoadCounts(state, "recipes", (k, v) => mCookedRecipes[uint.Parse(k)] = Convert.ToUInt32(v));
			LoadCounts(state, "stock", (k, v) => mStock[int.Parse(k)] = Convert.ToInt32(v));
			LoadCounts(state, "new_appliances", (k, v) => mNewlyIntroducedAppliances[uint.Parse(k)] = Convert.ToInt32(v));
			LoadList(state, "cooked_once", v => mCookedOnceRecipes.Add(Convert.ToInt32(v)));
			LoadList(state, "cooked_once_sub", v => mCookedOnceSubRecipes.Add(Convert.ToInt32(v)));
			LoadList(state, "new_recipes", v => mNewRecipes.Add(Convert.ToInt32(v)));
			LoadList(state, "new_items", v => mNewUnlockedItems.Add(Convert.ToUInt32(v)));
			LoadList(state, "requests", v =>
			{
				// A request entry that is not a dictionary, or that lacks one of the six keys,
				// throws here.
				Dictionary<string, object> r = (Dictionary<string, object>)v;
				SCIngredientRequest request = new SCIngredientRequest();
				request.mRecipeID = Convert.ToInt32(r["recipe"]);
				request.mSlotID = Convert.ToInt32(r["slot"]);
				request.mIngredientID = Convert.ToUInt32(r["ingredient"]);
				request.mCount = Convert.ToInt32(r["count"]);
				request.mIsPurchased = Convert.ToBoolean(r["purchased"]);
				request.mPurchaseCount = Convert.ToUInt32(r["purchase_count"]);
				mRequests.Add(request);
			});
			// Without the key, the garden level keeps its value from before the load.
			if (state.TryGetValue("garden_level", out value))
			{
				mGardenRestaurantConstructedLevel = Convert.ToInt32(value);
			}
		}
	}
}
