/*
 * Fills an achievement popup from the Game Center config entry with the given id. It styles and
 * localizes the header and detail text, styles the title, and either shows the entry's image or
 * makes the image element clear. Awake must run before setup, because setup uses the render
 * element that Awake caches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Neuron;
using StarChef;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCGCAcheivementPopupScene : MonoBehaviour
	{
		internal CRenderElement renderElement;
		
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
		}
		
		public void SetupAcheivementPopupScene( string inAchievementId )
		{
			SCAchievementInfo achievementInfo = SCGameCenterConfig.Instance.GetAchievementInfoWithId(inAchievementId);
			// An unknown id leaves every popup element as it was.
			if( achievementInfo != null )
			{
				// Header
				CTextImageElement textHeader = renderElement.ChildWithTag<CTextImageElement>(8040);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textHeader, "gc_ach_popup_header");
				string headerText = CLocalizationManager.Instance().GetLocalizedStringForKey(achievementInfo.GetHeaderId());
				textHeader.SetText(headerText);	

				// Detail
				CTextImageElement textDetail = renderElement.ChildWithTag<CTextImageElement>(8041);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textDetail, "gc_ach_popup_detail");
				string detailText = CLocalizationManager.Instance().GetLocalizedStringForKey(achievementInfo.GetAchievedDescriptionId());
				textDetail.SetText(detailText);	

				// Header title
				CTextImageElement textHeaderTitle = renderElement.ChildWithTag<CTextImageElement>(8047);
				// The title only gets its text style here, and no text is set on it.
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textHeaderTitle, "gc_ach_popup_hdr");

				// Image
				CRenderElement image = renderElement.ChildWithTag(6041);
				// Clearing first stops a reused popup from keeping the previous achievement's
				// image.
				image.ClearGraphics();
				string imagePath = achievementInfo.GetImagePath();
				if( imagePath.Length > 0 )
				{
					List<string> graphics = new List<string>();
					graphics.Add(imagePath);
					image.SetGraphics( graphics );
				}
				else
				{
					// With an empty image path, the element is tinted clear rather than left
					// showing a blank graphic.
					image.SetColor(SCDefaults.SC_CLEAR_COLOR);
				}
			}
		}
	}
}
