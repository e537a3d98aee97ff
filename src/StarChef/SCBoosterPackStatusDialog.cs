/*
 * Shows the status of a booster pack in a dialog and keeps its countdown running. Awake binds
 * SetupScene to the required SCDialogScene. The caller then supplies the pack through
 * SetBoosterPackInfo before setup runs. SetupScene shows or hides child elements by pack type,
 * styles and fills their texts, and loads the icon, glow and sparkle animations. UpdateScene
 * counts down the pack's remaining active time and closes the dialog once the pack is no longer
 * active, while UpdateSparkleAnimation moves the sparkle between two slots each time it runs.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCBoosterPackStatusDialog: MonoBehaviour
    {
        /// <summary>
        /// Button tag that closes the dialog directly; HandleButtonAction passes every other tag on
        /// to the base dialog scene.
        /// </summary>
        const int KBoostStsDialogBtnCloseKey = 10752;
        /// <summary>
        /// Type codes passed to IsOfType; cold start and combo decide which tagged panels, the
        /// percentage label and the unlimited label are visible.
        /// </summary>
        const int eSCBoosterPackColdStart = 1;
        const int eSCBoosterPackCombo = 2;
        /// <summary>
        /// Style keys looked up in SCTextConfigManager, one for each text element styled in
        /// SetupScene.
        /// </summary>
        const string KBoostStsDialogConfigTimeKey = "boost_sts_tme";
        const string KBoostStsDialogConfigPrcntKey = "boost_sts_prcnt";
        const string KBoostStsDialogConfigHeadKey = "boost_sts_head";
        const string KBoostStsDialogConfigUnlmtdKey = "boost_sts_unlmtd";
        const string KBoostStsDialogConfigDescKey = "boost_sts_desc";
        const string KBoostStsDialogConfigTimeDEscKey = "boost_sts_tme_desc";
        const string KLevelUpDialogAssetsRoot = "assets/images/ui_graphics/level_up";

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        
        /// <summary>
        /// Pack shown by the dialog; while it is null, SetupScene and UpdateScene skip every
        /// pack-specific element and only the glow and sparkle are set up.
        /// </summary>
        SCUserBoosterPackInfo mBoosterPackInfo;

        /// <summary>
        /// Call this after Awake, which resets the field to null, and before SetupScene runs, or
        /// the pack panels stay unfilled.
        /// </summary>
        public void SetBoosterPackInfo(SCUserBoosterPackInfo inPackInfo)
        {
            mBoosterPackInfo = inPackInfo;
        }

		void Awake()
		{
			renderElement = GetComponent<CRenderElement> ();
			dialogScene = GetComponent<SCDialogScene> ();
            // Routes the dialog scene's setup hook to this class's SetupScene, which runs the base
            // setup first and then its own.
            dialogScene.m_SetupScene = SetupScene;
            mBoosterPackInfo = null;
		}

        public  void SetupScene()
        {
            dialogScene.SetupScene(); // Always call the base method to support the default scene behaviour
            CRenderElement pChildElement = null;
            CTextImageElement pChildTextImageElement = null;
            // Setup different renderlaments for free or split types 
            if (mBoosterPackInfo != null)
            {
                pChildElement = renderElement.ChildWithTag (9758);
                // Panels 9758 and 9759 are each toggled by their own type test, so a pack of both
                // types shows both panels and a pack of neither type shows none.
                pChildElement.SetIsVisible(mBoosterPackInfo.IsOfType(eSCBoosterPackColdStart));
                pChildElement = renderElement.ChildWithTag (9759);
                pChildElement.SetIsVisible(mBoosterPackInfo.IsOfType(eSCBoosterPackCombo));
                pChildElement = renderElement.ChildWithTag (9762);
                // Both sparkle slots start cleared and hidden; UpdateSparkleAnimation later
                // reveals one of them.
                pChildElement.ClearGraphics ();
                pChildElement.SetIsVisible(false);
                pChildElement = renderElement.ChildWithTag (9763);
                pChildElement.ClearGraphics ();
                pChildElement.SetIsVisible(false);

                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11553);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigTimeKey);

                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11554);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigPrcntKey);
                // The multiplier is printed with a percent sign, so a multiplier of 50 shows as
                // 50%; the label is visible only for combo packs.
                pChildTextImageElement.SetText(string.Format("{0}%", mBoosterPackInfo.GetMultiplier()));
                pChildTextImageElement.renderElement.SetIsVisible(mBoosterPackInfo.IsOfType(eSCBoosterPackCombo));

                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11752);
                pChildTextImageElement.SetText(string.Empty);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigHeadKey);
                pChildTextImageElement.SetText(mBoosterPackInfo.GetStatusHeader());

                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement>(11755);
                pChildTextImageElement.SetText(string.Empty);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigUnlmtdKey);
                // The unlimited label gets its style but keeps empty text, and it is visible only
                // for cold start packs.
                pChildTextImageElement.renderElement.SetIsVisible(mBoosterPackInfo.IsOfType(eSCBoosterPackColdStart));

                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11756);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigDescKey);
                pChildTextImageElement.SetText(mBoosterPackInfo.GetActiveDescription ());

                // The time description gets its style but keeps empty text.
                pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11769);
                pChildTextImageElement.SetText(string.Empty);
                SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, KBoostStsDialogConfigTimeDEscKey);

                pChildElement = renderElement.ChildWithTag (9757);
                // Loads the pack's own icon animation from its icon path into element 9757.
                SCAnimationManager.Instance.LoadBoosterAnimation (pChildElement, mBoosterPackInfo.GetIconPath ());
            }

            // Play the active tag  
            pChildElement = renderElement.ChildWithTag (9761); // Main glow
            pChildElement.ClearGraphics ();

            // The glow is loaded only when the element has no animations yet, so a second call to
            // SetupScene does not stack another glow on top.
            if (pChildElement.Animations ().Count == 0)
            {
                CAnimatorHelper pAnimator = SCSchemaManager.Instance.LoadAnimationForElement (pChildElement,
                    SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().renderScene, "ui/star_glow_anim", "", KLevelUpDialogAssetsRoot, true, 1);
                pAnimator.AlwaysPlay = true; // So that it is not removed from hash
            }
            // Starts the first sparkle; null means there is no previous sparkle to hide.
            UpdateSparkleAnimation (null);
        }

        /// <summary>
        /// Only the close tag is handled here; any other tag falls through to the base dialog
        /// scene's handler.
        /// </summary>
        public  void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KBoostStsDialogBtnCloseKey:
                {
                    dialogScene.CloseDialog ();
                }
                break;
                default:
                {
                    dialogScene.HandleButtonAction (inButtonTag);
                }
                break;
            }
        }

        /// <summary>
        /// Runs on each scene update after the base update. While the pack is active it refreshes
        /// the countdown; once it is inactive it closes the dialog. With no pack set, only the base
        /// update runs.
        /// </summary>
        public void UpdateScene(object inVal)
        {
            dialogScene.UpdateScene (inVal);

            CTextImageElement pChildTextImageElement = null;
            // Setup different renderlaments for free or split types 
            if (mBoosterPackInfo != null)
            {
                if (mBoosterPackInfo.IsActive () == true)
                {
                    // Update Timer now 
                    pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11553);
                    // Remaining time is purchase time plus active duration minus the current time.
                    // For example, purchased at 1000 with a duration of 3600 and a current time of
                    // 2000 gives 2600 to format.
                    string strFormattedCookTime = SCUtilities.GetShortStringForTime 
                        (mBoosterPackInfo.GetPurchasedTime () + mBoosterPackInfo.GetActiveDuration () - 
                            SCGameTimeManager.Instance ().GetCurrentTime ());
                    // SetText is skipped on updates where the formatted string has not changed.
                    if (pChildTextImageElement.GetText () != strFormattedCookTime) {
                        pChildTextImageElement.SetText (strFormattedCookTime);
                    }

                }
                else
                {
                    this.dialogScene.CloseDialog ();
                }

            }
        }

        /// <summary>
        /// Hides the sparkle element passed in, if there is one, then plays a new sparkle on a
        /// randomly chosen slot. It passes itself as the last argument to the animation load, so
        /// the sparkle can restart on another slot.
        /// </summary>
        public void UpdateSparkleAnimation(object inObject)
        {
            // Cleanup existing sparkle 
            if (inObject != null) {
                CRenderElement pSparkleElement = (CRenderElement)inObject;
                pSparkleElement.SetIsVisible (false);
            }

            // Truncating Random.value * 2 picks tag 9762 for values below 0.5 and 9763 for values
            // from 0.5 up to just below 1; the null check skips a tag that has no child.
            CRenderElement pChildElement = renderElement.ChildWithTag (9762 + (int)(Random.value * 2));
            if (pChildElement != null)
            {
                // Now play a sparkle anim randomly on one of the children
                pChildElement.ClearGraphics ();
                pChildElement.SetIsVisible(true);
                CAnimatorHelper pAnimator = SCSchemaManager.Instance.LoadAnimationForElement (pChildElement,
                    SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().renderScene, "ui/sparkle_anim", "", KLevelUpDialogAssetsRoot, false, 1, UpdateSparkleAnimation);
                pAnimator.AlwaysPlay = true; // So that it is not removed from hash
            }
        }

    }
}
