/*
 * Awake caches the render element, and setup styles the tagged text child and puts the caller's
 * helper text into it.
 */
using Neuron;
using StarChef;
using UnityEngine;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCHelperInfoPopupScene : MonoBehaviour
	{
		internal CRenderElement renderElement;
		
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
		}
		
		public void SetupHelperInfoPopupScene( string inHelperInfo )
		{
			CTextImageElement textHelperInfo = renderElement.ChildWithTag<CTextImageElement>(21070);
			// If the lookup yields null, nothing is styled or set.
			if( textHelperInfo != null )
			{
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textHelperInfo, "helper_desc");
				textHelperInfo.SetText( inHelperInfo );
			}
		}
	}
}
