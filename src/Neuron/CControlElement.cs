/*
 * Turns the sibling CRenderElement into a touchable control. Awake puts this component's began,
 * moved, ended and cancelled methods into the render element's touch override slots, so touches
 * reach this code through the render element. Each phase first offers the touch to sub-elements
 * from the last index down and stops at the first one that handles it. Only if none does is the
 * TouchHandler registered for that phase called. isTouchedDown records whether a touch was
 * accepted here, and isPressedState picks the displayed graphic. Init uses renderElement, so it
 * must run after Awake.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace Neuron
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(CRenderElement))]
    public class CControlElement : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; SetIsActive fetches it again if it is still null when called earlier.
        /// </summary>
        internal CRenderElement renderElement;
        /// <summary>
        /// Serialized so an inspector value persists, but Init overwrites it with the value read
        /// from the stream.
        /// </summary>
        [SerializeField]
        protected internal bool isActive = true;
        /// <summary>
        /// Set only when touchesBegan accepts a touch, and cleared by ended or cancelled. Moved and
        /// ended do nothing for a touch that never began on this control.
        /// </summary>
        protected internal bool isTouchedDown;
        protected internal bool isPressedState;

        protected internal TouchHandler mOnTouchBegin;
        protected internal TouchHandler mOnTouchMoved;
        protected internal TouchHandler mOnTouchEnded;
        protected internal TouchHandler mOnTouchCanceled;
        /// <summary>
        /// Defaults to SetPressedState; every touch method changes pressed state through this
        /// delegate, so replacing it replaces that behaviour.
        /// </summary>
        protected internal PressedStateOverride m_PressedStateOverride;

        public delegate void TouchHandler (CControlElement inElement);

        public CControlElement ()
        {
        }

        void Awake ()
        {
            renderElement = GetComponent<CRenderElement>();
            isTouchedDown = false;
            isPressedState = false;

            mOnTouchBegin = null;
            mOnTouchEnded = null;
            mOnTouchMoved = null;
            mOnTouchCanceled = null;

            renderElement.SetName("CControlElement");
            // After this the render element forwards these touch phases to this component instead
            // of using its own handling.
            renderElement.m_TouchesBeganOverride = touchesBegan;
            renderElement.m_TouchesEndedOverride = touchesEnded;
            renderElement.m_TouchesMovedOverride = touchesMoved;
            renderElement.m_TouchesCancelledOverride = touchesCancelled;
            m_PressedStateOverride = SetPressedState;
        }

        public void Init (System.IO.BinaryReader reader, 
                          CRenderScene inScene, 
                          ElementType elementType = ElementType.CControlElement,
                          bool shouldReadClass = true) 
        {
            renderElement.Init(reader, inScene, elementType, shouldReadClass);
            // The active flag follows directly after the render element's data, so the read order
            // must match the stream layout.
            isActive = reader.ReadBoolean();

            // AddTarget keeps one handler per phase, so a later AddTarget for begin or end
            // replaces these scene handlers.
            if (inScene != null)
            {
                AddTarget(inScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                AddTarget(inScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            }
        }

        public void Start()
        {
            // Disabling only stops Unity's per-frame messages; touch handling still runs through
            // the delegates held by the render element.
            enabled = false;
        }

        /// <summary>
        /// Graphic slots are 0 normal, 1 pressed and 2 inactive, and a missing slot keeps the
        /// current index. For example, with two graphics an inactive control stays on whatever it
        /// showed, such as 1 if it was pressed.
        /// </summary>
        public void ChangeGraphicsIndex()
        {
            int currentIndex = renderElement.m_CurrentGraphicsIndex;
            if (!isActive)
            {
                if (renderElement.m_Graphics.Count > 2)
                    currentIndex = 2;
            }
            else if (isPressedState)
            {
                if (renderElement.m_Graphics.Count > 1)
                    currentIndex = 1;
            }
            else
            {
                currentIndex = 0;
            }

            renderElement.SetCurrentGraphicsIndex(currentIndex);
        }

        public void SetTouchedDown(bool inVal)
        {
            isTouchedDown = inVal;
        }

        public void SetIsActive(bool isActive)
        {
            if(renderElement == null)
            {
                renderElement = GetComponent<CRenderElement>();
            }
            // Marks dirty even when the value is unchanged.
            renderElement.SetIsDirty(true);
            this.isActive = isActive;
            ChangeGraphicsIndex();
        }

        public bool GetIsActive()
        {
            return isActive;
        }

        public bool IsTouchedDown()
        {
            return isTouchedDown;
        }

        public void SetPressedState(bool newPressedState)
        {
            // The index is recomputed only on a real change, but the element is marked dirty on
            // every call.
            if (isPressedState != newPressedState)
            {
                isPressedState = newPressedState;
                ChangeGraphicsIndex();
            }

            renderElement.SetIsDirty(true);
        }

        public bool IsPressedState()
        {
            return isPressedState;
        }

        /// <summary>
        /// Pass in the CTouch eventype and object that is responsible for handling that event.
        /// The handler carries its own target, so inTarget is not kept.
        /// </summary>
        public void AddTarget(TouchHandler inTouchHandler, CTouchEventType inType, object inTarget = null)
        {
            // Types outside the four listed are ignored without error.
            switch(inType)
            {
            case CTouchEventType.CTouchBegin:
                mOnTouchBegin = inTouchHandler;
                break;
            case CTouchEventType.CTouchDrag:
                mOnTouchMoved = inTouchHandler;
                break;
            case CTouchEventType.CTouchEnd:
                mOnTouchEnded = inTouchHandler;
                break;
            case CTouchEventType.CTouchCancelled:
                mOnTouchCanceled = inTouchHandler;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Remove the specified event from the CControlElement
        /// </summary>
        public void RemoveEvent(CTouchEventType inType)
        {
            switch(inType)
            {
            case CTouchEventType.CTouchBegin:
                mOnTouchBegin = null;
                break;
            case CTouchEventType.CTouchDrag:
                mOnTouchMoved = null;
                break;
            case CTouchEventType.CTouchEnd:
                mOnTouchEnded = null;
                break;
            case CTouchEventType.CTouchCancelled:
                mOnTouchCanceled = null;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Leaves the render element overrides in place; touches are still tracked but no callback
        /// fires.
        /// </summary>
        public void RemoveAllEvents()
        {
            mOnTouchBegin = null;
            mOnTouchEnded = null;
            mOnTouchMoved = null;
            mOnTouchCanceled = null;
        }

        /********************************
         *        TOUCHES DELEGATES     * 
         *******************************/

        public bool touchesBegan (List<CTouch> inTouches, CEvent inEvent)
        {
            // Reset first, so a touch rejected by the checks below returns false.
            renderElement.m_IsTouchBeginHandled = false;
            if (isActive && renderElement.m_IsVisible &&
                renderElement.m_CanHandleTouchBegninOverride(inTouches, inEvent))
            {
                SetTouchedDown(true);
                
                m_PressedStateOverride(true);
                
                List<CRenderElement> subElements = renderElement.GetSubElements();
                // Sub-elements are tried from the last index down, and the first that returns true
                // ends the search.
                for (int i = subElements.Count-1; i >= 0; --i)
                {
                    CRenderElement element = subElements[i];

                    if (element.m_CanHandleTouchBegninOverride != null &&
                        element.m_CanHandleTouchBegninOverride(inTouches, inEvent))
                    {
                        if (element.m_TouchesBeganOverride != null)
                        {
                            renderElement.m_IsTouchBeginHandled = element.m_TouchesBeganOverride(inTouches, inEvent);
                            if (renderElement.m_IsTouchBeginHandled)
                                break;
                        }
                    }
                }
                
                // If no sub-element claimed the touch, this control claims it even when no begin
                // handler is registered. An accepted touch therefore always returns true.
                if (!renderElement.m_IsTouchBeginHandled)
                {
                    renderElement.m_IsTouchBeginHandled = true;
                    if (mOnTouchBegin != null)
                        mOnTouchBegin(this);
                }
            }
            return renderElement.m_IsTouchBeginHandled;
        }
        
        public bool touchesEnded (List<CTouch> inTouches, CEvent inEvent)
        {
            bool isHandled = false;
            // Both the handled path and the else branch clear the touched-down and pressed state.
            if (isActive && renderElement.m_IsVisible && IsTouchedDown())
            {
                SetTouchedDown(false);
                
                m_PressedStateOverride(false);
                
                List<CRenderElement> subElements = renderElement.GetSubElements();
                for (int i = subElements.Count-1; i >= 0; --i)
                {
                    CRenderElement element = subElements[i];

                    if (element.m_TouchesEndedOverride != null)
                    {
                        isHandled = element.m_TouchesEndedOverride(inTouches, inEvent);
                        if (isHandled)
                            break;
                    }
                }
                
                if (!isHandled)
                {
                    // Only the first touch is tested. Releasing outside the touch rect skips the
                    // end handler and returns false.
                    if(CGeometry.CRectContainsPoint(renderElement.GetTouchRect(), inTouches[0].currentPoint))
                    {
                        if (mOnTouchEnded != null)
                        {
                            mOnTouchEnded(this);
                            isHandled = true;
                        }
                    }
                }
            }
            else if (IsTouchedDown())
            {
                // Reached when the control became inactive or hidden after the touch began; state
                // is cleared without calling the handler.
                SetTouchedDown(false);
                m_PressedStateOverride(false);
            }
            return isHandled;
        }
        
        public bool touchesMoved (List<CTouch> inTouches, CEvent inEvent)
        {
            bool isHandled = false;
            if (isActive && renderElement.m_IsVisible && IsTouchedDown())
            {
                List<CRenderElement> subElements = renderElement.GetSubElements();
                for (int i = subElements.Count - 1; i >= 0; --i)
                {
                    CRenderElement element = subElements[i];
                    if (element.m_TouchesMovedOverride != null)
                    {
                        isHandled = element.m_TouchesMovedOverride(inTouches, inEvent);
                        if (isHandled)
                            break;
                    }
                }
                
                // The move counts as handled only if a handler exists, but pressed state is set
                // back to true on every unclaimed move.
                if (!isHandled)
                {
                    if (mOnTouchMoved != null)
                    {
                        mOnTouchMoved(this);
                        isHandled = true;
                    }
                    
                    m_PressedStateOverride(true);
                }
            }
            return isHandled;
        }
        
        public bool touchesCancelled (List<CTouch> inTouches, CEvent inEvent)
        {
            // Unlike the other phases, the cancel handler runs before the state is cleared.
            if (isActive && renderElement.m_IsVisible && IsTouchedDown())
            {
                if (mOnTouchCanceled != null)
                    mOnTouchCanceled(this);
                
                SetTouchedDown(false);
                
                m_PressedStateOverride(false);
            }
            else  if (IsTouchedDown())
            {
                SetTouchedDown(false);
                m_PressedStateOverride(false);
            }
            // The return value always comes from the render element's own cancel handling,
            // whichever branch ran.
            return renderElement.touchesCancelled(inTouches, inEvent);
        }
    }
}
