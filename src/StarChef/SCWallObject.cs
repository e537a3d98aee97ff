using Neuron;

namespace StarChef
{
	/// <summary>
	/// A wall tile of the restaurant, kitchen or garden, whose pattern SCWallManager replaces.
	/// </summary>
	public class SCWallObject : SCReplaceableObject
	{
		public SCWallObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef)
			: base(inEntityType, inEntityID, inRenderPartRef)
		{
		}
	}
}
