using Neuron;
using UnityEngine;

namespace StarChef
{
    /// <summary>
    /// Singleton that builds and plays the first-time intro animation, then reports its start and
    /// end through the selectors passed to StartFTUEAnmiation.
    /// </summary>
    public class SCFTUEPlayScene
    {
        public static string kSCAnimationPath = "assets/animations";

        private CRenderScene mPlayElement;

        internal CRenderElement renderElement;

        private CSelectorWithParam mAnimStart;

        private CSelectorWithParam mAnimEnd;

        private bool mIsPlayStarted;

        private bool mIsPlayEnded;

        private bool mIsFinishedFTUE;

        internal CRenderScene renderScene;

        internal CRenderMultipleScene renderMultipleScene;

        private static SCFTUEPlayScene _instance;

        private SCFTUEPlayScene()
        {
            mIsPlayStarted = false;
            mIsPlayEnded = false;
            // Starts as finished so callers see no intro in progress until StartFTUEAnmiation
            // actually begins one.
            mIsFinishedFTUE = true;
            mPlayElement = null;
        }

        /// <summary>
        /// Lazily creates the single instance; there is no locking, so the first call is expected
        /// on one thread.
        /// </summary>
        public static SCFTUEPlayScene Instance()
        {
            if (_instance == null)
                _instance = new SCFTUEPlayScene();
            return _instance;
        }

        public bool IsPlayStarted()
        {
            return mIsPlayStarted;
        }

        public bool IsPlayEnded()
        {
            return mIsPlayEnded;
        }

        public bool IsFinishedFTUE()
        {
            return mIsFinishedFTUE;
        }

