/*
 * Checks the restaurant game's rules. These cover ingredient, recipe and stock counts; the cart of
 * ingredient requests; saving and reloading game state and chef associations; tile occupancy on
 * object layers; pattern previews; traffic paths; food-truck requests; and vehicle parking. Most
 * tests start from NewGameState, which resets the player loop into a new temp folder, loads
 * kVirtualItems into the entity manager and replaces the game-state singleton. Save tests pass
 * their output through ThroughProfile, so loaders read parsed values rather than the objects the
 * savers wrote. Some tests set private fields by reflection through GameLoop.SetField to reach a
 * state directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Neuron;
using StarChef;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The restaurant world: the game state (ingredients, recipes, stock, cart, save and load),
	/// the object layers, floor and wall patterns, traffic and the restaurant's chef associations.
	/// </summary>
	[Collection("Game")]
	public class WorldRulesTests
	{
		// A virtual_items bundle as LoadGameConfigFromFile hands it: dairy 5001, meat 5002, spice 5003,
		// fruit 5004; an appliance two tiles wide (layer 2, region 5); a car of the outside traffic.
		const string kVirtualItems = @"[
			{""type"": 5, ""sub_type"": 0, ""items"": [
				{""id"": 5001, ""sub_type"": 3}, {""id"": 5002, ""sub_type"": 4},
				{""id"": 5003, ""sub_type"": 5}, {""id"": 5004, ""sub_type"": 1}]},
			{""type"": 1, ""sub_type"": 0, ""region"": 5, ""layer"": 2, ""items"": [
				{""id"": 1003, ""sub_type"": 1, ""dimension"": ""{2,1}"", ""placement_regions"": [0, 5]}]},
			{""type"": 13, ""sub_type"": 0, ""items"": [{""id"": 13001, ""sub_type"": 1}]}
		]";

		/// <summary>
		/// The game-state singleton is deleted after the entity table is loaded. The instance
		/// returned is therefore created only once that table is in place.
		/// </summary>
		static SCGameStateManager NewGameState()
		{
			PlayerLoop_Reset();
			SCGameEntityManager.Instance.InitFromJSON((List<object>)SCUtilities.Deserialize(kVirtualItems));
			SCGameStateManager.Instance.DeleteInstance();
			return SCGameStateManager.Instance;
		}

		static void PlayerLoop_Reset()
		{
			// A new Guid per call, written as 32 hex digits, gives each call its own folder. The
			// Neuron tests reuse one fixed folder instead.
			UnityEngine.LowLevel.PlayerLoop.Reset(Path.Combine(Path.GetTempPath(), "world-tests-" + Guid.NewGuid().ToString("N")));
		}

		/// <summary>The profile as SCUserStateManager sends it and reads it back: serialized, then parsed.</summary>
		static Dictionary<string, object> ThroughProfile(Dictionary<string, object> inProfile)
		{
			Dictionary<string, object> document = new Dictionary<string, object> { { "profile_data", inProfile } };
			// Wraps the profile under "profile_data", serializes and parses the whole document,
			// then unwraps it again.
			return (Dictionary<string, object>)((Dictionary<string, object>)SCUtilities.Deserialize(SCUtilities.Serialize(document)))["profile_data"];
		}

		[Fact]
		public void IngredientsNeverGoBelowZeroAndShopGoodsGoToTheRefrigerator()
		{
			SCGameStateManager state = NewGameState();
			state.AddAvailableIngredient(5001, 3);
			state.AddAvailableIngredient(5004, 2);
			// Using 5 of 3 clamps the count at 0 rather than going negative.
			state.UseIngredient(5001, 5);
			Assert.Equal(0, state.GetAvailableIngredientCountForIngredient(5001));
			state.UseIngredient(5004, 1);
			Assert.Equal(1, state.GetAvailableIngredientCountForIngredient(5004));

			state.AddAvailableIngredient(5002, 4);
			// The count is 4 while dairy 5001 sits at zero, so a used-up ingredient adds nothing.
			// Fruit 5004, with 1 left, is the only wooden-cabinet ingredient.
			Assert.Equal(4, state.GetAvailableRefrigeratorIngredientsCount());
			Assert.Equal(1, state.GetAvailableWoodenCabinetIngredientsCount());
			Assert.Equal(new[] { 5004u }, state.GetAvailableWoodenCabinetIngredients().Keys);
		}

		[Fact]
		public void UsedUpRecipeLeavesTheListAndStockCountsUpAndDown()
		{
			SCGameStateManager state = NewGameState();
			state.AddCookedRecipe(7001, 3);
			state.AddCookedRecipe(7002, 1);
			state.UseRecipe(7001, 2);
			// Using 5 of a recipe with 1 cooked removes 7002 from the list. Using 2 of 3 leaves
			// 7001 at 1.
			state.UseRecipe(7002, 5);
			Assert.Equal(new Dictionary<uint, uint> { { 7001, 1 } }, state.GetCookedRecipes());
			Assert.Equal(1, state.GetAvailableRecipeCount());

			state.AddToStock(3003, 2);
			// Each RestoreFromStock call takes one off the count: 2, then 1, then 0.
			state.RestoreFromStock(3003);
			Assert.Equal(1, state.GetCountInStock(3003));
			state.RestoreFromStock(3003);
			Assert.Equal(0, state.GetCountInStock(3003));
		}

		[Fact]
		public void CartGroupsRequestsByShopAndCountsWhatIsLeftToPurchase()
		{
			SCGameStateManager state = NewGameState();
			state.AddRequestForIngredient(7001, 0, 5001, 2);
			// A second request with the same recipe, slot and ingredient merges into the first,
			// giving 3. Adding 7002's 1 makes 4 requested of 5001.
			state.AddRequestForIngredient(7001, 0, 5001, 1);
			state.AddRequestForIngredient(7002, 1, 5001, 1);
			state.AddRequestForIngredient(7001, 1, 5002, 4);
			Assert.Equal(4, state.GetRequestedIngredientCount(5001));
			Assert.Equal(new List<int> { 7001, 7002 }, state.GetRequestedDairyRecipesIDList());
			Assert.Equal(new List<int> { 7001 }, state.GetRequestedMeatRecipesIDList());
			Assert.Empty(state.GetRequestedSpiceRecipesIDList());
			Assert.Equal(3u, state.GetRequestedDairyRecipes()[0].mIngredientReqs[0].mIngredientRequestCount);
			// The to-purchase count is 2 for the two dairy request entries (7001 and 7002), not
			// for the 4 units.
			Assert.Equal(2u, state.GetAllDairyIngredientsToPurchaseCount());

			state.SetIngredientWithRecipePurchased(7001, 5001, 3);
			Assert.Equal(1u, state.GetAllDairyIngredientsToPurchaseCount());
			Assert.True(state.GetIsAllDairyIngredientsPurchasedForRecipe(7001));
			Assert.False(state.GetIsAllMeatIngredientsPurchasedForRecipe(7001));
			state.SetIngredientWithRecipeNotPurchased(7001, 5001);
			Assert.Equal(2u, state.GetAllDairyIngredientsToPurchaseCount());

			// Removing 7001 drops both its dairy and meat requests. Only 7002's single unit of
			// 5001 stays.
			state.RemoveAllRequestForIngredient(7001);
			Assert.Equal(0u, state.GetAllMeatIngredientsToPurchaseCount());
			Assert.Equal(1, state.GetRequestedIngredientCount(5001));
		}

		[Fact]
		public void SavedGameStateLoadsBackTheSameAndIsResentUntilTheServerConfirmsItsToken()
		{
			SCGameStateManager state = NewGameState();
			state.AddAvailableIngredient(5002, 4);
			state.AddCookedRecipe(7001, 2);
			state.AddToStock(3003, 1);
			state.AddToCookedOnceRecipes(7001);
			state.AddRequestForIngredient(7002, 1, 5001, 2);
			state.SetIngredientWithRecipePurchased(7002, 5001, 2);
			state.SetGardenRestaurantContructedLevel(3);
			Dictionary<string, object> saved = new Dictionary<string, object>();
			// The last argument is the token of this save, 1000.5.
			state.SaveStates(saved, false, 1000.5);

			// Only the singleton is dropped. The old object in state is still used below for
			// comparison and for the server-token check.
			state.DeleteInstance();
			SCGameStateManager loaded = SCGameStateManager.Instance;
			loaded.LoadStates(ThroughProfile(saved));
			Assert.Equal(4, loaded.GetAvailableIngredientCountForIngredient(5002));
			Assert.Equal(state.GetCookedRecipes(), loaded.GetCookedRecipes());
			Assert.Equal(1, loaded.GetCountInStock(3003));
			Assert.Equal(new List<int> { 7001 }, loaded.GetCookedOnceRecipes());
			Assert.Equal(2, loaded.GetRequestedIngredientCountWithRecipeIDAndSlotID(7002, 1, 5001));
			Assert.True(loaded.GetIsAllDairyIngredientsPurchasedForRecipe(7002));
			Assert.Equal(3, loaded.GetGardenRestaurantContructedLevel());

			// Only what changed is sent; a sent state is sent again until its own token comes back.
			Dictionary<string, object> next = new Dictionary<string, object>();
			// 999 matches neither this save's token nor any later one, so the state stays
			// unconfirmed and is written again with token 1001.
			state.UpdatedToServer(999);
			state.SaveStates(next, true, 1001);
			Assert.True(next.ContainsKey("game_state"));
			next.Clear();
			// Once 1001, the token of the last save, comes back, a changes-only save leaves
			// game_state out.
			state.UpdatedToServer(1001);
			state.SaveStates(next, true, 1002);
			Assert.False(next.ContainsKey("game_state"));
		}

		[Fact]
		public void ChefAssociationsSurviveReloadAndOnlyNewOnesAreSaved()
		{
			// This test does not call NewGameState. It only replaces the restaurant singleton.
			SCRestaurentManager.Instance.DeleteInstance();
			SCRestaurentManager restaurant = SCRestaurentManager.Instance;
			restaurant.AssociateChefForAppliance(6018, 1001, false);
			Dictionary<string, object> saved = new Dictionary<string, object>();
			restaurant.SaveTablesInfoToJSONWriter(saved, true, 10);
			// After an association made with false, a changes-only save writes no tables_info.
			Assert.False(saved.ContainsKey("tables_info"));

			restaurant.AssociateChefForAppliance(6021, 1002, true);
			// After an association made with true, tables_info is written. The reload finds 6018
			// for 1001 as well, so the written table also holds the earlier association.
			restaurant.SaveTablesInfoToJSONWriter(saved, true, 10);
			restaurant.DeleteInstance();
			SCRestaurentManager.Instance.LoadSavedTablesInfo(ThroughProfile(saved));
			Assert.Equal(6018, SCRestaurentManager.Instance.GetChefAssociationFor(1001));
			Assert.Equal(6021, SCRestaurentManager.Instance.GetChefAssociationFor(1002));
			// A chef with no association returns 0.
			Assert.Equal(0, SCRestaurentManager.Instance.GetChefAssociationFor(1003));
		}

		[Fact]
		public void ObjectHoldsItsWholeFootprintUntilDetached()
		{
			NewGameState();
			SCObjectLayerManager.Instance.DeleteInstance();
			SCObjectLayerManager layers = SCObjectLayerManager.Instance;
			SCGameObject station = new SCGameObject(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1003, null);
			station.SetObjectID(1001);
			station.SetTilePosition(CGeometry.CPointMake(5, 5));
			layers.AttachObjectToLayer(station);

			int blocking = -1;
			SCGameObjectLayer objects = SCGameObjectLayer.eGameObjectLayerObject;
			// Even with the last argument false, the check reports 1001 in blocking.
			Assert.False(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(4, 5), objects, 5, ref blocking, false));
			Assert.Equal(1001, blocking);
			Assert.False(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(5, 5), objects, 5, ref blocking, true));
			// The two-tile appliance at (5, 5) blocks (4, 5) and (5, 5), but not (6, 5) or (5, 4).
			Assert.True(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(6, 5), objects, 5, ref blocking, true));
			Assert.True(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(5, 4), objects, 5, ref blocking, true));
			// Resetting blocking first shows that the next call sets it itself rather than keeping
			// the earlier 1001.
			blocking = -1;
			Assert.False(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(5, 5), objects, 1, ref blocking, true));
			Assert.Equal(1001, blocking);
			// A tile taken by an object can be replaced even though it cannot be placed on.
			Assert.True(layers.CanReplaceObjectAtLocation(CGeometry.CPointMake(4, 5), objects, 5));
			Assert.Equal(new List<int> { 1001 }, layers.GetObjectIDListAtLocation(CGeometry.CPointMake(6, 6), CGeometry.CSizeMake(2, 2)));

			layers.DetachObjectFomLayer(1001);
			Assert.True(layers.CanPlaceObjectAtLocation(CGeometry.CPointMake(4, 5), objects, 5, ref blocking, true));
			// After detaching, (4, 5) is free to place on, and (5, 5) no longer has anything to
			// replace.
			Assert.False(layers.CanReplaceObjectAtLocation(CGeometry.CPointMake(5, 5), objects, 5));
		}

		[Fact]
		public void CancelledPatternPreviewRestoresTheOldPattern()
		{
			NewGameState();
			SCReplaceableObject tile = new SCReplaceableObject(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3003, null);
			tile.SetBasePatternID(3100);
			tile.SetSpecialPatternID(3200);
			tile.PlaceTemporaryBasePattern(3101);
			tile.PlaceTemporarySpecialPattern(3201);
			// Cancel throws away both temporary patterns and restores 3100 and 3200.
			tile.CancelPattern();
			Assert.Equal(3100, tile.GetBasePatternID());
			Assert.Equal(3200, tile.GetSpecialPatternID());
			Assert.Equal(SCPatternState.eActualAssetState, tile.GetPatternState());

			tile.PlaceTemporarySpecialPattern(0);
			tile.ConfirmPattern();
			// After ConfirmPattern, cancelling does not undo: the special pattern stays 0 and the
			// state stays new.
			tile.CancelPattern();
			Assert.Equal(0, tile.GetSpecialPatternID());
			Assert.Equal(SCPatternState.eNewAssetState, tile.GetPatternState());
		}

		[Fact]
		public void TrafficPathFillsInEveryTileBetweenItsPoints()
		{
			// The traffic singleton is not reset before this call.
			List<CPoint> path = SCTrafficManager.Instance.GetActualPathToTravel(new List<CPoint>
			{
				CGeometry.CPointMake(0, 0), CGeometry.CPointMake(2, 1), CGeometry.CPointMake(1, 1)
			});
			// Between points the path steps along x first and then along y. From (0, 0) to (2, 1)
			// it passes through (1, 0) and (2, 0), then goes back to (1, 1).
			Assert.Equal(new[] { "0,0", "1,0", "2,0", "2,1", "1,1" }, path.ConvertAll(p => p.x + "," + p.y));
		}

		[Fact]
		public void FoodTruckAsksForTheRecipesOfPendingGardenOrders()
		{
			NewGameState();
			// A garden table's pending order (the garden list, as AddOrderToPendingList files it) of a soup.
			SCOrder order = new SCOrder(500);
			order.AddToOrderList(new SCDeliverableItem { mRecipeID = 7001, mCount = 1 });
			// The pending garden orders are set directly. The finally block deletes the order
			// singleton so this list does not stay behind for later tests.
			GameLoop.SetField(SCOrderManager.Instance, "mPendingGardenOrders", new List<SCOrder> { order });
			try
			{
				Assert.Equal(new List<int> { 7001 }, SCOrderManager.Instance.GetRequiredGardenItemListToRequestForFoodTruck());
			}
			finally
			{
				SCOrderManager.Instance.DeleteInstance();
			}
		}

		[Fact]
		public void ParkedVehicleWaitsOutItsParkTimeThenDrivesItsPathBack()
		{
			NewGameState();
			CRenderElement element = new GameObject("car").AddComponent<CRenderElement>();
			SCVehicle car = new SCVehicle(SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic, 13001, element);
			car.SetPath(new List<CPoint> { CGeometry.CPointMake(0, 0), CGeometry.CPointMake(1, 0) });
			// Parked at its shop position at the end of its path (one parked at its start drives the path when its time is up).
			GameLoop.SetField(car, "mPathIndex", 1);
			GameLoop.SetField(car, "mIsAtShop", true);
			car.SetParkDuration(60);
			// With 60 s of parking started 30 s ago, the update leaves the car parked.
			car.SetParkStartTime(SCGameTimeManager.Instance().GetCurrentTime() - 30);
			car.SetParkOn();
			car.Update(0.1f);
			Assert.True(car.IsParkOn());
			Assert.Equal((int)SCVehicleState.eSCVehicleStatePark, car.GetState());

			// A start 61 s back passes the 60 s duration. The update turns parking off and starts
			// path following from the end of the path.
			car.SetParkStartTime(SCGameTimeManager.Instance().GetCurrentTime() - 61);
			car.Update(0.1f);
			Assert.False(car.IsParkOn());
			Assert.True(car.IsFollowPathOn());
		}
	}
}
