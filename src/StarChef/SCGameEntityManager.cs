using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The catalogue of every item, read from the virtual_items bundle. The bundle is a list of
	/// categories, one per entity type and sub type, each holding the category's drawing and
	/// placement facts and its items:
	/// {"type", "sub_type", "image_path", "asset_path", "region", "layer", "priority",
	///  "can_jump_full_tile", "ui_position" ("{x,y}"), "generation_place", "items": [...]}.
	/// An item's type is its id divided by 1000 (see SCGameEntity).
	/// </summary>
	public class SCGameEntityManager
	{
		private static SCGameEntityManager _instance;

		/// <summary>
		/// Facts shared by the items of one entity type and sub type.
		/// </summary>
		private class SCEntityCategory
		{
			public string mImagePath = string.Empty;
			public string mAssetPath = string.Empty;
			public uint mRegion;
			public SCGameObjectLayer mLayer = SCGameObjectLayer.eGameObjectLayerNone;
			public int mPriority;
			public bool mCanJumpFullTile;
			public CPoint mUIPosition = CGeometry.CPointMake(0, 0);
			public string mGenerationPlace = string.Empty;
		}

		private SortedDictionary<uint, SCGameEntity> mEntities;
		private Dictionary<long, SCEntityCategory> mCategories;

		public SCGameEntityManager()
		{
			mEntities = new SortedDictionary<uint, SCGameEntity>();
			mCategories = new Dictionary<long, SCEntityCategory>();
		}

		public static SCGameEntityManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGameEntityManager();
				}
				return _instance;
			}
		}

		static long CategoryKey(SCGameEntityTypes inType, long inSubType)
		{
			return ((long)inType << 32) | (uint)inSubType;
		}

		/// <summary>
		/// Characters become SCCharacterEntity and every other item SCUtilityItem, the classes
		/// callers cast them to.
		/// </summary>
		static SCGameEntity CreateEntity(SCGameEntityTypes inType)
		{
			switch (inType)
			{
				case SCGameEntityTypes.eSCGameEntityTypeActor:
				case SCGameEntityTypes.eSCGameEntityTypeCustomer:
				case SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest:
					return new SCCharacterEntity();
				default:
					return new SCUtilityItem();
			}
		}

		/// <summary>
		/// Replaces the catalogue with the bundle's. An item without an id is skipped; a repeated
		/// id keeps the last item.
		/// </summary>
		public void InitFromJSON(List<object> inJson)
		{
			mEntities.Clear();
			mCategories.Clear();
			if (inJson == null)
			{
				return;
			}
			foreach (object categoryObject in inJson)
			{
				Dictionary<string, object> categoryJson = categoryObject as Dictionary<string, object>;
				if (categoryJson == null)
				{
					continue;
				}
				SCGameEntityTypes type = (SCGameEntityTypes)Convert.ToInt32(GetValue(categoryJson, "type", 0));
				long subType = Convert.ToInt64(GetValue(categoryJson, "sub_type", 0));
				SCEntityCategory category = new SCEntityCategory();
				category.mImagePath = Convert.ToString(GetValue(categoryJson, "image_path", string.Empty));
				category.mAssetPath = Convert.ToString(GetValue(categoryJson, "asset_path", string.Empty));
				category.mRegion = Convert.ToUInt32(GetValue(categoryJson, "region", 0));
				category.mLayer = (SCGameObjectLayer)Convert.ToInt32(GetValue(categoryJson, "layer", 0));
				category.mPriority = Convert.ToInt32(GetValue(categoryJson, "priority", 0));
				category.mCanJumpFullTile = Convert.ToBoolean(GetValue(categoryJson, "can_jump_full_tile", false));
				if (categoryJson.ContainsKey("ui_position"))
				{
					category.mUIPosition = CGeometry.CPointFromString(categoryJson["ui_position"] as string);
				}
				category.mGenerationPlace = Convert.ToString(GetValue(categoryJson, "generation_place", string.Empty));
				mCategories[CategoryKey(type, subType)] = category;

				List<object> items = GetValue(categoryJson, "items", null) as List<object>;
				if (items == null)
				{
					continue;
				}
				foreach (object itemObject in items)
				{
					Dictionary<string, object> itemJson = itemObject as Dictionary<string, object>;
					if (itemJson == null || !itemJson.ContainsKey("id"))
					{
						continue;
					}
					uint id = Convert.ToUInt32(itemJson["id"]);
					SCGameEntity entity = CreateEntity(SCGameEntity.GetGameEntityType(id));
					entity.InitFromJSON(itemJson);
					mEntities[id] = entity;
				}
			}
		}

		static object GetValue(Dictionary<string, object> inJson, string inKey, object inDefault)
		{
			object value;
			return (inJson.TryGetValue(inKey, out value) && value != null) ? value : inDefault;
		}

		/// <summary>
		/// The category of the type and sub type, else the type's sub type 0 entry, else null.
		/// </summary>
		SCEntityCategory GetCategory(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category;
			if (mCategories.TryGetValue(CategoryKey(inType, inSubType), out category))
			{
				return category;
			}
			mCategories.TryGetValue(CategoryKey(inType, 0), out category);
			return category;
		}

		public SCGameEntity GetGameEntity(long inEntityID)
		{
			SCGameEntity entity = null;
			if (inEntityID >= 0 && inEntityID <= uint.MaxValue)
			{
				mEntities.TryGetValue((uint)inEntityID, out entity);
			}
			return entity;
		}

		/// <summary>
		/// The entity with the id, if it is of the given type.
		/// </summary>
		public SCGameEntity GetGameEntity(SCGameEntityTypes inType, long inEntityID)
		{
			SCGameEntity entity = GetGameEntity(inEntityID);
			return (entity != null && entity.GetEntityType() == inType) ? entity : null;
		}

		/// <summary>
		/// The entities of the type and sub type, in id order.
		/// </summary>
		public List<SCGameEntity> GetGameEntityList(SCGameEntityTypes inType, long inSubType)
		{
			List<SCGameEntity> list = new List<SCGameEntity>();
			foreach (SCGameEntity entity in mEntities.Values)
			{
				if (entity.GetEntityType() == inType && entity.GetEntitySubType() == inSubType)
				{
					list.Add(entity);
				}
			}
			return list;
		}

		/// <summary>
		/// Like GetGameEntityList, keeping only entities unlocked at or below the level.
		/// </summary>
		public List<SCGameEntity> GetGameEntityListUnlockedToLevel(SCGameEntityTypes inType, long inSubType, long inLevel)
		{
			List<SCGameEntity> list = GetGameEntityList(inType, inSubType);
			list.RemoveAll(entity => entity.GetUnlockLevel() > inLevel);
			return list;
		}

		/// <summary>
		/// The entities of the type, of every sub type, unlocked at or below the level.
		/// </summary>
		public List<SCGameEntity> GetGameEntityListUnlockedToLevel(SCGameEntityTypes inType, long inLevel)
		{
			List<SCGameEntity> list = new List<SCGameEntity>(GetGameEntities(inType).Values);
			list.RemoveAll(entity => entity.GetUnlockLevel() > inLevel);
			return list;
		}

		/// <summary>
		/// The entities of the type, keyed by id.
		/// </summary>
		public Dictionary<uint, SCGameEntity> GetGameEntities(SCGameEntityTypes inType)
		{
			Dictionary<uint, SCGameEntity> entities = new Dictionary<uint, SCGameEntity>();
			foreach (KeyValuePair<uint, SCGameEntity> pair in mEntities)
			{
				if (pair.Value.GetEntityType() == inType)
				{
					entities.Add(pair.Key, pair.Value);
				}
			}
			return entities;
		}

		/// <summary>
		/// The entities of the type and sub type, keyed by id.
		/// </summary>
		public Dictionary<uint, SCGameEntity> GetGameEntities(SCGameEntityTypes inType, long inSubType)
		{
			Dictionary<uint, SCGameEntity> entities = new Dictionary<uint, SCGameEntity>();
			foreach (SCGameEntity entity in GetGameEntityList(inType, inSubType))
			{
				entities.Add(entity.GetEntityID(), entity);
			}
			return entities;
		}

		public string GetImagePath(SCGameEntityTypes inType, long inSubType = 0)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mImagePath : string.Empty;
		}

		public string GetAssetPath(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mAssetPath : string.Empty;
		}

		/// <summary>
		/// The tile region (SCTileRegions value) where entities of the kind stand.
		/// </summary>
		public uint GetEntityRegion(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mRegion : 0;
		}

		public SCGameObjectLayer GetEntityLayer(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mLayer : SCGameObjectLayer.eGameObjectLayerNone;
		}

		/// <summary>
		/// Sort order of the kind in lists; lower comes first.
		/// </summary>
		public int GetEntityPriority(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mPriority : 0;
		}

		public bool GetCanJumpFullTile(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return category != null && category.mCanJumpFullTile;
		}

		/// <summary>
		/// Where the kind is drawn inside its UI cell.
		/// </summary>
		public CPoint GetUIDisplayPositionForEntity(SCGameEntityTypes inType, long inSubType)
		{
			SCEntityCategory category = GetCategory(inType, inSubType);
			return (category != null) ? category.mUIPosition : CGeometry.CPointMake(0, 0);
		}

		/// <summary>
		/// Localization key of the place an ingredient comes from, by its kind.
		/// </summary>
		public string GetIngredientGenerationPlaceForEntity(SCGameEntity inEntity)
		{
			if (inEntity == null)
			{
				return string.Empty;
			}
			SCEntityCategory category = GetCategory(inEntity.GetEntityType(), inEntity.GetEntitySubType());
			return (category != null) ? category.mGenerationPlace : string.Empty;
		}

		/// <summary>
		/// Special decoratives are the decoratives that earn items over time.
		/// </summary>
		public bool IsSpecialDecorativeEntity(long inEntityID)
		{
			SCGameEntity entity = GetGameEntity(inEntityID);
			return entity != null && entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative
				&& entity.GetTypeOfItemEarned() > 0;
		}

		/// <summary>
		/// How many of the kind the player may own at the level: the highest cumulative level
		/// limit among its entities.
		/// </summary>
		public int GetMaxQuantityOfEntity(SCGameEntityTypes inType, long inSubType, int inLevel)
		{
			int maxQuantity = 0;
			foreach (SCGameEntity entity in GetGameEntityList(inType, inSubType))
			{
				maxQuantity = Math.Max(maxQuantity, entity.GetTotalLimitForLevel(inLevel));
			}
			return maxQuantity;
		}

		public int GetMaxQuantityOfEntityId(long inEntityID, int inLevel)
		{
			SCGameEntity entity = GetGameEntity(inEntityID);
			return (entity != null) ? entity.GetTotalLimitForLevel(inLevel) : 0;
		}

		public int GetTotalBuildTime(long inEntityID)
		{
			SCGameEntity entity = GetGameEntity(inEntityID);
			return (entity != null) ? entity.GetTotalBuildTime() : 0;
		}
	}
}
