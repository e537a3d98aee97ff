/*
 * Storage tab indices, storage kind tags, and a callback interface for the storage scene.
 */
using UnityEngine;

namespace StarChef {
	public enum StorageUITabNames {
		eStorageUITabSteamTable=0,
		eStorageUITabRefrigerator=1,
		eStorageUITabWoodenRack=2,
	}

	public enum StorageCollectionSceneGeneralTags {
		eFarmStorage = 1,
		eIngredientStorage = 2,
		eRecipeStorage = 3,
	}

	/// <summary>
	/// Implementers must provide all three members: closing the scene, receiving a texture name,
	/// and refreshing the scene.
	/// </summary>
	public interface StorageSceneDelegate
	{
		void StorageSceneClose();
		void SetLoadedTextureName(string inTexName);
		void UpdateScene();
	}

}//namespace StarChef
