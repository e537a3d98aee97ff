using Neuron;

namespace StarChef
{
	/// <summary>
	/// The restaurant's map over Neuron's CTileMap. Its layer types are the entity types placed on
	/// them.
	/// </summary>
	public class SCTileMap : CTileMap
	{
		public const uint kLayerTypeStation = (uint)SCGameEntityTypes.eSCGameEntityTypeAppliance;
		public const uint kLayerTypeDecorative = (uint)SCGameEntityTypes.eSCGameEntityTypeDecorative;
		public const uint kLayerTypeFarm = (uint)SCGameEntityTypes.eSCGameEntityTypeFarmItems;
		public const uint kLayerTypeStore = (uint)SCGameEntityTypes.eSCGameEntityTypeStore;
	}
}
