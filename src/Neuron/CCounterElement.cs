/*
 * Drives a plus/minus counter built from tagged child elements. SetUp hooks touch handlers onto
 * the plus and minus buttons found by tag and registers UpdateCount with the time manager, and
 * OnDestroy removes UpdateCount again. Touch begin, drag and end only set or clear a held flag for
 * each button. UpdateCount reads those flags every frame and changes mCount: one step on the first
 * tick of a tap, then growing steps after about half a second of holding. Every change goes
 * through UpdateCounterTab, which clamps, enables or disables the buttons, refreshes the text and
 * calls the change selector. Set the tags before SetUp, because SetUp looks the buttons up only
 * once.
 */
using System.IO;
using UnityEngine;

namespace Neuron
{
    [ExecuteInEditMode()]
    [RequireComponent(typeof(CControlElement))]
    public class CCounterElement : MonoBehaviour
    {
        internal CRenderElement renderElement;
        internal CControlElement controlElement;

        private int mCount;
        private int mMinCount;
        private int mMaxCount;
        private uint mPlusBtnTag;
        private uint mMinusBtnTag;
        private uint mCountTextTag;

        private float mStartTime;
        private float mRefreshTime;
        private bool mHasTappedPlusBtn;
        private bool mHasTappedMinusBtn;
        private bool mIsFirstTap;
        private bool mCanIncrementByExpo;

        private object mDelegate;
        private CSelectorWithParam mCountDidChangeSel;

        #region Unity
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            controlElement = GetComponent<CControlElement>();

            mCount = 0;
            mMinCount = 0;
            mMaxCount = 0;
            mPlusBtnTag = 0;
            mMinusBtnTag = 0;
            mCountTextTag = 0;
            mStartTime = 0;
            mRefreshTime = 0;
            mHasTappedPlusBtn = false;
            mHasTappedMinusBtn = false;
            mIsFirstTap = false;
            mCanIncrementByExpo = false;
            mDelegate = null;
            mCountDidChangeSel = null;

            renderElement.SetName("CCounterElement");
        }

        void Start()
        {

        }

        void OnDestroy()
        {
            CTimeManager.Instance().RemoveUpdateDelegate(UpdateCount);
        }

        /// <summary>
        /// Hands the reader straight to the control element and always passes RenderElement as the
        /// type, whatever elementType is given.
        /// </summary>
        public void Init(BinaryReader reader, CRenderScene inScene, ElementType elementType = ElementType.RenderElement, bool shouldReadClass = true)
        {
            controlElement.Init(reader, inScene, ElementType.RenderElement, shouldReadClass);
        }
        #endregion

