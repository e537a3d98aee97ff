/*
 * Keeps the graphics of registered child render elements in step with the state of the control
 * element on the same object. Awake caches the render and control components and subscribes to the
 * render element's update-begin callback. On each callback the control's active and pressed state
 * select a graphics index: 0 by default, 1 when pressed, 2 when inactive. That index is then
 * applied to each child whose tag was registered through the add and remove methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Neuron
{
    [RequireComponent(typeof(CControlElement))]
	[ExecuteInEditMode]
	public class CCompositeControlElement : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal CControlElement controlElement;
		
		/// <summary>
		/// Tags of the child elements to sync. AddSubControlElementTag keeps duplicates out, so
		/// each tag is visited once per update.
		/// </summary>
		List<int> mSubControlElementTags = new List<int>();
		
		public CCompositeControlElement ()
		{	
		}
		
		void Awake ()
		{
			renderElement = GetComponent<CRenderElement>();
			controlElement = GetComponent<CControlElement>();
			
			renderElement.SetName("CCompositeControlElement");
			// Hooks the sync into the render element's update so it still runs after Start
			// disables this component.
			renderElement.m_UpdateComponentBegin += UpdateGameObejctComponentsBegin;
		}
		
		public void Init(BinaryReader reader, CRenderScene inScene, ElementType elementType = ElementType.BaseElement, bool shouldReadClass = true)
		{
            controlElement.Init(reader, inScene, ElementType.RenderElement, shouldReadClass);
			// Init replaces the list, so any tags added before Init are dropped and must be added
			// again afterwards.
			mSubControlElementTags = new List<int>();
		}
		
		public void Start()
		{
			// Disabling the derived component as we have already got what we
			// need from it in Load/Init. This should limit unnecessary component level updates
			enabled = false;
		}
		
		protected internal void UpdateGameObejctComponentsBegin()
		{
			// Sync up the elements with controlElement
			
			int desiredGraphicsIndex = 0;
			
			// Inactive is checked first and wins: an inactive control that reports pressed still
			// gets index 2.
			if (!controlElement.GetIsActive())
			{
				desiredGraphicsIndex = 2;
			}
			else if (controlElement.IsPressedState())
			{
				desiredGraphicsIndex = 1;
			}
			
			foreach (int i in mSubControlElementTags)
			{
				CRenderElement ele = renderElement.ChildWithTag((uint)i);
				
				if (ele != null)
				{
					// The index is only written when it changes and the child has that many
					// graphics. A child with two graphics has no index 2, so when the control is
					// inactive that child keeps whatever index it last had.
					if ((desiredGraphicsIndex != ele.GetCurrentGraphicsIndex()) && (desiredGraphicsIndex < ele.GetGraphics().Count))
					{
						ele.SetCurrentGraphicsIndex(desiredGraphicsIndex);
					}
				}
			}
		}

		public void AddSubControlElementTag (int inTag)
		{
			if (!mSubControlElementTags.Contains(inTag))
			{
				mSubControlElementTags.Add(inTag);
			}
		}

		public void RemoveSubControlElementTag (int inTag)
		{
			if (mSubControlElementTags.Contains(inTag))
			{
				mSubControlElementTags.Remove(inTag);
			}
		}
	}
}
