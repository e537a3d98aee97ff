/*
 * Shows a feedback dialog with a recipe note and a collectible reward, and grants the reward when
 * OK is pressed. Awake hooks SetupScene into the sibling SCDialogScene, and SetupScene styles the
 * dialog's text elements. LoadObjectDetailsFor then stores the recipe, collectible, count and XP,
 * and fills in the note, image and count label. OkButtonTapped later reads those stored fields;
 * HandleButtonAction calls it for tag 7061 and then passes every tag on to the dialog scene.
 * LoadObjectDetailsFor must therefore run before OK is tapped, or zero ids and counts are used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;
using Neuron;

namespace StarChef {
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFeedbackNoteDialog : MonoBehaviour { 
		private uint mSelectedRecipeId;
		private uint mSelectedCollectibleId;
		private int mCollectibleCount;
		private int mXpCount;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		// Use this for initialization
		void Awake() {
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			// Replacing the scene's setup callback sends its setup through SetupScene here, which
			// calls the scene's own SetupScene first.
			dialogScene.m_SetupScene = SetupScene;
			dialogScene.mParentScene = null;
			
			mSelectedRecipeId = 0;
			mSelectedCollectibleId = 0;
			mCollectibleCount = 0;
		}
		
		public void SetupScene() {
			dialogScene.SetupScene();
			// Clearing the graphics leaves the collectible slot empty until LoadObjectDetailsFor
			// sets an image.
			CRenderElement collectibleElement = renderElement.ChildWithTag(6062);
			collectibleElement.ClearGraphics();
			CTextImageElement capText = renderElement.ChildWithTag<CTextImageElement>(8064);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(capText, "feedback_ui_cap_txt");
			CTextImageElement headerText = renderElement.ChildWithTag<CTextImageElement>(8065);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(headerText, "feedback_ui_header_txt");
			CTextImageElement footnoteText = renderElement.ChildWithTag<CTextImageElement>(8066);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(footnoteText, "feedback_ui_footnote_txt");
			CTextImageElement noteText = renderElement.ChildWithTag<CTextImageElement>(8067);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(noteText, "feedback_ui_note_txt");
			CTextImageElement collText = renderElement.ChildWithTag<CTextImageElement>(8062);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(collText, "feedback_ui_coll_txt");
			CTextImageElement okText = renderElement.ChildWithTag<CTextImageElement>(8061);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(okText, "feedback_ui_ok_btn_txt");
		}
		
		public void LoadObjectDetailsFor(uint inRecipeId, uint inCollectibleId, int inCount, int inXpCount, bool isQuick) {
			mSelectedRecipeId = inRecipeId;
			mSelectedCollectibleId = inCollectibleId;
			mCollectibleCount = inCount;
			mXpCount = inXpCount;

			SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(mSelectedRecipeId);
			string description = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetDescription());
			string splitString = "|";
			// The localized description holds several notes separated by "|", and one of them is
			// shown.
			List<string> splitList = SCUtilities.GetStringListFrom(description, splitString);

			if (splitList.Count > 0)
			{
				// Scaling Random.value by the note count and truncating picks an index; with 3
				// notes, a value of 0.7 gives index 2.
				int randomIndex = (int)(Random.value * splitList.Count);
				CTextImageElement noteText = renderElement.ChildWithTag<CTextImageElement>(8067);
				noteText.SetText(splitList[randomIndex]);
			}

			SCGameEntity collectible = SCGameEntityManager.Instance.GetGameEntity(mSelectedCollectibleId);
			// get the path for the image for the collectible item.
			string path = SCGameEntityManager.Instance.GetImagePath(collectible.GetEntityType(), (int)collectible.GetEntitySubType());
			
			List<string> imageList = new List<string>();
			// Only the collectible's first image name is used, joined to the image folder path for
			// its type and subtype.
			imageList.Add(path + "/" + collectible.GetImageName(0));

			// set the image up on the screen.
			CRenderElement collectibleElement = renderElement.ChildWithTag(6062);
			collectibleElement.SetGraphics(imageList);

			CTextImageElement collText = renderElement.ChildWithTag<CTextImageElement>(8062);
			// The count uses a printf-style format, so a count of 5 shows "+5".
			collText.SetText(CUtilities.CStringWithFormat("+%d", inCount));
		}

		public void OkButtonTapped() {
			SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			CRenderElement collectibleElement = renderElement.ChildWithTag(6062);
			CRect collectibleFrame = collectibleElement.GetFrame();

			// The collectible animation starts from the element's touch rect converted to UI
			// space, while the XP animation below starts from the element's frame.
			uiScene.ShowCollectiblesCollectingAnimation(	SCUserInterfaceManager.Instance().GetUIRect(collectibleElement.GetTouchRect()),
															mSelectedCollectibleId,
															mCollectibleCount);
			// XP is added to the user before its animation plays and before the dialog closes.
			SCUserDetailsManager.Instance.AddXP(mXpCount);
			uiScene.ShowXpCollectingAnimation(collectibleFrame, mXpCount, false, 0.0f);

			dialogScene.CloseDialog();
		}

		
		public void HandleButtonAction(int inButtonTag) {
			switch (inButtonTag) {
				case 7061: // Ok Button
					SCAudioManager.SC_PLAY_SFX("sfx_item_collection");
					OkButtonTapped();
					break;
				default:
					break;
			}
			// Every tag, including OK, is forwarded to the dialog scene after any local handling.
			dialogScene.HandleButtonAction(inButtonTag);
		}
		
		public void UpdateScene() {
		}
    }
}
