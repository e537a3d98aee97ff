using Neuron;

namespace StarChef
{
	/// <summary>
	/// A floor tile of the restaurant, kitchen or garden, whose pattern SCFloorManager replaces.
	/// </summary>
	public class SCFloorObject : SCReplaceableObject
	{
		public SCFloorObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
		}
	}
}
