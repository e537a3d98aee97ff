/*
 * Sets up and handles a dialog that asks the user to like the game's Facebook page. SetupScene,
 * reached through the scene's setup hook, applies named text configurations to the description,
 * button and header labels. Button 10360 opens the like URL and logs click and impression events,
 * button 10361 logs a cancel, and both then close the dialog. Any other tag goes to the base
 * dialog scene.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCFBLikeDialog : MonoBehaviour
{
        internal		CRenderElement				renderElement;
        internal		SCDialogScene				dialogScene;

        public SCFBLikeDialog()
            : base()
        {
        }

        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();

            // Only the setup hook is overridden, so closing is left to the base scene.
            dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
        }


        public void SetupScene()
        {
            dialogScene.SetupScene();

            CTextImageElement textItem = null;

            //Description
            textItem = renderElement.ChildWithTag<CTextImageElement>(11361, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fb_lke_desc");

            //Button
            textItem = renderElement.ChildWithTag<CTextImageElement>(11360, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fb_lke_btn");

            //Header
            textItem = renderElement.ChildWithTag<CTextImageElement>(11363, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "love_star_chef_hdr");
        }

        public void HandleButtonAction(int inButtonTag)
		{
            switch(inButtonTag)
            {
                case 10360:
                {
                        // Either result of the app-page check opens the like URL.
                        if (SCUtilities.CanOpenURL(SCGameVariablesConfigManager.Instance().GetFbAppPageURL()))
                        {
                            SCUtilities.OpenURL(SCGameVariablesConfigManager.Instance().GetFbLikeURL());
                        }
                        else
                        {
                            SCUtilities.OpenURL(SCGameVariablesConfigManager.Instance().GetFbLikeURL());
                        }

                        // Both analytics events are sent after the URL is opened and before the
                        // dialog closes.
                        SCEventManager.Instance.SendLikeUsClicks(SCEventNames.SHARE_MEDIA_FACEBOOK);
                        SCEventManager.Instance.SendFBLikeUsImpression(SCEventNames.FB_LIKE_LOC_DIALOG);
                        dialogScene.CloseDialog();
                        break;
                    }
                case 10361:
                    {
                        SCEventManager.Instance.SendLikeUsCancel(SCEventNames.SHARE_MEDIA_FACEBOOK);
                        dialogScene.CloseDialog();
                        break;
                    }
                default:
                    {
                        // Unrecognized tags go to the base scene's handler.
                        dialogScene.HandleButtonAction(inButtonTag);
                        break;
                    }
            }
		}
    }
}
