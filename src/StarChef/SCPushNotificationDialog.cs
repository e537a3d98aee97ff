/*
 * Shows a push notification permission prompt. SetupScene, registered with the dialog scene in
 * Awake, fills the title, the description and both button labels from text configuration keys. In
 * HandleButtonAction both buttons play the tap sound and close the dialog. Only Yes touches the
 * notification interface and the device profile.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCPushNotificationDialog : MonoBehaviour
	{
		//References
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			//Get Reference
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			//Allow the scene to do its initial setup lazily.
			dialogScene.m_SetupScene = SetupScene;
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>((int)SCPushNotificationGUI.kPushDialog_Description, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement,"push_desc");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)SCPushNotificationGUI.kPushDialog_YesText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "push_allow");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)SCPushNotificationGUI.kPushDialog_NoText, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "push_dont_allow");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)SCPushNotificationGUI.kPushDialog_Title, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "push_hdr");
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				case (int)SCPushNotificationGUI.kPushDialog_Yes:
					SCAudioManager.SC_PLAY_SFX("tap");

					// The returned instance is not stored.
					NotificationInterface.SharedInstance();
					// After Yes the device profile flag is set to false; the No branch leaves it
					// unchanged.
					SCDeviceProfileManager.Instance.SetCanRegisterPushNotification(false);

					dialogScene.CloseDialog();
					break;

				case (int)SCPushNotificationGUI.kPushDialog_No:
					SCAudioManager.SC_PLAY_SFX("tap");
					dialogScene.CloseDialog();
					break;
			}
		}
	}
}
