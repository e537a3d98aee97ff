using System.Collections.Generic;
using System;

using Neuron;
using UnityEngine;

namespace StarChef
{
/// <summary>
/// Storage Object class. Storage object can hold ingredients. This is used for fridges, ovens, etc.
/// </summary>
public class SCStorageObject : SCGameObject 
{	
	uint mStorageCapacity;
	
	#region Constructor
	
	public SCStorageObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef) : base(inEntityType, inEntityID, inRenderPartRef)
	{
		Initialize(); // initialize storage object data
	}
	
	void Initialize()
	{
		// This default is always overwritten by the entity's capacity factor on the next line.
		mStorageCapacity = 40;// default storage capacity
		
		SCGameEntity gameEntity = GetGameEntityRef();
		// get storage capacity from game entity
		mStorageCapacity = (uint)gameEntity.GetCapacityFactor();
	}

    public override void ReInitialize()
    {
        base.ReInitialize();
        Initialize();
    }

    /// <summary>
    /// Shows one to four fill stages for a storage item, based on how full it is.
    /// </summary>
    public void UpdateStorage(SCGameEntity inEntity)
	{
		int ingredientsCount = 0;
		int capacity = (int)mStorageCapacity;
		
		// In the player's own scene the count comes from game state: a shelf stays at 0 and so shows
		// no stages.
		if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
		{			
			//check if current entity is shelf or woodencabinet
			if(inEntity.GetEntitySubType() == (uint)SCUtilityItemTypes.Shelf)
			{
			}
			else if(inEntity.GetEntitySubType() == (uint)SCUtilityItemTypes.Recipe)
			{
				ingredientsCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
			}
			else if(inEntity.GetEntitySubType() == (uint)SCUtilityItemTypes.WoodenCabinet)
			{
				ingredientsCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
			}
		}
		else
		{
			if (capacity > 0)
				ingredientsCount = (int)((UnityEngine.Random.value) * capacity);// generate random percentage of ingredients count
		}
		
		// With a capacity of 0 this divides by zero. The result is NaN for a count of 0, so no
		// stage branch matches and nothing is shown. Example: 30 of 40 gives 75%, which shows 4
		// stages.
		float percentage = ((ingredientsCount * 1.0f) / capacity) * 100f;
		
		HideAllStorageStage(inEntity);

		int storageCount =0;

		//Check what is the stage we need to show
		if(percentage >= 100)
		{
			storageCount= 4;
		}
		else if(percentage >= 75)
		{
			storageCount= 4;
		}
		else if(percentage >= 50)
		{
			storageCount= 3;
		}
		else if(percentage >= 25)
		{
			storageCount= 2;
		}
		else if(percentage > 0)
		{
			storageCount= 1;
		}
		
		if(storageCount >0){
			ShowStorageStage(inEntity, storageCount);
		}
	}
	
	/// <summary>
	/// Acts on the first object of the same type and subtype, not on inEntity itself. The tags
	/// listed under the "stages" output place are its stage children.
	/// </summary>
	private void HideAllStorageStage(SCGameEntity inEntity)
	{
		SCUtilityItem utilItem = (SCUtilityItem)inEntity;

		//get all storages - in virtual kitchen, we have multiple shelves. gettign only 1 storage should be fine
		List<SCGameObject> storages = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
			inEntity.GetEntityType(),	inEntity.GetEntitySubType(), false);

		if(storages.Count > 0)
		{
			SCGameObject storage = storages[0];
			
			if(storage != null)
			{
				Dictionary<string, List<int>> outputPlaces = utilItem.GetOutputPlaces();

				foreach (KeyValuePair<string, List<int>> kvp in outputPlaces)
				{
					if(kvp.Key == "stages"){
						
						List<int> parts = kvp.Value;
						
						for(int i=0;i< parts.Count; i++)
						{
							CRenderElement stage = storage.GetRenderElementRef().ChildWithTag(parts[i]);
							stage.SetIsVisible(false);
						}
					}
				}
			}
		}
	}
	
	private void ShowStorageStage(SCGameEntity inEntity, int inStorageCount)
	{
		SCUtilityItem utilItem = (SCUtilityItem)inEntity;
		
		//get all storages - in virtual kitchen, we have multiple shelves. gettign only 1 storage should be fine
		List<SCGameObject> storages = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(
			inEntity.GetEntityType(),	inEntity.GetEntitySubType(), false);

		if(storages.Count > 0)
		{
			SCGameObject storage = storages[0];
			
			if(storage != null)
			{
				Dictionary<string, List<int>> outputPlaces = utilItem.GetOutputPlaces();

				foreach (KeyValuePair<string, List<int>> kvp in outputPlaces)
				{
					if(kvp.Key == "stages")
					{						
						List<int> parts = kvp.Value;

						for(int i=0;i< parts.Count; i++)
						{
							CRenderElement stage = storage.GetRenderElementRef().ChildWithTag(parts[i]);
							stage.SetIsVisible(true);
							
							// Reveals stages in list order and stops after inStorageCount, so the
							// list order sets the fill order.
							if(((i+1) >= inStorageCount))
							{
								break;
							}
						}
					}
				}
			}
		}
	}

	#endregion Constructors
	
	#region Public Methods
	
	public uint GetStorageCapacity()
	{
		return mStorageCapacity;
	}
	
	public void SetStorageCapacity(uint inCapacity)
	{
		mStorageCapacity = inCapacity;
	}
	
	#endregion Public Methods
}
}
