/*
 * Declares one callback that receives a texture name as a string.
 */
using UnityEngine;
using UnityEngine.UI;
using ItemInfoTextLocalization = SCLocalization.StringIndex;

namespace StarChef
{
	public interface ItemInfoToolTipDelegate
	{
		void AddToLoadedTextureName(string inTexName);
	}
}
