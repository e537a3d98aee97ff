/*
 * Fills in the About dialog and routes its buttons. It hooks its own setup into the attached
 * SCDialogScene and styles each tagged text child from a named text config. Button tags for the
 * privacy policy and close go to their own actions, and every other tag goes back to the dialog.
 * It can also build a reset button on request, centred on the screen and scaled to it, and attach
 * it under its render element.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The attribute makes Unity add an SCDialogScene together with this component, so the
	/// GetComponent lookup in Awake finds one.
	/// </summary>
	[RequireComponent(typeof(SCDialogScene))]
	public class SCAboutScene : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// Stores this class's SetupScene in the dialog's m_SetupScene field; that method still
			// calls the dialog's own SetupScene first, to build the header.
			dialogScene.m_SetupScene = SetupScene;
		}

		public void SetupScene()
		{
			// setup header
			dialogScene.SetupScene();

			// setup the UI texts
			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_TITLE, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_header");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_PRIVACY_POLICY_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_policy");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_VERSION_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_version");
			// The localized string serves as a format pattern and the app version is passed to
			// CStringWithFormat as its argument; the text config is applied before SetText
			// replaces the text.
			string versionStr = CLocalizationManager.Instance().GetLocalizedStringForKey("ABOUT_SCENE_VERSION");
			string appVersion = SCUtilities.GetAndroidAPKAppVersion();
			textElement.SetText(CUtilities.CStringWithFormat(versionStr, appVersion));

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_COLYRIGHT_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_copyright");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_GAME_SITE_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_game_site");

			textElement = renderElement.ChildWithTag<CTextImageElement>((int)TagType.TAG_ABOUT_SCENE_MUSIC_BY_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "about_scene_music_by");
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch ((TagType)inButtonTag) {
			case TagType.TAG_ABOUT_SCENE_PRIVACY_POLICY_BUTTON:
				SCUtilities.OpenURL(SCDefaults.SC_POLICY_URL);
				break;
			case TagType.TAG_ABOUT_SCENE_CLOSE_BUTTON:
				dialogScene.CloseDialog();
				break;
			default:
				dialogScene.HandleButtonAction(inButtonTag);
				break;
			}
		}

		public void SetupResetGameButton()
		{
			CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
			// Scale factors against a 1024x768 layout; for example, a 2048x1536 screen gives a
			// ratio of (2, 2), which makes the button 180x60.
			CPoint ratio = CGeometry.CPointMake(screenSize.width / 1024.0f, screenSize.height / 768.0f);

			CControlElement resetGameButton = new GameObject().AddComponent<CControlElement>();
			resetGameButton.renderElement.SetTag((int)TagType.TAG_ABOUT_SCENE_RESET_GAME_BUTTON);
			// The centre is screen/2, which is already in real screen space, so no ratio is applied
			// to it.
			CRect buttonFrame = CGeometry.CRectMake(screenSize.width / 2.0f, screenSize.height / 2.0f, 90.0f * ratio.x, 30.0f * ratio.y);
			// The rect was made with the screen centre as its origin, so moving back by half the
			// size centres the button; for example, 180x60 at (1024, 768) moves to (934, 738).
			buttonFrame.origin.x -= buttonFrame.size.width / 2.0f;
			buttonFrame.origin.y -= buttonFrame.size.height / 2.0f;
			resetGameButton.renderElement.SetFrame(buttonFrame, false);
			resetGameButton.renderElement.SetColor(CGeometry.CRectMake(0.9f, 0.1f, 0.1f, 0.6f));
			resetGameButton.SetIsActive(true);
			resetGameButton.renderElement.SetIsVisible(true);
			resetGameButton.AddTarget(ResetGameAction, CTouchEventType.CTouchEnd);

			CTextImageElement buttonText = new GameObject().AddComponent<CTextImageElement>();
			// This frame is relative to the button it is added to below: a 2-unit inset plus 86x26
			// fills the 90x30 button with an even margin on each side, all scaled by the same
			// ratio.
			buttonText.renderElement.SetFrame(CGeometry.CRectMake(2.0f * ratio.x, 2.0f * ratio.y, 86.0f * ratio.x, 26.0f * ratio.y), false);
			buttonText.SetFgColor(CGeometry.CRectMake(0.0f, 0.0f, 255, 255.0f));
			// The font size follows the vertical ratio and is truncated to uint; for example,
			// ratio.y 1.5 gives 33.
			buttonText.SetFontWithSize("Vardana-Bold", (uint)(22 * ratio.y), true);
			buttonText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("[ RESET GAME ID ]"));
			buttonText.SetTextAlignment(TextAlignment.Center);
			resetGameButton.renderElement.AddChild(buttonText.renderElement, false);

			// Each call builds a new button and label and attaches them here, and nothing checks
			// whether one is already present.
			renderElement.AddChild(resetGameButton.renderElement, false);
		}

		public void ResetGameAction(object inObj)
		{
		}
	}
}
