/*
 * Shows a row of collected game entities, each with a glow spot, an item graphic and a "+count"
 * label, centred on the positions of two template elements, and credits them when the dialog is
 * dismissed. Callers must pass (entity ID, count) pairs through SetEntityInfos before the scene is
 * set up, because both SetupScene and CloseDialog walk mEntityInfos. Awake routes the scene's
 * setup, background-tap and close hooks into this component, so every dismissal passes through
 * CloseDialog. CloseDialog can first run CanCredit against storage limits, then plays one
 * collection animation per entity and fires the finish callback. It then either closes, or hides
 * its contents and turns off crediting so the next close only closes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Awake reads the SCDialogScene component and assigns its delegates straight away, so that
    /// component has to be on the same GameObject.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCEntityCollectionDialog : MonoBehaviour
    {
        internal		CRenderElement			renderElement;
        internal		SCDialogScene			dialogScene;
        /// <summary>
        /// When true, CloseDialog does nothing unless CanCredit passes, which may show a
        /// storage-full dialog.
        /// </summary>
        protected		bool					mCheckLimit;
        /// <summary>
        /// Optional callback, invoked with this dialog as its parameter once the collection
        /// animations have been started.
        /// </summary>
        private			CSelectorWithParam		mCollectionDidFinishSel;
        /// <summary>
        /// Key is the entity ID, cast to uint for SCGameEntityManager lookups, and Value is the
        /// collected count. SetupScene, CloseDialog and CanCredit all read its Count, so it must be
        /// set before any of them runs.
        /// </summary>
        private			List<KeyValuePair<int, int>>    mEntityInfos;
        /// <summary>
        /// Starts true and is cleared by CloseDialog when a daily calendar goal scene is present,
        /// so the following CloseDialog takes the plain-close branch.
        /// </summary>
        private         bool                    mCreditOnClose;

        public SCEntityCollectionDialog()
            : base()
        {
            return;
        }

        // Use this for initialization
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
            dialogScene.CanCloseDialogForOutsideTap = true;

            var controlElement 		= renderElement.ChildWithTag<CControlElement>(101909, false);

            // Both background taps and scene close requests go to CloseDialog, so no dismissal
            // path skips the crediting logic.
            dialogScene.m_BGTapHandle 	= new DialogBGTapHandleOverrride(CloseDialog);
            dialogScene.m_CloseDialog = new CloseDialogOverride(CloseDialog);
            mCheckLimit 				= false;
            mCollectionDidFinishSel 	= null;
            mCreditOnClose              = true;
        }

        public void SetCheckLimit(bool inVal)
        {
            mCheckLimit = inVal;
        }

        public bool CheckForLimit()
        {
            return mCheckLimit;
        }

        public void SetCreditOnClose(bool inVal)
        {
            mCreditOnClose = inVal;
        }

        public bool CanCreditOnClose()
        {
            return mCreditOnClose;
        }

        public void SetCollectionDidFinishSelector(CSelectorWithParam inSel)
        {
            mCollectionDidFinishSel = inSel;
        }

        public void SetEntityInfos(List<KeyValuePair<int, int>> inInfos)
        {
            mEntityInfos = inInfos;
        }

        /// <summary>
        /// Calls the base scene setup first and then hides the template elements. It lays out one
        /// slot per entry, reusing the template children for the first indices and cloning new
        /// elements for later ones.
        /// </summary>
        public void SetupScene()
        {
            dialogScene.SetupScene();

            CRenderElement spot1 = renderElement.ChildWithTag(11125);
            CRenderElement spot2 = renderElement.ChildWithTag(11126);

            CRenderElement countSpot1 = renderElement.ChildWithTag(11123);
            CRenderElement countSpot2 = renderElement.ChildWithTag(11124);

            CTextImageElement countElement1 = renderElement.ChildWithTag<CTextImageElement>(13125, true);
            CTextImageElement countElement2 = renderElement.ChildWithTag<CTextImageElement>(13126, true);

            // The templates are hidden here and shown again in the loop only for entries whose
            // entity is found.
            spot1.SetIsVisible(false);
            spot2.SetIsVisible(false);
            countSpot1.SetIsVisible(false);
            countSpot2.SetIsVisible(false);
            countElement1.renderElement.SetIsVisible(false);
            countElement2.renderElement.SetIsVisible(false);

            // The gap is the left edge of the second template minus the right edge of the first.
            // For example, spot1 at x=100 with width 50 and spot2 at x=170 give a gap of 20.
            float spaceBetweenCabinetEntityCounts = spot2.GetFrame().origin.x - (spot1.GetFrame().origin.x + spot1.GetFrame().size.width);
            float spaceBetweenCabinetEntities = countSpot2.GetFrame().origin.x - (countSpot1.GetFrame().origin.x + countSpot1.GetFrame().size.width);
            float spaceBetweenRecipieEntityCounts = countElement2.renderElement.GetFrame().origin.x - (countElement1.renderElement.GetFrame().origin.x + countElement1.renderElement.GetFrame().size.width);

            // This is the midpoint of the gap between the two templates, and each row is centred
            // on it. With the numbers above it is 100 + 50 + 20/2 = 160.
            float cabinetEntityCountY = spot1.GetFrame().origin.x + spot1.GetFrame().size.width + spaceBetweenCabinetEntityCounts / 2.0f;
            float cabinetEntitiesY = countSpot1.GetFrame().origin.x + countSpot1.GetFrame().size.width + spaceBetweenCabinetEntities / 2.0f;
            float recipieEntityCountY = countElement1.renderElement.GetFrame().origin.x + countElement1.renderElement.GetFrame().size.width + spaceBetweenRecipieEntityCounts / 2.0f;

            float cabinetEntityCountStartX = cabinetEntityCountY - ((spot1.GetFrame().size.width * mEntityInfos.Count) + ((mEntityInfos.Count - 1) * spaceBetweenCabinetEntityCounts)) / 2.0f;
            float cabinetEntityStartX = cabinetEntitiesY - ((countSpot1.GetFrame().size.width * mEntityInfos.Count) + ((mEntityInfos.Count - 1) * spaceBetweenCabinetEntities)) / 2.0f;
            float recipieEntityCountStartX = recipieEntityCountY - ((countElement1.renderElement.GetFrame().size.width * mEntityInfos.Count) + ((mEntityInfos.Count - 1) * spaceBetweenRecipieEntityCounts)) / 2.0f;

            // These template frames are captured once. They give the size, position and z-order of
            // cloned elements and the step width used to advance x after each entry.
            CRect frameSpot1 = spot1.GetFrame();
            CRect frameCountSpot1 = countSpot1.GetFrame();
            CRect frameCountElement1 = countElement1.renderElement.GetFrame();

            for (int counter = 0; counter < mEntityInfos.Count; ++counter)
            {
                // A null entity is skipped without advancing the start positions, so the next
                // found entity takes its slot.
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mEntityInfos [counter].Key);

                if (entity != null)
                {
                    // Each tag is derived from the loop index. When no child already carries that
                    // tag, a new element is created for it below.
                    int dialogSpotTag 		   = 11125 + counter;
                    int dialogCountSpotTag 	   = 11122 + counter;
                    int dialogCountElementTag 	   = 13125 + counter;

                    CRect frame1 = CGeometry.CRectZero;
                    CRenderElement dialogSpot = renderElement.ChildWithTag(dialogSpotTag);
                    CRenderElement dialogCountSpot = renderElement.ChildWithTag(dialogCountSpotTag);
                    CTextImageElement dialogCountElement = renderElement.ChildWithTag<CTextImageElement>(dialogCountElementTag, true);

                    // A missing spot is cloned at the first template's frame and z-order, tagged
                    // for later lookup by CloseDialog, and added as a child.
                    if (dialogSpot == null)
                    {
                        dialogSpot = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                        dialogSpot.SetFrame(frameSpot1, false);
                        dialogSpot.SetTag(dialogSpotTag);
                        dialogSpot.SetZOrder(spot1.GetZorder());
                        renderElement.AddChild(dialogSpot, false);
                        dialogSpot.Release();
                    }

                    if (dialogCountSpot == null)
                    {
                        dialogCountSpot = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                        dialogCountSpot.SetFrame(frameCountSpot1, false);
                        dialogCountSpot.SetTag(dialogCountSpotTag);
                        dialogCountSpot.SetZOrder(countSpot1.GetZorder());
                        renderElement.AddChild(dialogCountSpot, false);
                        dialogCountSpot.Release();
                    }

                    if (dialogCountElement == null)
                    {
                        // A missing count label is built as a new GameObject carrying a
                        // CTextImageElement, sized like the first label template.
                        dialogCountElement = new GameObject().AddComponent<CTextImageElement>();
                        dialogCountElement.renderElement.SetFrame(frameCountElement1, false);
                        dialogCountElement.renderElement.SetTag(dialogCountElementTag);
                        dialogCountElement.renderElement.SetZOrder(countElement1.renderElement.GetZorder());
                        renderElement.AddChild(dialogCountElement.renderElement, false);
                        dialogCountElement.renderElement.Release();
                    }

                    dialogSpot.SetIsVisible(true);
                    frame1 = dialogSpot.GetFrame();
                    frame1.origin.x = cabinetEntityCountStartX;
                    dialogSpot.SetFrame(frame1);
                    // A glow animation is loaded onto every visible spot and set to always play.
                    CAnimatorHelper spotAnimator = SCSchemaManager.Instance.LoadAnimationForElement(dialogSpot, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
                    spotAnimator.AlwaysPlay = true;

                    dialogCountSpot.SetIsVisible(true);
                    frame1 = dialogCountSpot.GetFrame();
                    frame1.origin.x = cabinetEntityStartX;
                    // On iPad the item and count rows are moved by lowering origin.y by 30.
                    if (SCUtilities.IsDeviceIPad())
                    {
                        frame1.origin.y -= 30.0f;
                    }
                    dialogCountSpot.SetFrame(frame1);
                    // The clear color hides the element's own fill, so only the item graphic drawn
                    // by FillItemForElement is seen.
                    dialogCountSpot.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    SCGameObjectManager.Instance.FillItemForElement(dialogCountSpot, entity.GetEntityType(), (int)entity.GetEntityID());

                    dialogCountElement.renderElement.SetIsVisible(true);
                    frame1 = dialogCountElement.renderElement.GetFrame();
                    if (mEntityInfos.Count > 2)
                    {
                        frame1.size.width *= 0.6f;
                        frame1.size.height *= 0.6f;
                    }
                    frame1.origin.x = recipieEntityCountStartX;
                    if (SCUtilities.IsDeviceIPad())
                    {
                        frame1.origin.y -= 30.0f;
                    }
                    dialogCountElement.renderElement.SetFrame(frame1);
                    SCTextConfigManager.Instance().ApplyConfigToTextElement(dialogCountElement, "collected_item_count");
                    // Uses a printf-style format, so a Value of 5 gives "+5".
                    dialogCountElement.SetText(CUtilities.CStringWithFormat("+%d", mEntityInfos [counter].Value));

                    cabinetEntityCountStartX += frameSpot1.size.width + spaceBetweenCabinetEntityCounts;
                    cabinetEntityStartX += frameCountSpot1.size.width + spaceBetweenCabinetEntities;
                    recipieEntityCountStartX += frameCountElement1.size.width + spaceBetweenRecipieEntityCounts;
                }
            }
        }
 
        /// <summary>
        /// Only tag 101909 is handled, and it goes through CloseDialog so crediting still applies.
        /// Other tags are ignored.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case 101909:
                {
                    CloseDialog();
                    break;
                }
            }
        }

        public void CloseDialog()
        {
            // Goes on when crediting is off, when limits are not checked, or when CanCredit
            // passes. Because of short-circuit evaluation, CanCredit and its storage-full dialog
            // run only when both earlier tests are false.
            if (CanCreditOnClose() == false || CheckForLimit() == false ||  CanCredit() == true)
            {
                if (CanCreditOnClose() == false)
                {
                    dialogScene.CloseDialog();
                }
                else
                {
                    for (int counter = 0; counter < mEntityInfos.Count; counter++)
                    {
                        // The animation starts from the touch rect of the child tagged 11122 plus
                        // the index, converted to UI coordinates. Entries with no such child get
                        // no animation.
                        CRenderElement elementToShrink = renderElement.ChildWithTag(11122 + counter);
                        SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mEntityInfos [counter].Key);

                        if (elementToShrink != null)
                        {
                            SCAnimationManager.Instance.ShowEntityCollectionAnimation(entity, mEntityInfos [counter].Value, SCUserInterfaceManager.Instance().GetUIRect(elementToShrink.GetTouchRect()));
                        }
                    }

                    // The callback runs after all animations have been started and before the
                    // dialog closes or hides its contents.
                    if (mCollectionDidFinishSel != null)
                    {
                        mCollectionDidFinishSel.Invoke(this);
                    }

                    // With no goal scene tagged 15096 in the UI scene the dialog closes now.
                    // Otherwise it stays open with its elements hidden, and crediting is switched
                    // off so a later CloseDialog only closes it.
                    SCDailyCalenderGoalScene goalScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCDailyCalenderGoalScene>(15096, true);
                    if (goalScene == null)
                    {
                        dialogScene.CloseDialog();
                    }
                    else
                    {
                        CRenderElement spot1 = renderElement.ChildWithTag(11125);
                        CRenderElement spot2 = renderElement.ChildWithTag(11126);

                        CRenderElement dialogEntity1 = renderElement.ChildWithTag(11122);
                        CRenderElement dialogEntity2 = renderElement.ChildWithTag(11123);

                        CTextImageElement countElement1 = renderElement.ChildWithTag<CTextImageElement>(13125, true);
                        CTextImageElement countElement2 = renderElement.ChildWithTag<CTextImageElement>(13126, true);

                        spot1.SetIsVisible(false);
                        spot2.SetIsVisible(false);
                        dialogEntity1.SetIsVisible(false);
                        dialogEntity2.SetIsVisible(false);
                        countElement1.renderElement.SetIsVisible(false);
                        countElement2.renderElement.SetIsVisible(false);

                        SetCreditOnClose(false);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to CloseDialog, so it follows the same branches, including plain close once
        /// crediting is off.
        /// </summary>
        public void CloseDialogAfterAnimationCompletes()
        {
            CloseDialog();
        }

        /// <summary>
        /// Checks each entry in turn and stops at the first one that would overflow storage. For
        /// example, 18 farm items held plus 5 incoming against a maximum of 20 gives 23 &gt; 20,
        /// which shows the storage-full dialog and returns false. Reaching exactly the maximum
        /// passes.
        /// </summary>
        public bool CanCredit()
        {
            bool canCredit = true;
            for (int counter = 0; counter < mEntityInfos.Count && canCredit == true; counter++)
            {
                SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity((uint)mEntityInfos [counter].Key);
                int entityCount = mEntityInfos [counter].Value;

                if (entity != null)
                {
                    // Only farm items and recipes are checked. Other types and null entities
                    // always pass.
                    switch (entity.GetEntityType())
                    {
                        case SCGameEntityTypes.eSCGameEntityTypeFarmItems:
                        {
                            if (SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount() + entityCount > SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount())
                            {
                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog(3, true);
                                canCredit = false;
                            }
							break;
                        }
                        case SCGameEntityTypes.eSCGameEntityTypeRecipe:
                        {
                            if (SCGameStateManager.Instance.GetAvailableRecipeCount() + entityCount > SCGameStateManager.Instance.GetMaxAvailableRecipeCount())
                            {
                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowStorageFullDialog(1, true);
                                canCredit = false;
                            }
							break;
                        }
                        default:
                            break;

                    }
                }
            }
            return canCredit;
        }
    }
}
