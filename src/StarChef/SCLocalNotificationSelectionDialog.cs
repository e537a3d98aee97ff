/*
 * Shows a dialog that lists every local notification id with an on/off switch in each row. The ids
 * are fetched once in Awake. SetupScene registers this object as the list's delegate and reloads
 * the list, which then asks it for the layout, the row size and each row. A touch-end on the list
 * flips the stored state of the touched notification and its switch.
 */
using System.Collections.Generic;
using UnityEngine;
using Neuron;

namespace StarChef
{
    /// <summary>
    /// Requires SCDialogScene on the same GameObject; its setup hook is replaced by SetupScene.
    /// </summary>
    [RequireComponent(typeof(SCDialogScene))]
    public class SCLocalNotificationSelectionDialog : MonoBehaviour, CListElementDelegate
    {
        internal CRenderElement renderElement;
        internal SCDialogScene dialogScene;
        /// <summary>
        /// Notification ids in list order; a row's position along the list indexes into it.
        /// </summary>
        List<string> mLocalNotificationIdList;

        void Awake()
        {
            renderElement = GetComponent<CRenderElement>();
            dialogScene = GetComponent<SCDialogScene>();
            dialogScene.m_SetupScene = SetupScene;
            mLocalNotificationIdList = new List<string>();
            mLocalNotificationIdList.Clear();
            // The empty list is replaced by the manager's ids, so the rows show the ids as they
            // were when the dialog was created.
            mLocalNotificationIdList = SCLocalNotificationManager.Instance.GetAllLocalNotificationIds();
        }

        /// <summary>
        /// Runs the dialog's own setup first, then styles the title and makes list 9378
        /// transparent, with this object as its data source, before reloading it.
        /// </summary>
        public void SetupScene()
        {
            dialogScene.SetupScene();
            CTextImageElement titleElem=renderElement.ChildWithTag<CTextImageElement>(11376, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(titleElem, "local_notif_head");

            CListElement listElement=renderElement.ChildWithTag<CListElement>(9378, true);
            listElement.renderElement.ClearGraphics();
            listElement.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            listElement.SetDelegate(this);
            listElement.controlElement.AddTarget(HandleTouchEndEvent, CTouchEventType.CTouchEnd);
            listElement.ReloadData(false, 500, false, 0.3f);
        }

        /// <summary>
        /// Tag 10376 closes the dialog with a tap sound; every tag, including 10376, is then passed
        /// to the dialog scene's handler.
        /// </summary>
        public void HandleButtonAction(int inButtonTag)
        {
            switch(inButtonTag)
            {
                case 10376:
                {
                    SCAudioManager.SC_PLAY_SFX("tap");
                    dialogScene.CloseDialog();
                    break;
                }
                default:
                {
                    break;
                }
            }
            dialogScene.HandleButtonAction(inButtonTag);
        }

        /// <summary>
        /// Toggles the notification under the touch; (-1, -1) means no item was hit. Because
        /// ListElementItemOrder makes the list one line, one coordinate is zero and x + y is the
        /// position, so (3, 0) toggles id 3. The stored state is read, inverted and written back,
        /// then switch 9337 is set to match.
        /// </summary>
        public void HandleTouchEndEvent(CControlElement inObject)
        {
            CListElement aListElement=inObject.gameObject.GetComponent<CListElement>();
            if(null != aListElement)
            {
                CPoint indexInfo = aListElement.GetCurrentIndex(); //index 1 is row & index2 is column
                if(!CGeometry.CPointEqualToPoint(indexInfo, CGeometry.CPointMake(-1, -1)))
                {
                    SCAudioManager.SC_PLAY_SFX("sfx_item_collection");
                    int tempIndex = (int)indexInfo.x+(int)indexInfo.y;
                    CRenderElement itemElement = aListElement.GetObjectAtIndex((int)indexInfo.x, (int)indexInfo.y);
                    if(null != itemElement)
                    {
                        bool isOn = false;
                        isOn = SCLocalNotificationManager.Instance.GetLocalNotificationStateWithId(mLocalNotificationIdList[tempIndex]);
                        SCLocalNotificationManager.Instance.SetLocalNotificationStateWithId(mLocalNotificationIdList[tempIndex],!isOn);

                        COnOffControl onOffControl = itemElement.ChildWithTag<COnOffControl>(9337, true);
                        onOffControl.SetState(!isOn);
                    }    
                }
            }
        }

        /// <summary>
        /// Reports the layout as (id count, 1), a single line of rows.
        /// </summary>
        public CPoint ListElementItemOrder(CListElement inListElement)
        {
            CPoint orderInfo = CGeometry.CPointZero;
            int totalCount = mLocalNotificationIdList.Count;
            orderInfo = CGeometry.CPointMake(totalCount, 1);
            return orderInfo;
        }

        /// <summary>
        /// Builds a new row from the notification_list schema on each call. The label shows the
        /// localized text for the id and the switch is set to the stored state; the index uses the
        /// same x + y rule as the touch handler.
        /// </summary>
        public CRenderElement ListElementItemAtIndex(CListElement inListElement, int inX, int inY)
        {
            CRenderElement aLocalNotificationElement = null;
            int index = inX + inY;
            SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            aLocalNotificationElement = new GameObject().AddComponent<CRenderElement>();
            SCSchemaManager.Instance.LoadSceneSchemaForElement(aLocalNotificationElement, userInterfaceScene.renderScene, "main_ui/notification_list");
            aLocalNotificationElement.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
            aLocalNotificationElement.SetIsVisible(true);
            aLocalNotificationElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
            aLocalNotificationElement.ClearGraphics();
            CTextImageElement localNotificationLblElement = aLocalNotificationElement.ChildWithTag<CTextImageElement>(11337, true);
            SCTextConfigManager.Instance().ApplyConfigToTextElement(localNotificationLblElement, "local_notif_desc");
            localNotificationLblElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(mLocalNotificationIdList[index]));
            COnOffControl onOffControl = aLocalNotificationElement.ChildWithTag<COnOffControl>(9337, true);
            onOffControl.SetState(SCLocalNotificationManager.Instance.GetLocalNotificationStateWithId(mLocalNotificationIdList[index]));
            return aLocalNotificationElement;
        }

        /// <summary>
        /// Every row has the size of the notification_list schema.
        /// </summary>
        public CSize ListElementItemSize(CListElement inListElement)
        {
            CSize itemSize = CGeometry.CSizeZero;
            itemSize = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/notification_list");
            return itemSize;
        }
    }
}
