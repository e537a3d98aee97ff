using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// One course tab of the pool party recipe pick panel; it only marks the tab object that
	/// PoolPartyRecipePickBottomPanel references in the scene.
	/// </summary>
	public class PoolPartyRecipePickTab : MonoBehaviour
	{
	}
}