        /// <summary>
        /// Plays the intro once; a second call while mPlayElement is still set does nothing beyond
        /// storing the selectors and sending the start event.
        /// </summary>
        public void StartFTUEAnmiation(CRenderScene inScene, CSelectorWithParam inStartSelector, CSelectorWithParam inEndSelector)
        {
            mAnimStart = inStartSelector;
            mAnimEnd = inEndSelector;

            // Sent before the device check so the start event is reported on low-end devices too.
            SCEventManager.Instance.SendFTUECompletionEvent(1);

            // Low-end devices skip the animation entirely and go straight to the end handling, so
            // the end selector still runs.
            if (SCUtilities.IsLowEndDevice())
            {
                MoviePlayDidEnd(null);
            }
            else if (mPlayElement == null)
            {
                //disable sleeptimout
                Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;

                //get a temp render scene
                mPlayElement = new GameObject().AddComponent<CRenderScene>();
                // The temp scene and the animation both sit on the "Loading" sorting layer so they
                // draw together above the normal scene.
                mPlayElement.renderElement.UpdateSortingLayer("Loading", true);

                //parent it
                GameObject lParentGO = inScene.renderElement.gameObject;
                // When the scene uses a pivot object, that pivot is the real parent in the
                // hierarchy, so the temp scene must attach beside it rather than beside the
                // element itself.
                if (inScene.renderElement.mParGONeeded)
                {
                    lParentGO = inScene.renderElement.GetPivotGameObject();
                }
                if (mPlayElement.renderElement.mParGONeeded)
                {
                    mPlayElement.renderElement.GetPivotGameObject().transform.SetParent(lParentGO.transform.parent);
                }
                else
                {
                    mPlayElement.gameObject.transform.SetParent(lParentGO.transform.parent);
                }

                //get the jogo animation
                string inFTUEAnimationPath = "ui_iphone5/ftue_anim";
                // iPhone 4 and iPad get their own animation assets; every other device uses the
                // iPhone 5 set.
                if (SCUtilities.IsDeviceIPhone4())
                {
                    inFTUEAnimationPath = "ui_iphone/ftue_anim";
                }
                else if (SCUtilities.IsDeviceIPad())
                {
                    inFTUEAnimationPath = "ui/ftue_anim";
                }

                mPlayElement.renderElement.SetTag(112);
                mPlayElement.renderElement.SetActive(true);
                mPlayElement.renderElement.ClearGraphics();

                // The frame covers the whole UI screen at scale 1; lCurSize and lCurFrame are read
                // but not used in the layout below.
                CSize lTargetSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
                CRect lRect = CGeometry.CRectMake(0.0f, 0.0f, lTargetSize.width, lTargetSize.height);
                CSize lCurSize = SCUtilities.GetDeviceScreenSize();
                CPoint lScale = CGeometry.CPointMake(1.0f, 1.0f);

                mPlayElement.renderElement.SetFrame(lRect, false);

                mPlayElement.renderElement.SetScaleValue(lScale);

                mPlayElement.renderElement.SetIsVisible(true);

                mPlayElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                mPlayElement.renderElement.SetZOrder(1.0f);

                GameObject lCurGameobject = mPlayElement.gameObject;

                GameObject jogoAnimationObject = SCUnityAnimationController.Instance().GetAnimationObjectWithName(inFTUEAnimationPath);
                string inRenderSceneBucket = "Loading";
                CRenderElement lSceneElement = jogoAnimationObject.GetComponent<CRenderElement>();
                lSceneElement.UpdateSortingLayer(inRenderSceneBucket, true);
                CRect lCurFrame = lSceneElement.GetFrame();

                // Links the animation into the temp scene in both directions and marks the frame
                // dirty so the next update lays it out.
                mPlayElement.renderElement.m_Container = lSceneElement;
                mPlayElement.renderElement.SetIsDirty(true);
                mPlayElement.renderElement.mAnyChanges |= (Changes.Frame);

                lSceneElement.m_ParentElement = mPlayElement.renderElement;
                lSceneElement.mParGONeeded = true;
                lSceneElement.SetupPivotObject();
                lSceneElement.UpdateLayerMask(lSceneElement.gameObject.transform, mPlayElement.gameObject.layer);
                mPlayElement.renderElement.m_SegAnimPivot = CGeometry.CPointZero;
                mPlayElement.renderElement.mIsSegAnimPivotSet = true;

                // SetupPivotObject was just called with mParGONeeded true, so the pivot branch is
                // the one taken here.
                if (lSceneElement.mParGONeeded)
                {
                    // z of -10 puts the pivot in front of the temp scene's own content.
                    lSceneElement.mParGameObject.transform.localPosition = new Vector3(0, 0, -10);
                    lSceneElement.mParGameObject.transform.SetParent(lCurGameobject.transform, false);
                }
                else
                {
                    jogoAnimationObject.transform.SetParent(lCurGameobject.transform, false);
                }
                jogoAnimationObject.transform.localPosition = new Vector3(0, 0, 0);

                // The y scale of -1 flips the animation vertically to match the render element's
                // coordinate system.
                jogoAnimationObject.transform.localScale = new Vector3(1.0f, -1.0f, -2);

                System.Collections.Generic.List<CRenderElement> lFTUEElements = lSceneElement.GetSubElements();
                string lCurLang = SCUtilities.GetSelectedLanguage();
                // Each sub-element with graphics is either a caption, when its file name starts
                // with "text_", or an image whose path is rewritten for the current language.
                for (int i = 0; i < lFTUEElements.Count; i++)
                {
                    CRenderElement lCurFTUEElement = lFTUEElements[i];

                    System.Collections.Generic.List<string> lCurFrames = lCurFTUEElement.GetGraphics();

                    if (lCurFrames.Count > 0)
                    {
                        string lCurFrame3 = lCurFrames[0];
                        // Example: "a/b/text_intro.png" gives the file name "text_intro.png" and
                        // the prefix "text"; a name with no "_" leaves lText empty and is treated
                        // as an image.
                        int lPos = lCurFrame3.LastIndexOf("/");
                        string lFileName = string.Empty;
                        lFileName = lCurFrame3.Substring(lPos + 1, lCurFrame3.Length - lPos - 1);
                        int pos = lFileName.IndexOf("_");
                        string lText = string.Empty;
                        if (pos != -1)
                        {
                            lText = lFileName.Substring(0, pos);
                        }
                        if (lText == "text")
                        {
                            string lLabelName = CUtilities.StringByDeletingPathExtenstion(lFileName);
                            CRect lCurFTUEELementFrame = lCurFTUEElement.GetFrame();

                            CTextImageElement lTextSprite = new GameObject().AddComponent<CTextImageElement>();

                            // On devices other than iPad and iPhone 4 the text is placed 10 units
                            // down inside its element, and the element's sprite is then moved 10
                            // up to compensate.
                            int lOffset = 0;
                            if (!SCUtilities.IsDeviceIPad() && !SCUtilities.IsDeviceIPhone4())
                            {
                                lOffset = 10;
                            }
                            lTextSprite.renderElement.SetFrame(CGeometry.CRectMake(0, lOffset, lCurFTUEELementFrame.size.width, lCurFTUEELementFrame.size.height), false);
                            lTextSprite.SetTextAlignment(TextAlignment.Center);
                            lTextSprite.SetText(lLabelName);

                            SCTextConfigManager.Instance().ApplyConfigToTextElement(lTextSprite, lLabelName);

                            if (lCurLang.Contains("ja"))
                            {
                                lTextSprite.Set3DTextOutlineWidth(2);
                            }


                            // Every non-iPad device gets the wider outline, so the Japanese check
                            // above only changes anything on iPad.
                            if (!SCUtilities.IsDeviceIPad())
                            {
                                lTextSprite.Set3DTextOutlineWidth(2);
                            }

                            lCurFTUEElement.AddChild(lTextSprite.renderElement, false);
                            CRenderElement.UpdateElement(lTextSprite.renderElement);
                            lCurFTUEElement.Start();

                            // The element takes over the text sprite's renderer, which is why its
                            // own graphics are cleared and its alpha set to 0 below.
                            lCurFTUEElement.mActiveRenderer = lTextSprite.renderElement.mActiveRenderer;

                            lOffset = 0;
                            if (!SCUtilities.IsDeviceIPad() && !SCUtilities.IsDeviceIPhone4())
                            {
                                lOffset = -10;
                            }
                            lCurFTUEELementFrame.origin.y += lOffset;
                            
                            lCurFTUEElement.mSpriteGameObject.transform.transform.localPosition = new Vector3(0, lOffset, 0);

                            lTextSprite.renderElement.Release();

                            lTextSprite = null;

                            lCurFTUEElement.ClearGraphics();
                            lCurFTUEElement.SetColor(CGeometry.CRectMake(1.0f, 1.0f, 1.0f, 0.0f));
                        }
                        else
                        {
                            string lFileName1 = CUtilities.LastPathComponent(lCurFrame3);
                            string lLabelName = CUtilities.StringByDeletingPathExtenstion(lFileName1);

                            // iPad uses a separate image for this one scene.
                            if (SCUtilities.IsDeviceIPad() && lLabelName == "scn03_01")
                                lFileName1 = "scn03_01_ip.jpg";

                            // Only the listed scenes have translated images; all others, and all
                            // other languages, load from the shared folder.
                            if (lCurLang.Contains("zh-"))
                            {
                                System.Collections.Generic.List<string> lTransList = new System.Collections.Generic.List<string>() {
                                    "scn01_01",
                                    "scn01_03",
                                    "scn01_04",
                                    "scn01_10",
                                    "scn01_11",
                                    "scn08_01",
                                };
                                if (lTransList.Contains(lLabelName))
                                {
                                    lCurFrame3 = "zh-Hans.lproj/assets/images/intro_video/" + lFileName1;
                                }
                                else
                                {
                                    lCurFrame3 = "assets/images/intro_video/" + lFileName1;
                                }
                            }
                            else if (lCurLang.Contains("ja"))
                            {

                                System.Collections.Generic.List<string> lTransList = new System.Collections.Generic.List<string>() {
                                    "scn01_01",
                                    "scn01_03",
                                    "scn01_04",
                                    "scn08_03",
                                    "scn03_01",
                                    "scn03_01_ip",
                                    "scn03_03",
                                    "scn06_02"
                                };

                                if (lTransList.Contains(lLabelName))
                                {
                                    lCurFrame3 = "ja.lproj/assets/images/intro_video/" + lFileName1;
                                }
                                else
                                {
                                    lCurFrame3 = "assets/images/intro_video/" + lFileName1;
                                }

                            }
                            else
                            {
                                lCurFrame3 = "assets/images/intro_video/" + lFileName1;
                            }
                            // The graphics list is replaced by the single rewritten path; any
                            // extra frames are dropped.
                            lCurFrames.Clear();
                            lCurFrames.Add(lCurFrame3);
                            lCurFTUEElement.SetGraphics(lCurFrames);
                        }
                    }
                }

                // Marked started before the animator check, so if the object has no Animator the
                // state stays started but not finished and no end callback is attached.
                mIsPlayStarted = true;
                mIsFinishedFTUE = false;

                Animator jogoAnimator = jogoAnimationObject.GetComponent<Animator>();
                if (lSceneElement != null && jogoAnimator != null)
                {
                    lSceneElement.BaseController = jogoAnimator.runtimeAnimatorController;
                    // Setting the loop controller and then clearing it leaves no loop override, so
                    // the animation ends and AnimationDidEndSelector fires.
                    lSceneElement.OverrideLoopController = jogoAnimator.runtimeAnimatorController;
                    lSceneElement.OverrideLoopController = null;

                    lSceneElement.AnimationDidEndSelector = MoviePlayDidEnd;
                    MoviePlayDidStart(lSceneElement);
                }
            }
        }

