/*
 * Fills the description text of a drop-down notification. Awake caches the attached
 * CRenderElement, so SetupScene must be called after Awake: it finds the text child tagged
 * kNoficationDropDownText and applies the text config with the given description.
 */
using Neuron;
using UnityEngine;

namespace StarChef
{
[RequireComponent(typeof(CRenderElement))]
public class SCNotificationDropDownScene : MonoBehaviour
{
	#region Members
	private const int kNoficationDropDownText = 6716;

	internal CRenderElement renderElement = null;

	#endregion // Members

	#region Unity Methods
	private void Awake()
	{		
		this.renderElement = this.GetComponent<CRenderElement>();
	}
	#endregion // Unity Methods

	#region Instance Methods

	public void SetupScene(string inDesc)
	{
		CTextImageElement lDescriptionField = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, kNoficationDropDownText, true);
		SCTextConfigManager.Instance().ApplyConfigToTextElement(lDescriptionField, inDesc);
	}

	#endregion // Instance Methods
}
}
