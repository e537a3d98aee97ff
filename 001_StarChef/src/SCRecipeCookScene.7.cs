using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The recipe cook dialog's own elements: its render element and dialog behaviour, found on
	/// its object when it wakes, the recipe carousel, and the elements the carousel shows.
	/// </summary>
	public partial class SCRecipeCookScene
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		protected CCoverFlowElement mCoverFlowElement;
		protected List<CRenderElement> elementArray = new List<CRenderElement>();

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
		}
	}
}
