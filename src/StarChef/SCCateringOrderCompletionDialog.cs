/*
 * Congratulates the player when a catering order for an event is finished, then releases the
 * truck. The caller sets the event name and truck index before setup. SetupScene mirrors the
 * character, swaps the banner art for the event, fills the texts and installs a character show
 * animator. Awake routes the scene's close hook to CloseDialog, which parks the truck's vehicle
 * before the base close. The okay button checks for a level-up, sends the truck for a new order
 * and removes its stored info, then closes.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
    [RequireComponent(typeof(SCDialogScene))]
    public class SCCateringOrderCompletionDialog: MonoBehaviour
    {
        const int KCateringCompDlgCharacter = 9822;
        const int KCateringCompDlgDenver = 9824;
        const int KCateringCompDlgLol = 9825;
        const int KCateringCompBtnOkayKey = 10821;

        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        string mEventName;
        /// <summary>
        /// Truck index 0, 1 or 2 that selects which vehicle entity CloseDialog parks; it is set
        /// only through SetEventName.
        /// </summary>
        int mTruckId;

        void Awake()
        {
            renderElement = GetComponent<CRenderElement> ();
            dialogScene = GetComponent<SCDialogScene> ();
            dialogScene.m_SetupScene = SetupScene;
            dialogScene.m_CloseDialog = CloseDialog;
            mEventName = string.Empty;
        }

        /// <summary>
        /// The event name is used both as the localization key for the header and as the key for
        /// the banner art.
        /// </summary>
        public void SetEventName(string inEventName, int inTruckId)
        {
            mEventName = inEventName;
            mTruckId =  inTruckId;
        }

        public  void SetupScene()
        {
            dialogScene.SetupScene (); // Always call the base method to support the default scene behaviour

            // Flip the character animation 
            renderElement.ChildWithTag (KCateringCompDlgCharacter).SetScaleValue (CGeometry.CPointMake (-1.0f, 1.0f));

            // Update the left banner sprite based on the event name
            CRenderElement box2 = renderElement.ChildWithTag (KCateringCompDlgDenver);
            List<string> graphics = box2.GetGraphics ();
            List<string> newlist = new List<string> ();
            newlist.Clear ();
            foreach (string s in graphics) {
                // Keeps the folder of each existing graphic and appends the event's banner file
                // name; a path with no slash is replaced whole.
                int pos = s.LastIndexOf ('/') + 1;
                string basePath = s.Substring (0, pos);
                basePath += SCCateringOrderConfigManager.Instance.GetLeftBannerForEventName (mEventName);
                newlist.Add (basePath);
            }
            box2.ClearGraphics ();
            box2.SetGraphics (newlist);

            // Update the right banner sprite based on the event name
            box2 = renderElement.ChildWithTag (KCateringCompDlgLol);
            graphics.Clear ();
            graphics = box2.GetGraphics ();
            newlist.Clear ();
            foreach (string s in graphics) {
                int pos = s.LastIndexOf ('/') + 1;
                string basePath = s.Substring (0, pos);
                basePath += SCCateringOrderConfigManager.Instance.GetRightBannerForEventName (mEventName);
                newlist.Add (basePath);
            }
            box2.ClearGraphics ();
            box2.SetGraphics (newlist);

            CTextImageElement pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11822);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_comp_dlg_hdr");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey (mEventName));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11823);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_comp_dlg_desc");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_COMP_DLG_DESC"));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11821);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "cat_comp_dlg_ok");
            pChildTextImageElement.SetText (CLocalizationManager.Instance ().GetLocalizedStringForKey ("CAT_COMP_DLG_OK"));

            pChildTextImageElement = renderElement.ChildWithTag<CTextImageElement> (11820);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(pChildTextImageElement, "awesome_hdr");

            // The animator is given the character tag and the dialog background tag 9821, then
            // installed as the dialog's show animation.
            SCCharacterDialogAnimator pCharAnimator = new SCCharacterDialogAnimator();
            pCharAnimator.SetCharacterTag (KCateringCompDlgCharacter);
            pCharAnimator.SetDialogBGTag (9821);

            dialogScene.SetShowAnimator (pCharAnimator);
        }

        // Use this function is called when a dialog is to be closed, allows user to override 
        public  void CloseDialog()
        {
            // In either case, take van back to parking lot
            if (mTruckId == 0) {
                // Trucks 0, 1 and 2 map to vehicle entities 10107, 10113 and 10114, and only the
                // first object found is parked. Any other index parks nothing but still closes.
                List<SCGameObject> lTrucks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (10107u);
                if (lTrucks.Count > 0) {
                    SCVehicle vehicle = (SCVehicle)lTrucks [0];
                    if (vehicle != null) {
                        vehicle.SetParkOn ();
                    }
                }
            } else if (mTruckId == 1) {
                List<SCGameObject> lTrucks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (10113u);
                if (lTrucks.Count > 0) {
                    SCVehicle vehicle = (SCVehicle)lTrucks [0];
                    if (vehicle != null) {
                        vehicle.SetParkOn ();
                    }
                }

            } else if (mTruckId == 2) {
                List<SCGameObject> lTrucks = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (10114u);
                if (lTrucks.Count > 0) {
                    SCVehicle vehicle = (SCVehicle)lTrucks [0];
                    if (vehicle != null) {
                        vehicle.SetParkOn ();
                    }
                }

            }
            dialogScene.CloseDialog (); // Always call the base method to support the default scene behaviour
        }

        /// <summary>
        /// SendTruckToGetOrderForId runs before RemoveTruckInfoForId, so it still sees the stored
        /// info for this truck; CloseDialog then parks the vehicle and closes the dialog.
        /// </summary>
        public void RemoveTruckInfo()
        {
            // Send the user to get the next order from someone by updating the truck state 
            SCCateringOrderManager.Instance.SendTruckToGetOrderForId (mTruckId);

            SCCateringOrderManager.Instance.RemoveTruckInfoForId (mTruckId);
            CloseDialog ();
        }

        public  void HandleButtonAction(int inButtonTag)
        {
            switch (inButtonTag)
            {
                case KCateringCompBtnOkayKey:
                {
                    // The level-up check runs before the truck is released and the dialog closes.
                    SCUserDetailsManager.Instance.CheckForLevelUp();
                    RemoveTruckInfo ();
                }
                break;

                // Other tags do nothing.
                default:
                {
                }
                break;
            }
        }
    }
}
