/*
 * Records the entity ID and outfit index a customer spawn used.
 */
using UnityEngine;

namespace StarChef
{
	public class SCSpawnedCustomerDetails
	{
		public uint mEntityId;

		public uint mOutfitIndex;
	}
}
