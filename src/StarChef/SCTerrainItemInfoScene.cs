/*
 * Fills a terrain info panel's two text elements. SetupScene applies the text styling config to
 * the name and description elements. SetNameAndDescription then writes the text into them: the
 * name is looked up as a localization key, while the description is written exactly as passed.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCTerrainItemInfoScene : MonoBehaviour 
	{
		const int TERRAIN_INFO_SCR_INFO_NAME_TXT_TAG = 6286;
		const int TERRAIN_INFO_SCR_INFO_DESC_TXT_TAG = 6287;

	    internal CRenderElement renderElement;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement> ();
		}

		public void SetupScene(CRenderScene inScene)
		{
			CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_INFO_SCR_INFO_NAME_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "terrain_info_header");

			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_INFO_SCR_INFO_DESC_TXT_TAG, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElem, "terrain_info_desc");
		}

		public void SetNameAndDescription(string inName, string inDesc)
		{
			CTextImageElement textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_INFO_SCR_INFO_NAME_TXT_TAG, true);
			// inName is a localization key, not display text.
			textElem.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey(inName));

			textElem = renderElement.ChildWithTag <CTextImageElement>(TERRAIN_INFO_SCR_INFO_DESC_TXT_TAG, true);
			// The description is not localized here, so callers pass text that is ready to
			// display.
			textElem.SetText (inDesc);
		}
	}
}
