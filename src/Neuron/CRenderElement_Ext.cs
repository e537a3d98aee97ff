/*
 * Extension helpers that fetch a component from a tagged descendant of a render element, or test
 * an element for a component. ChildWithTag<T> searches the container's sub elements first, then
 * the element's own, depth first. It returns T from the first element whose tag matches.
 */
using UnityEngine;

namespace Neuron
{
	public static class CRenderElement_Ext
	{
		public static T ChildWithTag<T>(this CRenderElement inEle, int inTag, bool shouldSearchDepth = true) where T : Component
		{
			T returnValue = null;
			
			if (inEle != null)
			{
				CRenderElement foundChild = null;
				
				if (inEle.m_Container != null)
				{
					// The container is searched first, so a match there wins even when a direct
					// child carries the same tag.
					CRenderElement lookupElement = inEle.m_Container;
					
					for (int i = 0; i < lookupElement.mSubElements.Count; i++)
					{
						CRenderElement currentChild = lookupElement.mSubElements[i];
						
						if (currentChild.GetTag() == inTag)
						{
							foundChild = currentChild;
							break;
						}
						else
						{
							if (shouldSearchDepth)
							{
								// Recursion goes through the non-generic ChildWithTag, which
								// returns the element itself rather than a component.
								foundChild = currentChild.ChildWithTag(inTag, shouldSearchDepth);
								
								if (foundChild != null)
								{
									break;
								}
							}
						}
					}
				}
				
				if (foundChild == null)
				{
					for (int i = 0; i < inEle.mSubElements.Count; i++)
					{
						CRenderElement currentChild = inEle.mSubElements[i];
						
						if (currentChild.GetTag() == inTag)
						{
							foundChild = currentChild;
							break;
						}
						else
						{
							if (shouldSearchDepth)
							{
								foundChild = currentChild.ChildWithTag(inTag, shouldSearchDepth);
								
								if (foundChild != null)
								{
									break;
								}
							}
						}
					}
				}
				
				// Null is returned when no element matches or the matched object lacks T. A match
				// without T does not resume the search.
				if (foundChild != null)
			    {
					returnValue = foundChild.gameObject.GetComponent<T>();
			    }
			}
		
			return returnValue;
		}

		public static T ChildWithTag<T>(this CRenderElement inEle, uint inTag, bool shouldSearchDepth = true) where T : Component
		{
			// The uint is cast to int, so tags above int.MaxValue become negative; 4294967295
			// becomes -1.
			return ChildWithTag<T>(inEle, (int)inTag, shouldSearchDepth);
		}

		public static bool HasComponent<T>(this CRenderElement inEle) where T : Component
		{
			// A null element yields false.
			bool hasComponent = false;
		
			if (inEle != null)
			{
				hasComponent = (inEle.gameObject.GetComponent<T>() != null);
			}
		
			return hasComponent;
		}
	}
}
