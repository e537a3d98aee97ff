/*
 * Runs a fixed five-star status dialog. Awake registers SetupScene as the dialog scene's setup
 * override. SetupScene runs the scene's own setup, then styles three text elements and fills them
 * from fixed localization keys. Only the OK button is handled, and it closes the dialog.
 */
using UnityEngine;

using UnityEngine.UI;
















using Neuron;

using NativeAlert;

using TapjoyUnity;



namespace StarChef

{
	[RequireComponent(typeof(SCDialogScene))]

	public class SCStarFiveStatusDialog : MonoBehaviour

	{

		internal CRenderElement renderElement;

		internal SCDialogScene dialogScene;

		

		private void Awake()

		{

			renderElement = GetComponent<CRenderElement>();

			dialogScene = GetComponent<SCDialogScene>();

			// Without this override, the three texts would never be styled or filled.
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);

		}

		

		public void SetupScene()

		{

			dialogScene.SetupScene();

			CTextImageElement lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_FIVE_STAR_STATUS_TEXT_1);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "str_fiv_stat_com_son");

            lText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_COM_SON"));

			

			lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_FIVE_STAR_STATUS_TEXT_2);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "str_fiv_stat_desc_1");

			lText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_DESC_1"));

			

			lText = renderElement.ChildWithTag<CTextImageElement>((int)SCConstants.UITag.TAG_FIVE_STAR_STATUS_TEXT_3);

            SCTextConfigManager.Instance().ApplyConfigToTextElement(lText, "str_fiv_stat_desc_2");

			lText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("STR_FIV_STAT_DESC_2"));

		}

		

		public void HandleButtonAction(int inButtonTag)

		{

			switch(inButtonTag)

			{

			case (int)SCConstants.UITag.TAG_FIVE_STAR_STATUS_OK_BUTTON:

			dialogScene.CloseDialog();

			break;

			// Any other tag is ignored rather than forwarded to dialogScene.HandleButtonAction.
			default:

			break;

			}

		}

	}

}
