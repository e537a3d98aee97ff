/*
 * Shows a native ad in a dialog and handles its two buttons. SetupScene applies text
 * configurations to five labels and hides the elements tagged 11181 to 11185. SetupWithNativeAd
 * then fills the labels, icon and cover image from a given ad and keeps it for the buttons. Both
 * handled buttons read that stored ad, so SetupWithNativeAd must have received a non-null ad
 * before either one is pressed.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCFBNativeAdDialog : MonoBehaviour
	{
		/// <summary>
		/// Stays null until SetupWithNativeAd receives a non-null ad.
		/// </summary>
		private			CFBNativeAd					mCurrentNativeAd;
		internal		CRenderElement				renderElement;
		internal		SCDialogScene				dialogScene;

		public SCFBNativeAdDialog()
			: base()
		{
		}
		
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			
			dialogScene.m_SetupScene = new SetupSceneOverride(SetupScene);
		}
		
		
		public void SetupScene()
		{
			dialogScene.SetupScene();

			CTextImageElement textItem = null;

			textItem = renderElement.ChildWithTag<CTextImageElement>(13175, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fnad_body");

			textItem = renderElement.ChildWithTag<CTextImageElement>(13176, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fnad_inst");

			textItem = renderElement.ChildWithTag<CTextImageElement>(13177, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fnad_soc_ctx");

			textItem = renderElement.ChildWithTag<CTextImageElement>(13178, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fnad_title");

			textItem = renderElement.ChildWithTag<CTextImageElement>(13179, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textItem, "fnad_spnsd");

			// The range is inclusive, so five elements, tagged 11181 through 11185, are hidden.
			for (int counter = 11181; counter <= 11185; counter++)
			{
				CRenderElement textElem = renderElement.ChildWithTag(counter);
				textElem.SetIsVisible(false);
			}
		}

		public void HandleButtonAction(int inButtonTag)
		{
			switch (inButtonTag)
			{
				case 5530:
					{
						// The ad configuration is found by the stored ad's placement ID. If none
						// is found, the ad is not unloaded and the dialog simply closes.
						SCNativeAdInfo currentNativeAd = SCAdConfigManager.Instance.GetNativeAdInfoWithPlacementId(mCurrentNativeAd.placementID);
						if (currentNativeAd != null)
						{
							// The ad is unloaded only when both the per-day and per-hour limits
							// are zero or greater. A negative value in either one keeps it loaded.
							if (currentNativeAd.GetCountPerDayLmt() >= 0 && currentNativeAd.GetCountPerHourLmt() >= 0)
							{
								CFacebookHandler.SharedManager().UnloadNativeAdWithPlacementID(mCurrentNativeAd.placementID);
							}
						}
						dialogScene.CloseDialog();
						break;
					}
				case 12176:
					{
						// Both events are sent before the call to action runs, and the dialog then
						// closes.
						SCEventManager.Instance.SendAdInteractionsEvent(2, 1);
						SCEventManager.Instance.SendFANClick_ApsalarEvent();
						mCurrentNativeAd.CallToAction();
						dialogScene.CloseDialog();
						break;
					}
				// Other tags are ignored and not forwarded to the base scene.
				default:
					{
						break;
					}
			}
		}

		public void SetupWithNativeAd(CFBNativeAd inNativeAd)
		{
			// A null ad leaves the stored ad and the current contents unchanged.
			if (inNativeAd != null)
			{
				mCurrentNativeAd = inNativeAd;
				CTextImageElement body = renderElement.ChildWithTag<CTextImageElement>(13175, true);
				CTextImageElement install = renderElement.ChildWithTag<CTextImageElement>(13176, true);
				CTextImageElement socialContext = renderElement.ChildWithTag<CTextImageElement>(13177, true);
				CTextImageElement title = renderElement.ChildWithTag<CTextImageElement>(13178, true);

				body.SetText(inNativeAd.GetBodyText());
				install.SetText(inNativeAd.GetInstallText());
				socialContext.SetText(inNativeAd.GetSocialContextText());
				title.SetText(inNativeAd.GetTitleText());

				// The icon and cover elements take the ad's textures directly.
				CRenderElement nativeIcon = renderElement.ChildWithTag(11180);
				CRenderElement nativeCoverImage = renderElement.ChildWithTag(11177);

				nativeIcon.UseTexture(inNativeAd.GetIconTexture());
				nativeCoverImage.UseTexture(inNativeAd.GetCoverTexture());
			}
		}
	}
}
