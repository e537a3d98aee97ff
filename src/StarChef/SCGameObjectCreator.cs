/*
 * Turns an entity type and ID into a game object whose class fits that entity. The type is checked
 * first; for terrain and decorative entities the entity itself is read from SCGameEntityManager to
 * choose further. Every path that picks no special class ends at the plain SCGameObject.
 */
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Makes the game object of the class that suits an entity: appliances cook, storages store,
	/// actors and customers are characters, floor and wall tiles take patterns, vehicles (entities
	/// with an entry region on the road) drive.
	/// </summary>
	public static class SCGameObjectCreator
	{
		public static SCGameObject CreateGameObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderElement)
		{
			// A missing entity gives sub type 0 and a null entity instead of throwing. The
			// appliance, storage, character, special, parking lot and traffic cases never read it.
			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(inEntityID);
			uint subType = (entity != null) ? entity.GetEntitySubType() : 0;
			switch (inEntityType)
			{
				case SCGameEntityTypes.eSCGameEntityTypeAppliance:
					return new SCCookingStationObject(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeStorage:
					return new SCStorageObject(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeActor:
				case SCGameEntityTypes.eSCGameEntityTypeCustomer:
				case SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest:
					return new SCCharacterObject(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeSpecial:
					return new SCSpecialObject(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeParkingLotPart:
					return new SCParkingLotObject(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic:
					return new SCVehicle(inEntityType, inEntityID, inRenderElement);
				case SCGameEntityTypes.eSCGameEntityTypeTerrain:
					SCUtilityItem utilityItem = entity as SCUtilityItem;
					// Terrain counts as a vehicle only when it is a utility item with a positive
					// entry region. An entry region of 0, or terrain of any other class, drops to
					// the plain object below.
					if (utilityItem != null && utilityItem.GetEntryRegion() > 0)
					{
						return new SCVehicle(inEntityType, inEntityID, inRenderElement);
					}
					// Leaving the switch falls through to the plain SCGameObject at the end.
					break;
				case SCGameEntityTypes.eSCGameEntityTypeDecorative:
					switch ((SCDecorativeSubTypes)subType)
					{
						case SCDecorativeSubTypes.eSCDecorativeTypeFloor:
						case SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor:
						case SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor:
						case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor:
						case SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor:
						case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor:
							return new SCFloorObject(inEntityType, inEntityID, inRenderElement);
						case SCDecorativeSubTypes.eSCDecorativeTypeWall:
						case SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall:
						case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall:
						case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall:
						case SCDecorativeSubTypes.eSCDecorativeTypeGardenWall:
						case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall:
							return new SCWallObject(inEntityType, inEntityID, inRenderElement);
						case SCDecorativeSubTypes.eSCDecorativeTypeSmallWall:
							return new SCReplaceableObject(inEntityType, inEntityID, inRenderElement);
					}
					// This check runs only after the sub type switch. A floor, wall or small wall
					// sub type therefore takes its own class even when the manager also counts the
					// entity as special decorative.
					if (SCGameEntityManager.Instance.IsSpecialDecorativeEntity(inEntityID))
					{
						return new SCSpecialDecorativeObject(inEntityType, inEntityID, inRenderElement);
					}
					break;
			}
			// Fallback for every entity type not matched above, and for terrain and decoratives
			// that match none of their checks.
			return new SCGameObject(inEntityType, inEntityID, inRenderElement);
		}
	}
}
