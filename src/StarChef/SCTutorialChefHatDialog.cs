/*
 * Builds a tutorial dialog that shows the standard and premium chef hat gift counts, decorative
 * animations and an OK button, and starts a hat collection animation when OK is tapped. Awake
 * registers SetupScene as the dialog scene's setup delegate, and SetTutorialNumber has to be
 * called before SetupScene runs because that number selects the tutorial step. SetupScene stores
 * the two gift counts in fields, fills the text labels, lays out and animates the tagged child
 * elements, and hooks the OK button to HandleControlTapped. That handler reads the stored counts
 * through ShowChefHatCollection, so SetupScene must have run before the tap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Unity adds an SCDialogScene to the GameObject with this component, so
    /// GetComponent&lt;SCDialogScene&gt; in Awake finds one.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCTutorialChefHatDialog : MonoBehaviour
    {
        /// <summary>
        /// Standard gift count read from config in SetupScene and passed on in
        /// ShowChefHatCollection; it stays 0 if SetupScene has not run.
        /// </summary>
        int mStdGiftVal1;
        /// <summary>
        /// Premium gift count, stored and used the same way as mStdGiftVal1.
        /// </summary>
        int mPremGiftVal2;
        /// <summary>
        /// Defaults to 0 until SetTutorialNumber is called; SetupScene casts it to uint, so a
        /// negative value wraps to a large number (for example -1 becomes 4294967295).
        /// </summary>
        int mTutorialNumber;
        /// <summary>
        /// Root element for every ChildWithTag lookup in SetupScene; it comes from the same
        /// GameObject in Awake.
        /// </summary>
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;

        public SCTutorialChefHatDialog ()
        {
        }

        /// <summary>
        /// Both components are fetched before the delegate is assigned, because SetupScene uses
        /// renderElement and dialogScene as soon as it is called.
        /// </summary>
        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = SetupScene;
        }

        /// <summary>
        /// Call this before SetupScene, since SetupScene passes this value to GetDetailsOfTutorial
        /// to choose the step.
        /// </summary>
        public void SetTutorialNumber(int inTutorialNumber)
        {
            mTutorialNumber = inTutorialNumber;
        }

        /// <summary>
        /// Runs the dialog scene's common setup first, then configures the child elements found by
        /// tag under renderElement. Text labels, the OK button and the six badge elements are used
        /// without null checks, so the layout must contain them. The decorative parrot, lamps,
        /// skates and hut are each skipped when their tag is absent.
        /// </summary>
        public void SetupScene()
        {
            //do all the common setup first
            dialogScene.SetupScene();

            //cache off the throwback gift values
            mStdGiftVal1 = SCGameVariablesConfigManager.Instance().GetChefHatStandardGiftCount();
            // These counts fill the two labels below and are read again in ShowChefHatCollection,
            // so the labels and the collection animation use the same values.
            mPremGiftVal2 = SCGameVariablesConfigManager.Instance().GetChefHatPremiumGiftCount();

            //load graphics
            string ChefHatGraphic_Standard = "assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png";
            string ChefHatGraphic_Premium = "assets/images/ui_graphics/gameplay_scene/chef_hat_premium_icon.png";

            //get the tutorial info to see what elements to display
            SCTutorialStep tutorialStep = SCTutorialManager.Instance().GetDetailsOfTutorial((uint)mTutorialNumber);

            //setup text
            CTextImageElement lCollectTxt = renderElement.ChildWithTag<CTextImageElement>(13191, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lCollectTxt, "chf_hat_tut_collect");
            // Apply the text config first and set the localized string afterwards, for each label.
            lCollectTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("COLLECT"));

            CTextImageElement lAwesomeTxt = renderElement.ChildWithTag<CTextImageElement>(13194, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lAwesomeTxt, "awesome_hdr");
            //move this a little down for the iPhone
            if(!SCUtilities.IsDeviceIPad())
            {
                // The frame is read, changed and written back, because only the whole frame can be
                // set; on a non-iPad an origin y of 100 becomes 110.
                CRect lFrame = lAwesomeTxt.renderElement.GetFrame();
                lFrame.origin.y += 10.0f;
                lAwesomeTxt.renderElement.SetFrame(lFrame);
            }

            CTextImageElement lChefHatGiftValTxt = renderElement.ChildWithTag<CTextImageElement>(13192, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lChefHatGiftValTxt, "chf_hat_tut_gift_val");
            // Both gift value labels start hidden and are shown again only after their counts are
            // written.
            lChefHatGiftValTxt.renderElement.SetIsVisible(false);

            CTextImageElement lChefHatPremiumGiftValTxt = renderElement.ChildWithTag<CTextImageElement>(13193, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lChefHatPremiumGiftValTxt, "chf_hat_tut_gift_val");
            lChefHatPremiumGiftValTxt.renderElement.SetIsVisible(false);

            CTextImageElement lSampleTitleTxt = renderElement.ChildWithTag<CTextImageElement>(13190, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lSampleTitleTxt, "chf_hat_tut_head");
            lSampleTitleTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHF_HAT_TUT_HEAD"));

            CTextImageElement lSampleDescTxt = renderElement.ChildWithTag<CTextImageElement>(13189, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(lSampleDescTxt, "chf_hat_tut_desc");
            lSampleDescTxt.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CHF_HAT_TUT_DESC"));

            //setup control
            CControlElement lOkButton = renderElement.ChildWithTag<CControlElement>(12191, true);
            // Visibility comes from the tutorial step, but the tap target is added in every case.
            // Its tag 12191 is the case HandleControlTapped handles.
            lOkButton.renderElement.SetIsVisible(tutorialStep.mShowOkButton);
            lOkButton.AddTarget(HandleControlTapped, CTouchEventType.CTouchEnd);

            //go thru and fetch all the gifts
            CRenderElement chefHat_StdBack = renderElement.ChildWithTag(11192);
            CRenderElement chefHat_PremBack = renderElement.ChildWithTag(11195);
            chefHat_StdBack.SetIsVisible(false);
            chefHat_PremBack.SetIsVisible(false);

            CRenderElement level_Std = renderElement.ChildWithTag(11194);
            CRenderElement level_Prem = renderElement.ChildWithTag(11197);
            level_Std.SetIsVisible(false);
            level_Prem.SetIsVisible(false);

            CRenderElement chefHatParticles_Standard = renderElement.ChildWithTag(11196);
            CRenderElement chefHatParticles_Premium = renderElement.ChildWithTag(11193);
            chefHatParticles_Standard.SetIsVisible(false);
            chefHatParticles_Premium.SetIsVisible(false);

            //setup the graphic for the throwback badge
            List<string> lGraphicList = new List<string>();
            // SetGraphics takes a list, so the single standard hat icon is wrapped in a one-item
            // list.
            lGraphicList.Add(ChefHatGraphic_Standard);
            chefHat_StdBack.SetGraphics(lGraphicList);
            chefHat_StdBack.SetIsVisible(true);

            level_Std.SetIsVisible(true);

            //set the text
            lChefHatGiftValTxt.SetText(Neuron.CUtilities.CStringWithFormat("%d", mStdGiftVal1));
            lChefHatGiftValTxt.renderElement.SetIsVisible(true);


            //setup the sparkle animation
            CAnimatorHelper lAnimHelperSparkle = SCSchemaManager.Instance.LoadAnimationForElement(
                chefHatParticles_Standard,
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                "ui/sparkle_anim",
                string.Empty,
                "assets/images/ui_graphics/level_up");

            lAnimHelperSparkle.AlwaysPlay = true;

            //setup the throwback badge
            lGraphicList = new List<string>();
            // The premium badge gets its own new list holding the premium icon, using the same
            // steps as the standard badge.
            lGraphicList.Add(ChefHatGraphic_Premium);
            chefHat_PremBack.SetGraphics(lGraphicList);
            chefHat_PremBack.SetIsVisible(true);

            level_Prem.SetIsVisible(true);

            //set the text
            lChefHatPremiumGiftValTxt.SetText(Neuron.CUtilities.CStringWithFormat("%d", mPremGiftVal2));
            lChefHatPremiumGiftValTxt.renderElement.SetIsVisible(true);

            //setup the sparkle animation
            lAnimHelperSparkle = SCSchemaManager.Instance.LoadAnimationForElement(
                chefHatParticles_Premium,
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                "ui/sparkle_anim",
                string.Empty,
                "assets/images/ui_graphics/level_up");

            lAnimHelperSparkle.AlwaysPlay = true;

            //setup the first parrot animation
            CRenderElement parrotRed = renderElement.ChildWithTag(11201);
            // Each decorative element is checked for null, so a layout without one simply skips
            // it.
            if (parrotRed != null)
            {
                CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                            parrotRed,
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                            "decorative/macaw_idle_anim",
                            string.Empty,
                            "assets/images/decorative/floor/macaw_red");

                lAnimHelper.AlwaysPlay = true;
            }

            //setup the lava lamp left animation
            CRenderElement lavy_left = renderElement.ChildWithTag(11250);
            if (lavy_left != null)
            {
                CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                            lavy_left,
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                            "decorative/lava_lamp_01_anim",
                            string.Empty,
                            "assets/images/decorative/floor");

                lAnimHelper.AlwaysPlay = true;

                //move it a little up
                CRect lFrame_left = lavy_left.GetFrame();
                // On an iPad the frame moves by x-0 and y+5, for example an origin of (40,60)
                // becomes (40,65). On other devices both adjustments are 0, so the frame is
                // rewritten unchanged.
                int lAdjustX_left = 0;
                int lAdjustY_left = 5;
                if (!SCUtilities.IsDeviceIPad())
                {
                    lAdjustX_left = 0;
                    lAdjustY_left = 0;
                }
                lavy_left.SetFrame(Neuron.CGeometry.CRectMake(lFrame_left.origin.x - lAdjustX_left, lFrame_left.origin.y + lAdjustY_left, lFrame_left.size.width, lFrame_left.size.height));

                //scale it down a bit because ipad and iphone art is different resolutions
                CPoint lScaleFactor = CGeometry.CPointMake(0.8f, 0.8f);
                if (!SCUtilities.IsDeviceIPad())
                {
                    lScaleFactor = CGeometry.CPointMake(0.8f, 0.8f);
                }
                lavy_left.SetScaleValue(lScaleFactor);

            }

            //setup the lava lamp right
            CRenderElement lavy_right = renderElement.ChildWithTag(11251);
            if (lavy_right != null)
            {
                CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                            lavy_right,
                            SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                            "decorative/lava_lamp_03_anim",
                            string.Empty,
                            "assets/images/decorative/floor");

                lAnimHelper.AlwaysPlay = true;

                //move it a little up
                CRect lFrame_right = lavy_right.GetFrame();
                // The right lamp's x adjustment is added, not subtracted: on an iPad an origin of
                // (200,60) becomes (210,65), and on other devices it becomes (205,60).
                int lAdjustX_right = 10;
                int lAdjustY_right = 5;
                if (!SCUtilities.IsDeviceIPad())
                {
                    lAdjustX_right = 5;
                    lAdjustY_right = 0;
                }
                lavy_right.SetFrame(Neuron.CGeometry.CRectMake(lFrame_right.origin.x + lAdjustX_right, lFrame_right.origin.y + lAdjustY_right, lFrame_right.size.width, lFrame_right.size.height));

                //scale it down a bit because ipad and iphone art is different resolutions
                CPoint lScaleFactor = CGeometry.CPointMake(0.8f, 0.8f);
                if (!SCUtilities.IsDeviceIPad())
                {
                    lScaleFactor = CGeometry.CPointMake(0.8f, 0.8f);
                }
                lavy_right.SetScaleValue(lScaleFactor);
            }

            //setup chef skates
            CRenderElement lChefSkates_Race = renderElement.ChildWithTag(11199);
            if (lChefSkates_Race != null)
            {
                //draw the skates
                SCSchemaManager.Instance.LoadSceneSchemaForElement(lChefSkates_Race, dialogScene.mParentScene, "main_ui/waiter_skates");
                lChefSkates_Race.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                lChefSkates_Race.ClearGraphics();
                lChefSkates_Race.SetColor(SCDefaults.SC_CLEAR_COLOR);

                //setup the chef that is showing
                CRenderElement chefMasterClone = lChefSkates_Race.ChildWithTag(11186);
                // None of these three children is null-checked, so the waiter_skates schema must
                // provide tags 11184 to 11186.
                CRenderElement chefMaster = lChefSkates_Race.ChildWithTag(11185);
                CRenderElement chefMasterShadow = lChefSkates_Race.ChildWithTag(11184);

                // Only the first graphic gets the chefs folder prefix, so "hat.png" becomes
                // "assets/images/chefs/hat.png". An empty list is written back unchanged.
                List<string> lMasterCloneGraphics = chefMasterClone.GetGraphics();
                if (lMasterCloneGraphics.Count > 0)
                    lMasterCloneGraphics[0] = string.Format("assets/images/chefs/{0}",lMasterCloneGraphics[0]);
                chefMasterClone.SetGraphics(lMasterCloneGraphics);

                List<string> lMasterGraphics = chefMaster.GetGraphics();
                if (lMasterGraphics.Count > 0)
                    lMasterGraphics[0] = string.Format("assets/images/chefs/{0}", lMasterGraphics[0]);
                chefMaster.SetGraphics(lMasterGraphics);

                List<string> lMasterShadowGraphics = chefMasterShadow.GetGraphics();
                if (lMasterShadowGraphics.Count > 0)
                    lMasterShadowGraphics[0] = string.Format("assets/images/chefs/{0}", lMasterShadowGraphics[0]);
                chefMasterShadow.SetGraphics(lMasterShadowGraphics);

                //invert the chef/shadow
                chefMasterShadow.SetScaleValue(CGeometry.CPointMake(-1.0f, 1.0f));

                //move it a little up and to the left
                CRect lFrame_chefSkates = lChefSkates_Race.GetFrame();
                int lAdjustX_chefSkates = 15;
                int lAdjustY_chefSkates = -5;
                if (!SCUtilities.IsDeviceIPad())
                {
                    lAdjustX_chefSkates = 8;
                    lAdjustY_chefSkates = -5;
                }
                // x subtracts its adjustment, and y subtracts -5, which adds 5. On an iPad an
                // origin of (100,50) becomes (85,55); on other devices it becomes (92,55).
                lChefSkates_Race.SetFrame(Neuron.CGeometry.CRectMake(lFrame_chefSkates.origin.x - lAdjustX_chefSkates, lFrame_chefSkates.origin.y - lAdjustY_chefSkates, lFrame_chefSkates.size.width, lFrame_chefSkates.size.height));

                //scale it down a bit
                CPoint lScaleFactor = CGeometry.CPointMake(0.5f, 0.5f);
                if (!SCUtilities.IsDeviceIPad())
                {
                    lScaleFactor = CGeometry.CPointMake(0.4f, 0.4f);
                }
                lChefSkates_Race.SetScaleValue(lScaleFactor);
            }

            //setup fortune hut
            CRenderElement lFortuneHut = renderElement.ChildWithTag(11198);
            if (lFortuneHut != null)
            {
                // The same load, update child list, clear graphics and clear colour order as the
                // skates, so the hut's children exist before the tag lookups below.
                SCSchemaManager.Instance.LoadSceneSchemaForElement(lFortuneHut, dialogScene.mParentScene, "terrain/fortune_hut");
                lFortuneHut.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
                lFortuneHut.ClearGraphics();
                lFortuneHut.SetColor(SCDefaults.SC_CLEAR_COLOR);

                //we have to setup all the animated elements of the hut here
                //otherwise nothing gets animated
                CRenderElement fortuneHutBalloon = lFortuneHut.ChildWithTag(11171);
                if (fortuneHutBalloon != null)
                {
                    CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                        fortuneHutBalloon,
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                        "terrain/fortune_balloon_anim",
                        string.Empty,
                        "assets/images/terrain");

                    lAnimHelper.AlwaysPlay = true;
                }

                // The two origami elements are optional, like the balloon, and each gets its own
                // idle animation from the fortune_hut image folder.
                CRenderElement fortuneHutOrigami01 = lFortuneHut.ChildWithTag(11159);
                if (fortuneHutOrigami01 != null)
                {
                    CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                        fortuneHutOrigami01,
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                        "ui/origami_01_idol_anim",
                        string.Empty,
                        "assets/images/ui_graphics/fortune_hut");

                    lAnimHelper.AlwaysPlay = true;
                }

                CRenderElement fortuneHutOrigami02 = lFortuneHut.ChildWithTag(11160);
                if (fortuneHutOrigami02 != null)
                {
                    CAnimatorHelper lAnimHelper = SCSchemaManager.Instance.LoadAnimationForElement(
                        fortuneHutOrigami02,
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene,
                        "ui/origami_02_idol_anim",
                        string.Empty,
                        "assets/images/ui_graphics/fortune_hut");

                    lAnimHelper.AlwaysPlay = true;
                }

                //move it a little up and to the left
                CRect lFrame_fortuneHut = lFortuneHut.GetFrame();
                int lAdjustX_fortuneHut = -10;
                int lAdjustY_fortuneHut = -10;
                if (!SCUtilities.IsDeviceIPad())
                {
                    lAdjustX_fortuneHut = -5;
                    lAdjustY_fortuneHut = -5;
                }
                // Both adjustments are negative and subtracted, so x and y both grow. On an iPad
                // (30,40) becomes (40,50); on other devices it becomes (35,45).
                lFortuneHut.SetFrame(Neuron.CGeometry.CRectMake(lFrame_fortuneHut.origin.x - lAdjustX_fortuneHut, lFrame_fortuneHut.origin.y - lAdjustY_fortuneHut, lFrame_fortuneHut.size.width, lFrame_fortuneHut.size.height));

                //scale it down a bit
                CPoint lScaleFactor = CGeometry.CPointMake(0.35f, 0.35f);
                if(!SCUtilities.IsDeviceIPad())
                {
                    lScaleFactor = CGeometry.CPointMake(0.13f, 0.13f);
                }
                lFortuneHut.SetScaleValue(lScaleFactor);
            }
        }

        /// <summary>
        /// Only tag 12191 does anything: it plays the tap sound and closes the dialog. All other
        /// tags fall to the empty default.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case (12191):   //close
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        dialogScene.CloseDialog();
                        break;
                    }
                default:
                    break;
            }
        }

        public void HandleControlTapped(object inTarget)
        {
            // The direct cast throws InvalidCastException if the target is not a CControlElement.
            CControlElement lControl = (CControlElement)inTarget;
            int lTag = lControl.renderElement.GetTag();
            switch (lTag)
            {
                // The order is the tap sound, then the collection animation with the stored
                // counts, then the tutorial manager is told OK was pressed. Unlike
                // HandleButtonAction, this path does not call CloseDialog.
                case (12191):
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                        ShowChefHatCollection();
                        SCTutorialManager.Instance().OkButtonPressed();
                        break;
                    }
                default:
                    break;
            }
        }

        public void ShowChefHatCollection()
        {
            //get the UIScene node
            SCUserInterfaceScene lUserInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            // Passes the counts stored by SetupScene; if SetupScene has not run, both are 0.
            lUserInterfaceScene.ShowStandardAndPremiumChefHatCollectionAnimation(mStdGiftVal1, mPremGiftVal2, 41101);
        }
    }
}