        public void PlayAnimation()
        {
            if (mIsPlayEnded == false && mIsPlayStarted && mPlayElement != null)
            {
            }
        }


        /// <summary>
        /// Forwards to the start selector, if one was given.
        /// </summary>
        public void MoviePlayDidStart(object inEle)
        {
            if (mAnimStart != null)
            {
                mAnimStart(inEle);
            }
        }

        /// <summary>
        /// Single exit point for both the played and the skipped intro; it marks the intro
        /// finished, sends the completion event and calls the end selector.
        /// </summary>
        public void MoviePlayDidEnd(object inEle)
        {
            mIsPlayEnded = true;
            mIsFinishedFTUE = true;

            SCEventManager.Instance.SendFTUECompletionEvent(2);


            // Called only for its side effect of creating the shared notification instance.
            NotificationInterface.SharedInstance();


            SCDeviceProfileManager.Instance.SetCanRegisterPushNotification(false);

            if (mAnimEnd != null)
            {
                mAnimEnd(inEle);
            }

            // Sleep is restored only when a temp scene was built, matching the only place it was
            // disabled.
            if (mPlayElement != null)
            {
                // Re-enable sleeptimeout
                Screen.sleepTimeout = UnityEngine.SleepTimeout.SystemSetting;

                mPlayElement.renderElement.Release();

                mPlayElement = null;
            }
        }
    }
}
