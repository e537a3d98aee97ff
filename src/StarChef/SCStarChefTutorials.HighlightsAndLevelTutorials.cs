/*
 * Finds a UI render element through a chain of scene, element, child and sub-child tags, then adds
 * or removes a tutorial highlight on it: an animated arrow attached as a child of the element, a
 * blinking glow attached beside it under its parent, or a resize animation on the element itself.
 * Added arrows and glows carry the highlight tag, and the remove path searches for that tag in the
 * same place each kind was attached, so adding and removing must use the same tags and highlight
 * type. ShowTutorialForLevel reads the player's level, starts that level's tutorial step, then
 * completes steps that game state already satisfies. Several branches read and advance the current
 * tutorial number held by SCTutorialManager, and one branch schedules OpenChefCircleForTutorials
 * to run after a one-second delay.
 */
namespace StarChef
{
    using Neuron;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public partial class SCStarChefTutorials
    {
        // SC_UI_ELEMENT_HIGHLIGHT_TAG (0x2bc7 = 11207), the tag of the arrow and glow elements this
        // class adds, and the static tutNum53Counter are declared in SCStarChefTutorials.cs. The
        // methods below write the same value as the literal 0x2bc7, so changing it there alone
        // would not change them.

        public void HighlightUIElement(uint inUISceneTag, uint inTag, SCTutHighlightTypes inHighlightType = SCTutHighlightTypes.eSCTutUIElementArrowHighlight, bool inState = true, uint inChildTag = 0, uint inSubChildTag = 0)
        {
            // Every lookup starts from the root render element of the user interface scene held by
            // SCUserInterfaceManager.
            CRenderScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene;
            CRenderElement element = null;
            // A scene tag of 0 searches directly under the root; any other value first narrows the
            // search to the child scene with that tag.
            if (inUISceneTag > 0)
            {
                element = userInterfaceScene.renderElement.ChildWithTag(inUISceneTag, false);
            }
            else
            {
                element = userInterfaceScene.renderElement;
            }
            CRenderElement element2 = null;
            // If the scene tag matches nothing, element2 stays null and the method ends without
            // doing anything.
            if (element != null)
            {
                element2 = element.ChildWithTag(inTag, false);
                // The child tag is applied only when it is nonzero and the tagged element was
                // found, and the sub-child tag only when the child lookup also succeeded, so each
                // level can be skipped by passing 0.
                if ((inChildTag > 0) && (element2 != null))
                {
                    // For these four tags the found element holds a CListElement, and inChildTag
                    // is a 1-based position in that list rather than a tag.
                    if (((inTag == 4067) || (inTag == 9032)) || ((inTag == 60402) || (inTag == 60404)))
                    {
                        // Converts the position to 0-based and splits it into a remainder and a
                        // quotient by 2; for example inChildTag 5 becomes 4 and is passed as (0,
                        // 2), and inChildTag 2 becomes 1 and is passed as (1, 0).
                        inChildTag--;
                        CListElement component = element2.gameObject.GetComponent<CListElement>();
                        element2 = component.GetObjectAtIndex((int)(inChildTag % 2), (int)(inChildTag / 2));
                    }
                    else
                    {
                        element2 = element2.ChildWithTag(inChildTag, false);
                    }
                    if ((inSubChildTag > 0) && (element2 != null))
                    {
                        element2 = element2.ChildWithTag(inSubChildTag, false);
                    }
                }
            }
            // Both adding and removing need the resolved target, so a missing element at any level
            // is silently ignored.
            if (element2 != null)
            {
                // inState true adds the chosen highlight; false removes it, with the branches
                // after the switch matching each highlight type.
                if (inState)
                {
                    switch (inHighlightType)
                    {
                        case SCTutHighlightTypes.eSCTutUIElementArrowHighlight:
                        {
                            // The arrow is built only if the target has no child with the
                            // highlight tag yet, so repeated calls for the same element do not
                            // stack arrows.
                            CRenderElement elem = element2.ChildWithTag(0x2bc7, false);
                            if (elem == null)
                            {
                                // Two nested elements are built: child is attached to the target
                                // and carries position and scale, and container inside it holds
                                // the arrow animation and carries the rotation.
                                CRenderElement child = new GameObject().AddComponent<CRenderElement>();
                                element2.SetTouchRectCanBeOffset();
                                element2.AddChild(child, false);
                                child.SetTag(0x2bc7);
                                // The arrow's scale derives from the target's scale: half on
                                // phones and 0.8 on iPad, so a target at scale (1, 1) gets an
                                // arrow at (0.5, 0.5) on a phone. Some tag branches below override
                                // this value.
                                if (!SCUtilities.IsDeviceIPad())
                                {
                                    CPoint scale = element2.GetScaleValue();
                                    child.SetScaleValue(CGeometry.CPointMake(scale.x * 0.5f, scale.y * 0.5f));
                                }
                                else
                                {
                                    CPoint point2 = element2.GetScaleValue();
                                    child.SetScaleValue(CGeometry.CPointMake(point2.x * 0.8f, point2.y * 0.8f));
                                }
                                child.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                // The arrow box is 160 by 80 before UI scaling, and uISize is the
                                // target's touch rect size in UI units. Every frame below places
                                // the arrow relative to the target using these two sizes.
                                CSize uIScaledSize = SCUtilities.GetUIScaledSize(CGeometry.CSizeMake(160f, 80f));
                                SCUserInterfaceManager manager = SCUserInterfaceManager.Instance();
                                CRect touchRect = element2.GetTouchRect();
                                CSize uISize = manager.GetUISize(touchRect.size);
                                CRenderElement container = new GameObject().AddComponent<CRenderElement>();
                                container.SetFrame(CGeometry.CRectMake(0f, 0f, uIScaledSize.width, uIScaledSize.height), false);
                                child.AddChild(container, false);
                                // The arrow animation is loaded into container, and AlwaysPlay
                                // keeps it running.
                                CAnimatorHelper helper = SCSchemaManager.Instance.LoadAnimationForElement(container, userInterfaceScene, "ui/tutorial_arrow_anim", string.Empty, "assets/images/ui_graphics/common", true, 1, null);
                                helper.AlwaysPlay = true;
                                // Anchoring container at its centre makes the rotation angles set
                                // below turn the arrow in place instead of around a corner.
                                container.SetAnchorPoint(CGeometry.CPointMake(uIScaledSize.width / 2f, uIScaledSize.height / 2f));
                                // Only on iPad, and only while tutorial step 0x7d is current, is
                                // the arrow's sorting order changed.
                                if (SCUtilities.IsDeviceIPad())
                                {
                                    uint currentTutorialNumber = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                                    if (currentTutorialNumber == 0x7d)
                                    {
                                        child.UpdateSortingOrder(2, true);
                                    }
                                }
                                // Placement is chosen by tag, and each if/else-if test runs in
                                // order, so the first match wins. The tag-only tests come first,
                                // and the combined scene and sub-child tests further down are
                                // reached only when no earlier tag matched.
                                if (((inTag == 5151) || (inTag == 5401)) || (inTag == 9495))
                                {
                                    // The x of minus one arrow width places the arrow just before
                                    // the target's left edge. The y centres it against the
                                    // target's height using the arrow's width, plus a scaled 20,
                                    // and the container is rotated -180.
                                    child.SetFrame(CGeometry.CRectMake((-1f * uIScaledSize.width), ((uISize.height - uIScaledSize.width) / 2f) + SCUtilities.GetUIScaledY(20f), uIScaledSize.width, uIScaledSize.height), false);
                                    container.SetRotationAngle(-180f);
                                }
                                else if (inTag == 5010)
                                {
                                    // On phones this branch resets the arrow to the target's full
                                    // scale, replacing the half scale set above; on iPad it sets
                                    // 0.8 again and uses a smaller y offset.
                                    if (!SCUtilities.IsDeviceIPad())
                                    {
                                        CPoint point3 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point3.x, point3.y));
                                        // Worked example: a target width of 200 and an arrow width
                                        // of 160 give x = (200 - 80) * 0.5 = 60.
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.5f)) * 0.5f), (-uIScaledSize.height * 2f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    else
                                    {
                                        CPoint point4 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point4.x * 0.8f, point4.y * 0.8f));
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.5f)) * 0.5f), (-uIScaledSize.height * 1.75f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    container.SetRotationAngle(-90f);
                                }
                                else if (inTag == 2003)
                                {
                                    child.SetFrame(CGeometry.CRectMake(((uISize.width - uIScaledSize.width) / 2f), (-uIScaledSize.height - SCUtilities.GetUIScaledY(30f)), uIScaledSize.width, uIScaledSize.height), false);
                                    container.SetRotationAngle(-90f);
                                }
                                else if (inTag == 4450)
                                {
                                    // For this tag the arrow's frame depends on the current
                                    // tutorial step. Steps 0x79 and the fallback branch differ
                                    // only in the y factor, 1 or 2 arrow heights, and step 0x7a is
                                    // handled separately.
                                    uint num2 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                                    if (num2 == 0x79)
                                    {
                                        child.SetFrame(CGeometry.CRectMake(-uISize.width + (uIScaledSize.width * 0.3f), uISize.height - (uIScaledSize.height * 1f), uIScaledSize.width, uIScaledSize.height), false);
                                        container.SetRotationAngle(180f);
                                    }
                                    else if (num2 == 0x7a)
                                    {
                                        if (SCUtilities.IsDeviceIPad())
                                        {
                                            child.SetFrame(CGeometry.CRectMake(uISize.width, (uISize.height - (uIScaledSize.height * 0.6f)), uIScaledSize.width, uIScaledSize.height), false);
                                            container.SetRotationAngle(0f);
                                        }
                                        else
                                        {
                                            child.SetFrame(CGeometry.CRectMake(uISize.width, (-uISize.height + (uIScaledSize.height * 0.4f)), uIScaledSize.width, uIScaledSize.height), false);
                                            // On phones at step 0x7a the scale is set to a fixed
                                            // 0.85 or 0.8 depending on the schema type, replacing
                                            // the value derived from the target's scale.
                                            if (SCSchemaManager.GetSchemaType() == SCSchemaType.eSCSchemaTypeIPhon5)
                                            {
                                                child.SetScaleValue(CGeometry.CPointMake(0.85f, 0.85f));
                                            }
                                            else
                                            {
                                                child.SetScaleValue(CGeometry.CPointMake(0.8f, 0.8f));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        child.SetFrame(CGeometry.CRectMake(-uISize.width + (uIScaledSize.width * 0.3f), uISize.height - (uIScaledSize.height * 2f), uIScaledSize.width, uIScaledSize.height), false);
                                        container.SetRotationAngle(180f);
                                    }
                                    // After any of the three branches, child is anchored at its
                                    // own centre for this tag.
                                    child.SetAnchorPoint(CGeometry.CPointMake(uIScaledSize.width / 2f, uIScaledSize.height / 2f));
                                }
                                else if (inTag == 4140)
                                {
                                    uint num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                                    if (num3 == 0x79)
                                    {
                                        child.SetFrame(CGeometry.CRectMake((-(uISize.width + (uIScaledSize.width * (SCUtilities.IsDeviceIPad() ? ((float)0.1) : ((float)0.01))))), uISize.height - (uIScaledSize.height * (SCUtilities.IsDeviceIPad() ? ((float)0.9) : ((float)1.3))), uIScaledSize.width, uIScaledSize.height), false);
                                        container.SetRotationAngle(180f);
                                    }
                                    if (num3 == 0x7a)
                                    {
                                        child.SetFrame(CGeometry.CRectMake((-(uISize.width + (uIScaledSize.width * (SCUtilities.IsDeviceIPad() ? ((float)0.1) : ((float)0.01))))), uISize.height - (uIScaledSize.height * (SCUtilities.IsDeviceIPad() ? ((float)0.5) : ((float)1f))), uIScaledSize.width, uIScaledSize.height), false);
                                        container.SetRotationAngle(180f);
                                    }
                                    child.SetAnchorPoint(CGeometry.CPointMake(uIScaledSize.width / 2f, uIScaledSize.height / 2f));
                                }
                                else if (inTag == 4986)
                                {
                                    // The frame depends on whether the sub-child tag is 4564. That
                                    // case adds fixed offsets of 40 and 20 on iPad or 10 and 5 on
                                    // phones.
                                    if (inSubChildTag == 4564)
                                    {
                                        child.SetFrame(CGeometry.CRectMake(-uISize.width + (uIScaledSize.width * 0.5f) + (float)(SCUtilities.IsDeviceIPad() ? 40 : 10), uISize.height - uIScaledSize.height + (float)(SCUtilities.IsDeviceIPad() ? 20 : 5), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    else
                                    {
                                        child.SetFrame(CGeometry.CRectMake(-uISize.width + (uIScaledSize.width * 0.7f), (uISize.height - uIScaledSize.height) + 10f, uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                }
                                else if (inTag == 5649)
                                {
                                    // Same scale and frame logic as the 5010 branch, except that
                                    // the iPad frame uses 0.8 of the arrow width instead of 0.5.
                                    if (!SCUtilities.IsDeviceIPad())
                                    {
                                        CPoint point5 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point5.x, point5.y));
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.5f)) * 0.5f), (-uIScaledSize.height * 2f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    else
                                    {
                                        CPoint point6 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point6.x * 0.8f, point6.y * 0.8f));
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.8f)) * 0.5f), (-uIScaledSize.height * 1.75f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    container.SetRotationAngle(-90f);
                                }
                                else if (inTag == 9037)
                                {
                                    // Only child tags 10047 and 10049 get a frame. 10047 also
                                    // shrinks the frame to 70 percent of the arrow size and
                                    // rotates it 180; any other child tag leaves the frame unset.
                                    if (inChildTag == 10047)
                                    {
                                        child.SetFrame(CGeometry.CRectMake((float)(-uISize.width + (uIScaledSize.width * 0.7)), uISize.height - uIScaledSize.height, (float)(uIScaledSize.width * 0.7), (float)(uIScaledSize.height * 0.7)), false);
                                        container.SetRotationAngle(180f);
                                    }
                                    else if (inChildTag == 10049)
                                    {
                                        child.SetFrame(CGeometry.CRectMake((float)(uISize.width + (uIScaledSize.width * 0.2)), uISize.height - uIScaledSize.height, uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                }
                                else if (inTag == 0x15ce)
                                {
                                    // The arrow is shrunk to 70 percent, placed past the target's
                                    // height by 40 on iPad or 3 on phones, and rotated 90 instead
                                    // of the usual -90.
                                    child.SetFrame(CGeometry.CRectMake((uISize.width - uIScaledSize.width) * 0.3f, (float)(uISize.height + (SCUtilities.IsDeviceIPad() ? ((float)40) : ((float)3))), (float)(uIScaledSize.width * 0.7f), (float)(uIScaledSize.height * 0.7f)), false);
                                    container.SetRotationAngle(90f);
                                }
                                else if (inTag == 10034)
                                {
                                    child.SetFrame(CGeometry.CRectMake(((uISize.width - uIScaledSize.width) / 2f), -uIScaledSize.height, uIScaledSize.width, uIScaledSize.height), false);
                                    container.SetRotationAngle(-90f);
                                }
                                else if (((inUISceneTag == 15029) && (inTag == 9032)) && (inSubChildTag == 10043))
                                {
                                    // The arrow is centred horizontally and offset by one arrow
                                    // height on y, rotated 90, the opposite of the default
                                    // branch's offset and rotation.
                                    child.SetFrame(CGeometry.CRectMake(((uISize.width - uIScaledSize.width) / 2f), uIScaledSize.height, uIScaledSize.width, uIScaledSize.height), false);
                                    container.SetRotationAngle(90f);
                                }
                                else if (((inUISceneTag == 15029) && (inTag == 60402)) && (inSubChildTag == 9485))
                                {
                                    // The arrow is scaled down to 40 percent and placed near the
                                    // target's left, at 5 percent of the width difference.
                                    child.SetFrame(CGeometry.CRectMake((uISize.width - uIScaledSize.width) * 0.05f, uIScaledSize.height * 1.5f, uIScaledSize.width * 0.4f, uIScaledSize.height * 0.4f), false);
                                    container.SetRotationAngle(90f);
                                }
                                else if ((inUISceneTag == 0x3eb) && (inTag == 2077))
                                {
                                    // Same as the 5649 branch on iPad. On phones it also uses 0.8
                                    // of the arrow width when centring.
                                    if (!SCUtilities.IsDeviceIPad())
                                    {
                                        CPoint point7 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point7.x, point7.y));
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.8f)) * 0.5f), (-uIScaledSize.height * 2f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    else
                                    {
                                        CPoint point8 = element2.GetScaleValue();
                                        child.SetScaleValue(CGeometry.CPointMake(point8.x * 0.8f, point8.y * 0.8f));
                                        child.SetFrame(CGeometry.CRectMake(((uISize.width - (uIScaledSize.width * 0.8f)) * 0.5f), (-uIScaledSize.height * 1.75f), uIScaledSize.width, uIScaledSize.height), false);
                                    }
                                    container.SetRotationAngle(-90f);
                                }
                                else
                                {
                                    // Default placement: centred horizontally and offset by one
                                    // arrow height on y. For example, a target 200 wide with an
                                    // arrow 160 wide gives x = 20.
                                    child.SetFrame(CGeometry.CRectMake(((uISize.width - uIScaledSize.width) / 2f), -uIScaledSize.height, uIScaledSize.width, uIScaledSize.height), false);
                                    container.SetRotationAngle(-90f);
                                }
                                // Release is called only after each element has been attached,
                                // container to child and child to the target.
                                container.Release();
                                child.Release();
                            }
                            break;
                        }
                        case SCTutHighlightTypes.eSCTutUIElementGlowHighlight:
                        {
                            // The glow is attached to the target's parent as a sibling, with z
                            // order one less than the target's. The glow removal path below
                            // therefore searches the parent, not the target.
                            CRenderElement child = new GameObject().AddComponent<CRenderElement>();
                            child.SetTag(0x2bc7);
                            child.SetZOrder(element2.GetZorder() - 1);
                            element2.GetParentElement().AddChild(child, false);
                            // Both the target and its parent rects are converted to UI rects, so
                            // the frames below can be expressed in the parent's coordinates.
                            CRect uIRect = SCUserInterfaceManager.Instance().GetUIRect(element2.GetTouchRect());
                            CRect rect3 = SCUserInterfaceManager.Instance().GetUIRect(element2.GetParentElement().GetTouchRect());
                            // For this tag the offset subtracted is the scene element's frame
                            // origin instead of the parent's rect origin.
                            if (inTag == 5040)
                            {
                                if (element != null)
                                {
                                    uIRect.origin.x -= element.GetFrame().origin.x;
                                    uIRect.origin.y -= element.GetFrame().origin.y;
                                }
                                CSize size6 = default(CSize);
                                // With a default CSize the width and height are zero, so the frame
                                // sits at the centre of the target's rect. A rect at (100, 50)
                                // with size 40 by 20 gives an origin of (120, 60).
                                child.SetFrame(CGeometry.CRectMake(uIRect.origin.x + ((uIRect.size.width - size6.width) / 2f), uIRect.origin.y + ((uIRect.size.height - size6.height) / 2f), size6.width, size6.height), false);
                                child.SetGraphics(new List<string> { "assets/images/ui_graphics/order_scene/order_paper_glow.png" });
                            }
                            else if (inTag == 5151)
                            {
                                CSize size7 = default(CSize);
                                child.SetFrame(CGeometry.CRectMake(uIRect.origin.x + ((uIRect.size.width - size7.width) / 2f), uIRect.origin.y + ((uIRect.size.height - size7.height) / 2f), size7.width, size7.height), false);
                                child.SetGraphics(new List<string> { "assets/images/ui_graphics/common/button_glow.png" ,null });
                            }
                            else
                            {
                                CSize size8 = default(CSize);
                                // Subtracting the parent rect's origin turns the target's centre
                                // from UI coordinates into coordinates local to the parent the
                                // glow was attached to.
                                child.SetFrame(CGeometry.CRectMake(((uIRect.origin.x + ((uIRect.size.width - size8.width) / 2f)) - rect3.origin.x), ((uIRect.origin.y + ((uIRect.size.height - size8.height) / 2f)) - rect3.origin.y), size8.width, size8.height), false);
                                child.SetGraphics(new List<string> { "assets/images/ui_graphics/common/close_glow.png", null });
                            }
                            // Every glow gets the same blinking guide animation, whatever graphic
                            // was chosen.
                            SCSchemaManager.Instance.LoadGuideAnimationForElement(child, "guide/button_blink_anim", true, null);
                            child.Release();
                            break;
                        }
                        case SCTutHighlightTypes.eSCTutUIElementAnimationHighlight:
                            // These anchor changes come before the resize animation is loaded, so
                            // the animation scales the element around the chosen point.
                            if ((inChildTag == 6054) || (inSubChildTag == 6171))
                            {
                                CRect rect5 = element2.GetFrame();
                                // The anchor is set a scaled 5 units inside the right edge, at
                                // half the height. For example, a frame 100 wide and 40 high with
                                // an unscaled 5 gives (95, 20).
                                element2.SetAnchorPoint(new CPoint(rect5.size.width - SCUtilities.GetUIScaledX(5f), rect5.size.height / 2f));
                            }
                            else if (inChildTag == 6151)
                            {
                                CRect rect6 = element2.GetFrame();
                                element2.SetAnchorPoint(new CPoint((rect6.size.width / 2f) - SCUtilities.GetUIScaledX(10f), rect6.size.height / 2f));
                            }
                            else if (inChildTag == 0x1901)
                            {
                                CRect rect7 = element2.GetFrame();
                                element2.SetAnchorPoint(new CPoint((rect7.size.width / 2f) - SCUtilities.GetUIScaledX(10f), rect7.size.height / 2f));
                            }
                            else if (inChildTag == 9450)
                            {
                                CRect rect8 = element2.GetFrame();
                                // The anchor is placed half a width beyond the element's right
                                // side, so the resize pivots around a point outside the element.
                                element2.SetAnchorPoint(CGeometry.CPointMake(rect8.size.width * 1.5f, rect8.size.height / 2f));
                            }
                            // Existing animations are removed first so the resize animation does
                            // not run on top of earlier ones; the remove path for this type calls
                            // the same method.
                            element2.RemoveAllAnimations();
                            // The animation goes onto m_Container when the element has one,
                            // otherwise onto the element itself.
                            SCSchemaManager.Instance.LoadGuideAnimationForElement(element2.m_Container != null ? element2.m_Container : element2, "guide/button_resize_anim", true, null);
                            // For this tag every segmented animation on the element runs at 80
                            // percent of its frame rate. The uint cast truncates, so 30 becomes 24
                            // and 25 becomes 20.
                            if (inTag == 0x10f3)
                            {
                                List<CAnimation> list2 = element2.Animations();
                                for (int i = 0; i < list2.Count; i++)
                                {
                                    CSegmentedAnimation animation = list2[i] as CSegmentedAnimation;
                                    if (animation != null)
                                    {
                                        animation.SetFrameRate((uint)(animation.GetFrameRate() * 0.8f));
                                    }
                                }
                            }
                            break;

                        // The paper type adds nothing when turned on; turning it off removes the
                        // animation with tag 4.
                        case SCTutHighlightTypes.eSCTutUIElementAnimationPaper:
                            break;
                    }
                }
                else if (inHighlightType == SCTutHighlightTypes.eSCTutUIElementAnimationHighlight)
                {
                    element2.RemoveAllAnimations();
                }
                else if (inHighlightType == SCTutHighlightTypes.eSCTutUIElementGlowHighlight)
                {
                    // The glow lookup searches the target's parent, matching where the glow was
                    // attached. Each call removes only the first tagged child found.
                    if (element2.GetParentElement().ChildWithTag(0x2bc7) != null)
                    {
                        element2.GetParentElement().ChildWithTag(0x2bc7).RemoveFromParent();
                    }
                }
                else if (inHighlightType == SCTutHighlightTypes.eSCTutUIElementAnimationPaper)
                {
                    SCUtilities.RemoveAnimationWithTag(element2, 4);
                }
                else
                {
                    // This branch handles the arrow type and any other value not matched above. It
                    // removes the tagged child from the target itself and calls
                    // SetTouchRectCanBeOffset again, as when the arrow was added.
                    if (element2.ChildWithTag(0x2bc7) != null)
                    {
                        element2.ChildWithTag(0x2bc7).RemoveFromParent();
                    }
                    element2.SetTouchRectCanBeOffset();
                }
            }
        }
        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void RestoreUIElemenstState(uint inUISceneTag, bool inState)
        {
        }

        /// <summary>
        /// Has the object parameter of a callback but ignores it, and only starts the fortune hut
        /// fall animation on the game scene.
        /// </summary>
        public void MovedToFortuneHut(object inObject)
        {
            SCUserInterfaceManager.Instance().GetGameScene().ShowFortuneHutFallAnimation();
        }

        public void ShowTutorialForLevel()
        {
            // The player's level selects the case. Levels 6 to 8, 11 to 17 and any value outside 1
            // to 17 do nothing.
            uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
            switch (currentLevelNumber)
            {
                case 1:
                    SCTutorialManager.Instance().ShowTutorialStep(10);
                    return;

                case 2:
                {
                    // After step 30 is shown, the step is completed at once if the current step is
                    // 11 and the order wheel already has pending orders.
                    SCTutorialManager.Instance().ShowTutorialStep(30);
                    uint num2 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    List<SCOrder> pendingOrders = SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceOrderWheel);
                    if ((pendingOrders.Count > 0) && (num2 == 11))
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    return;
                }
                case 3:
                {
                    // This value is read before step 0x23 is shown. If the table count is not 2,
                    // the checks after the if block use this earlier value.
                    uint num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    SCTutorialManager.Instance().ShowTutorialStep(0x23);
                    // With exactly two registered tables, each check re-reads the current step
                    // before comparing. If completing one step makes the current number equal to
                    // the next value checked, that step is completed too, so a single call can
                    // advance from 0x1f through 0x23.
                    if (SCRestaurentManager.Instance.GetRegisteredTables().Count == 2)
                    {
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 0x1f)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 0x20)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 0x21)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 0x22)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 120)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                        num3 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                        if (num3 == 0x23)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                    }
                    if (num3 == 0x21)
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHideStoreMenuBar();
                    }
                    else if (num3 == 0x22)
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowTableSetScene();
                    }
                    return;
                }
                case 4:
                {
                    // Level 4 shows step 60 and then runs a chain of re-read and complete checks
                    // similar to level 3.
                    SCTutorialManager.Instance().ShowTutorialStep(60);
                    uint num4 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    if (num4 == 0x27)
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    num4 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    // Step 0xab completes only once item 0x1b59 has been ordered at least once.
                    if ((num4 == 0xab) && (SCOrderManager.Instance.AlreadyOrderedCount(0x1b59, false) > 0))
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    if (num4 == 0x2d)
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    num4 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    if (num4 == 0x2e)
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    // The ingredient count is read once and used for both checks below, so a
                    // completion between them does not refresh it.
                    int availableIngredientCountForIngredient = SCGameStateManager.Instance.GetAvailableIngredientCountForIngredient(0xfa3);
                    num4 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    // Step 0x35 needs a count of at least zero and then also depends on the farm
                    // item check below.
                    if ((num4 == 0x35) && (availableIngredientCountForIngredient >= 0))
                    {
                        List<SCGameObject> gameObjectsOfEntitySubType = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1, false);
                        // The step completes when exactly 3 farm items have no sub-objects.
                        int emptyFarmItemCount = 0;
                        foreach (SCGameObject obj3 in gameObjectsOfEntitySubType)
                        {
                            if (obj3.GetSubObjects().Count == 0)
                            {
                                emptyFarmItemCount++;
                            }
                        }
                        if (emptyFarmItemCount == 3)
                        {
                            SCTutorialManager.Instance().TutorialStepCompleted();
                        }
                    }
                    num4 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    // Step 0x36 needs at least 6 of the same ingredient.
                    if ((num4 == 0x36) && (availableIngredientCountForIngredient >= 6))
                    {
                        SCTutorialManager.Instance().TutorialStepCompleted();
                    }
                    return;
                }
                case 5:
                {
                    uint num5 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    // For steps 0x5b, 90 or 0x5c, the chef circle scene is opened and tab 2 is
                    // selected; for steps 9201 or 9202, the button action 10034 is sent instead.
                    // Both happen before step 0x5d is shown.
                    if (((num5 == 0x5b) || (num5 == 90)) || (num5 == 0x5c))
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene(1, 0);
                        // The scene is looked up by its enum tag here, but by the number 15029 in
                        // the next branch and in OpenChefCircleForTutorials.
                        SCChefCircleScene scene = SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement.ChildWithTag<SCChefCircleScene>((int)UserInterfaceSceneTags.eChefCircleScene, true);
                        if (scene != null)
                        {
                            scene.SelectCurrentTabForTutorial(2);
                        }
                    }
                    else if ((num5 == 9201) || (num5 == 9202))
                    {
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene(1, 0);
                        SCChefCircleScene scene2 = Neuron.CRenderElement_Ext.ChildWithTag<SCChefCircleScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15029, true);
                        if (scene2 != null)
                        {
                            scene2.HandleButtonAction(10034);
                        }
                    }
                    SCTutorialManager.Instance().ShowTutorialStep(0x5d);
                    num5 = SCTutorialManager.Instance().GetCurrentTutorialNumber();
                    if ((num5 == 90) || (num5 == 0x59))
                    {
                        // For step 90 or 0x59, read after step 0x5d is shown,
                        // OpenChefCircleForTutorials runs one second later through the time
                        // manager instead of immediately.
                        CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(OpenChefCircleForTutorials), this, 1f);
                    }
                    return;
                }
                case 6:
                    return;

                case 7:
                    return;

                case 8:
                    return;

                case 9:
                    // Step 130 is shown only when the game is not in local save, the server is
                    // reachable, and step 130 is not already current.
                    if ((!SCGameTimeManager.Instance().IsInLocalSave() && SCNetworkInterface.Instance().IsServerReachable()) && (SCTutorialManager.Instance().GetCurrentTutorialNumber() != 130))
                    {
                        SCTutorialManager.Instance().ShowTutorialStep(130);
                        return;
                    }
                    return;

                case 10:
                    // Step 0x75 starts only when no tutorial step is current, that is, when the
                    // current number is 0.
                    if (SCTutorialManager.Instance().GetCurrentTutorialNumber() == 0)
                    {
                        SCTutorialManager.Instance().ShowTutorialStep(0x75);
                    }
                    return;

                case 11:
                    return;

                case 12:
                    return;

                case 13:
                    return;

                case 14:
                    return;

                case 15:
                    return;

                case 0x10:
                    return;

                case 0x11:
                    return;
            }
        }

        /// <summary>
        /// Delayed callback scheduled by the level 5 case. It opens the chef circle scene and sends
        /// button action 10035; if the scene cannot be found, it does nothing beyond opening it.
        /// </summary>
        private void OpenChefCircleForTutorials()
        {
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefCircleScene(1, 0);
            SCChefCircleScene scene = Neuron.CRenderElement_Ext.ChildWithTag<SCChefCircleScene>(SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderElement, 15029, true);
            if (scene != null)
            {
                scene.HandleButtonAction(10035);
            }
        }
    }
}