        public void SetTarget(object inTarget)
        {
            mDelegate = inTarget;
        }
        public void SetCountDidChangeSelector(CSelectorWithParam inSel)
        {
            mCountDidChangeSel = inSel;
        }
        public void SetPlusButtonTag(uint inTag)
        {
            mPlusBtnTag = inTag;
        }
        public uint SetPlusButtonTag()
        {
            return mPlusBtnTag;
        }
        public void SetMinusButtonTag(uint inTag)
        {
            mMinusBtnTag = inTag;
        }
        public uint SetMinusButtonTag()
        {
            return mMinusBtnTag;
        }
        public void SetCountTextTag(uint inTag)
        {
            mCountTextTag = inTag;
        }
        public uint GetCountTextTag()
        {
            return mCountTextTag;
        }
        /// <summary>
        /// SetCount goes through UpdateCounterTab, so the new value is clamped to the maximum when
        /// both buttons exist, shown in the text and reported to the change selector. The min and
        /// max setters below trigger none of this until the next update.
        /// </summary>
        public void SetCount(int inCount)
        {
            mCount = inCount;
            UpdateCounterTab();
        }
        public int GetCount()
        {
            return mCount;
        }
        public void SetMinCount(int inMinCount)
        {
            mMinCount = inMinCount;
        }
        public int GetMinCount()
        {
            return mMinCount;
        }
        public void SetMaxCount(int inMaxCount)
        {
            mMaxCount = inMaxCount;
        }
        public int GetMaxCount()
        {
            return mMaxCount;
        }
        public void SetUp()
        {
            // Set up control element touch events.
            CControlElement plusBtnControlElement = renderElement.ChildWithTag<CControlElement>((int)mPlusBtnTag);
            // A tag that finds no button just leaves that button without handlers; both buttons
            // share the same three handlers, which tell them apart by tag.
            if (plusBtnControlElement != null)
            {
                plusBtnControlElement.AddTarget(HandleControlTouchBeginEvent, CTouchEventType.CTouchBegin);
                plusBtnControlElement.AddTarget(HandleControlTouchMovedEvent, CTouchEventType.CTouchDrag);
                plusBtnControlElement.AddTarget(HandleControlTouchEndEvent, CTouchEventType.CTouchEnd);
            }

            CControlElement minusBtnControlElement = renderElement.ChildWithTag<CControlElement>((int)mMinusBtnTag);
            if (minusBtnControlElement != null)
            {
                minusBtnControlElement.AddTarget(HandleControlTouchBeginEvent, CTouchEventType.CTouchBegin);
                minusBtnControlElement.AddTarget(HandleControlTouchMovedEvent, CTouchEventType.CTouchDrag);
                minusBtnControlElement.AddTarget(HandleControlTouchEndEvent, CTouchEventType.CTouchEnd);
            }

            // Brings button states and text in line with the initial count before any touch
            // arrives; note this also fires the change selector once.
            UpdateCounterTab();

            // Set up an update loop so that holding a button keeps changing the amount
            CTimeManager.Instance().SetUpdateDelegate(UpdateCount);
        }

        #region Events
        /// <summary>
        /// A new touch restarts the hold timer from zero and marks the first tap, so UpdateCount
        /// applies one step as soon as 0.05 seconds have passed.
        /// </summary>
        private void HandleControlTouchBeginEvent(object inObject)
        {
            CRenderElement renderElement = ((CControlElement)(inObject)).renderElement;
            if (renderElement != null)
            {
                if (renderElement.GetTag() == mPlusBtnTag)
                {
                    mHasTappedPlusBtn = true;
                    mStartTime = 0.0f;
                    mRefreshTime = 0.0f;
                    mIsFirstTap = true;
                }
                else if (renderElement.GetTag() == mMinusBtnTag)
                {
                    mHasTappedMinusBtn = true;
                    mStartTime = 0.0f;
                    mRefreshTime = 0.0f;
                    mIsFirstTap = true;
                }
            }
        }

        /// <summary>
        /// Dragging outside the button's touch rect drops its held flag and stops further steps;
        /// dragging back on does not restore it, since only touch begin sets it.
        /// </summary>
        private void HandleControlTouchMovedEvent(object inObject)
        {
            CRenderElement renderElement = ((CControlElement)(inObject)).renderElement;

            // If the touch moved off the button and not back on, set the has tapped back to false.
            CPoint touchPoint = CEventManager.Instance().GetTouchPoint();
            if (!CGeometry.CRectContainsPoint(renderElement.GetTouchRect(), touchPoint))
            {
                if (renderElement.GetTag() == mPlusBtnTag)
                {
                    mHasTappedPlusBtn = false;
                }
                else if (renderElement.GetTag() == mMinusBtnTag)
                {
                    mHasTappedMinusBtn = false;
                }
            }
        }

        private void HandleControlTouchEndEvent(object inObject)
        {
            CRenderElement renderElement = ((CControlElement)(inObject)).renderElement;
            if (renderElement != null)
            {
                if (renderElement.GetTag() == mPlusBtnTag)
                {
                    mHasTappedPlusBtn = false;
                }
                else if (renderElement.GetTag() == mMinusBtnTag)
                {
                    mHasTappedMinusBtn = false;
                }
            }
        }

