/*
 * Shows a notice that gifts are waiting, with an OK button that opens the user's own chef circle
 * profile, and a chain of sparkles that animate one at a time. SetupScene hides every sparkle and
 * starts the chain. UpdateSparkleAnimation then hides the current sparkle, advances mSparkleIndex
 * and starts the next one, passing itself as the animation's callback argument so the chain
 * continues.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]

	public class SCYouHaveAGiftDialog : MonoBehaviour {
		
		internal CRenderElement	renderElement;
		internal SCDialogScene	dialogScene;
		
		/// <summary>
		/// Offset from the first sparkle tag of the sparkle currently animating; the modulo in
		/// UpdateSparkleAnimation keeps it below the sparkle count.
		/// </summary>
		private uint	mSparkleIndex;
		
//***********************************************************************************//
// SCYouHaveAGiftDialog. Methods starts
//***********************************************************************************//
		
		private void Awake() {
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = SetupScene;
			
			mSparkleIndex = 0;
		}
	
		public void SetupScene() {	
			dialogScene.SetupScene();
			
			//Header
			CTextImageElement textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogText_Header, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "gifts_received_header");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("YOU_HAVE_GIFTS_HDR"));
			
			//Desc
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogText_Desc, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "gifts_received_desc");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("YOU_HAVE_GIFTS_DESC"));
						
			//ok button
			textElement = renderElement.ChildWithTag<CTextImageElement>((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogText_OkBtn, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "tut_ingr_str_ok");
			textElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OK"));
			
			//Hide the sparkles
			for(uint i = 0; i < (uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleButtonMax; i++)
			{
				renderElement.ChildWithTag((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleButton + i).SetIsVisible(false);
			}
			// Because the index starts at 0, this first call hides sparkle 0 and animates sparkle
			// 1.
			UpdateSparkleAnimation(null);
			
			CRenderElement sparkleIconElement = renderElement.ChildWithTag((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleRateButton);
			CAnimatorHelper sparkleAnimator = SCSchemaManager.Instance.LoadAnimationForElement(
				sparkleIconElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/star_glow_anim", 
				string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
			sparkleAnimator.AlwaysPlay = true;
		}
		
		/// <summary>
		/// Hides the sparkle at mSparkleIndex, advances the index modulo the sparkle count (with a
		/// count of 5, index 4 wraps to 0) and animates the sparkle there; inObject is not read.
		/// </summary>
		public void UpdateSparkleAnimation(object inObject)
		{
			//Stop the prev sparkle
			renderElement.ChildWithTag((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleButton + mSparkleIndex).SetIsVisible(false);
			
			//Move to the next sparkle index
			mSparkleIndex = ((mSparkleIndex + 1) % (uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleButtonMax);
			
			//Animate the next sparkle
			CRenderElement sparkleElement = renderElement.ChildWithTag((uint)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_SparkleButton + mSparkleIndex);
			sparkleElement.ClearGraphics();
			
			// Loaded with UpdateSparkleAnimation as its callback, which keeps the cycle going
			// after setup.
			CAnimatorHelper sparkleAnimator = SCSchemaManager.Instance.LoadAnimationForElement(
				sparkleElement, renderElement.GetParentElement().gameObject.GetComponent<CRenderScene>(), "ui/sparkle_anim", 
				string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
			sparkleAnimator.AlwaysPlay = true;
		}
		
		public void HandleButtonAction(int inButtonTag) {
			switch(inButtonTag) {
				// Ok button
				case (int)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_OkBtn: {
					// OK opens the own-profile chef circle scene before closing, while the close
					// button only closes.
					SCUserInterfaceScene sceneRef = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					sceneRef.ShowChefCircleScene(SCSocialConfigManager.CHEF_CIRCLE_OWN_PROFILE);
					
					dialogScene.CloseDialog();
				} break;
				
				// Close button
				case (int)SCYouHaveAGiftDialogTags.eYouHaveAGiftDialogControl_Close: {
					dialogScene.CloseDialog();
				} break;
				
				default: break;
			}
		}
	}
}