        /// <summary>
        /// Treats inVal as the time elapsed since the last call; mStartTime keeps growing even
        /// while no button is held, and only touch begin resets it.
        /// </summary>
        private void UpdateCount(double inVal)
        {
            float dif = (float)inVal;

            mStartTime += dif;
            // Steps are at least 0.05 s apart. The first step after a tap runs through
            // mIsFirstTap; later steps need mCanIncrementByExpo, which is set only after 0.5 s, so
            // a short tap changes the count by exactly one step.
            if (mStartTime - mRefreshTime > 0.05f)
            {
                if (mCanIncrementByExpo || mIsFirstTap)
                {
                    mRefreshTime = mStartTime;
                    mIsFirstTap = false;

                    if (mHasTappedPlusBtn)
                    {
                        // The step is 2 raised to the seconds held, truncated: 1 at t=0.06, still
                        // 1 at t=0.9, 2 at t=1.0, 8 at t=3.0, so a long hold speeds up quickly.
                        mCount += (int)(Mathf.Pow(2.0f, mStartTime));
                        UpdateCounterTab();
                    }

                    if (mHasTappedMinusBtn)
                    {
                        // Subtracts only while above the minimum, then clamps: from 5 with minimum
                        // 0 and a step of 8, the count becomes -3 and is set back to 0.
                        if (mCount > mMinCount) { mCount -= (int)(Mathf.Pow(2.0f, mStartTime)); }
                        if (mCount < mMinCount) { mCount = mMinCount; }

                        UpdateCounterTab();
                    }
                }
            }

            // Evaluated after the step check, so the switch to continuous steps takes effect on
            // the following tick.
            if (mStartTime > 0.5f)
            {
                mCanIncrementByExpo = true;
            }
            else
            {
                mCanIncrementByExpo = false;
            }
        }

        /// <summary>
        /// Clamping to the maximum and the button states happen only when both buttons are found;
        /// otherwise mCount can pass mMaxCount. Reaching a limit clears that button's held flag,
        /// which ends a hold in UpdateCount. The change selector runs on every call here, including
        /// from SetCount and SetUp, not only on touches.
        /// </summary>
        private void UpdateCounterTab()
        {
            CControlElement plusBtnControlElement = renderElement.ChildWithTag<CControlElement>((int)mPlusBtnTag, true);
            CControlElement minusBtnControlElement = renderElement.ChildWithTag<CControlElement>((int)mMinusBtnTag, true);
            if (plusBtnControlElement != null && minusBtnControlElement != null)
            {
                // Make sure that the plus button is deactivated if we are at the max amount
                if (mCount >= mMaxCount)
                {
                    // With mMaxCount left at its initial 0, any count of 0 or more is pinned to 0
                    // here.
                    mCount = mMaxCount;
                    plusBtnControlElement.SetIsActive(false);
                    plusBtnControlElement.m_PressedStateOverride(false);
                    mHasTappedPlusBtn = false;
                }
                else
                {
                    plusBtnControlElement.SetIsActive(true);
                }

                // Make sure the minus button is deactivated if we are at the min amount
                if (mCount > mMinCount)
                {
                    minusBtnControlElement.SetIsActive(true);
                }
                else
                {
                    minusBtnControlElement.SetIsActive(false);
                    minusBtnControlElement.m_PressedStateOverride(false);
                    mHasTappedMinusBtn = false;
                }
            }

            // Make sure the text is displayed correctly
            CTextImageElement countTextElement = renderElement.ChildWithTag<CTextImageElement>((int)mCountTextTag, true);
            if (countTextElement != null)
            {
                countTextElement.SetText( mCount.ToString() );
            }

            // Call delegate.
            if (mCountDidChangeSel != null)
                mCountDidChangeSel(this);
        }
        #endregion
    }
}
