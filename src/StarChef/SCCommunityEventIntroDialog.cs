/*
 * Fills the community event intro dialog from the current event's info and config. SetupScene runs
 * the shared scene setup and darkens the background. It resolves the config by the event id and
 * the sink item entity by the config's sink item id, then fills the icons, the sink count and
 * three formatted description lines from localized strings. The star glow child is hidden during
 * setup and is only shown, with its animation, by ShowStarGlowAnimation. Tapping the intro button
 * notifies the tutorial handler before closing; other tags go to the scene's handler.
 */
using UnityEngine;

using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(SCDialogScene))]
	public class SCCommunityEventIntroDialog : MonoBehaviour
	{
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;

		/// <summary>
		/// Shared by SetupScene, which hides this child, and ShowStarGlowAnimation, which animates
		/// and reveals it.
		/// </summary>
		private const int INTRO_STARGLOW_TAG = 14141;

		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();

			dialogScene.m_SetupScene	= new SetupSceneOverride( this.SetupScene);
		}

		public void SetupScene()
		{
			dialogScene.SetupScene();
			dialogScene.SetBGColor(SCDefaults.SC_TRANS_DARK_COLOR);

			SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();

			SCCommunityEventConfig commEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId( communityEventInfo.GetId());
			SCGameEntity sinkItem = SCGameEntityManager.Instance.GetGameEntity((uint)commEventConfig.GetSinkItemId());
			string sinkItemName = CLocalizationManager.Instance().GetLocalizedStringForKey(sinkItem.GetEntityName());
			// The abbreviated event name is localized once here and used both for the name label
			// and as the second argument of the second description.
			string commEventAbbreviateName = CLocalizationManager.Instance().GetLocalizedStringForKey(commEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"));

			// The variable van is reused: the intro van child gets the intro icon, and the logo
			// child below gets the van icon.
			CRenderElement van = renderElement.ChildWithTag(SCTags.CHTY_INTRO_VAN_ICON);
			communityEventInfo.LoadIntroIcon(van);

			van = renderElement.ChildWithTag(SCTags.CHTY_INTRO_COMM_EVNT_LOGO);
			communityEventInfo.LoadVanIcon(van);

			CRenderElement sinkItemGraphicElement = renderElement.ChildWithTag(SCTags.CHTY_INTRO_SINK_ITEM_ICON);
			communityEventInfo.LoadSinkItemIcon(sinkItemGraphicElement);

			CTextImageElement sinkCountElem = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INTRO_SINK_ITEM_COUNT);
			sinkCountElem.SetText(SCUtilities.GetThousandsSeparatedStringFromInt(commEventConfig.GetSinkItemCount()));

			SCUtilities.AlignHorizontalCenter(sinkItemGraphicElement, sinkCountElem);

			CTextImageElement communityEventName = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INTRO_COMM_EVNT_NAME);
			communityEventName.SetText(commEventAbbreviateName);

			CTextImageElement intro1DescElem = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INTRO_COMM_EVNT_DESC);
			var introDescText = CLocalizationManager.Instance().GetLocalizedStringForKey( "CHTY_INTRO_DESC_1" );
			// The first description gets the full localized event name, not the abbreviation used
			// for the label and the second description.
			introDescText = CUtilities.CStringWithFormat(introDescText, new object[]{ CLocalizationManager.Instance().GetLocalizedStringForKey(commEventConfig.GetTextKey("CMNTY_EVNT_NAME"))});
			intro1DescElem.SetText(introDescText);

			CTextImageElement intro2DescElem = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INTRO_TWO_COLUMN_DESC);
			var intro2DescText = CLocalizationManager.Instance().GetLocalizedStringForKey( "CHTY_INTRO_DESC_2" );
			intro2DescText = CUtilities.CStringWithFormat(intro2DescText, new object[]{sinkItemName, commEventAbbreviateName});
			intro2DescElem.SetText(intro2DescText);

			CTextImageElement intro3DescElem = renderElement.ChildWithTag<CTextImageElement>(SCTags.CHTY_INTRO_THIRD_LINE_DESC);
			var intro3DescText = CLocalizationManager.Instance().GetLocalizedStringForKey( "CHTY_INTRO_DESC_3" );
			intro3DescElem.SetText(CUtilities.CStringWithFormat(intro3DescText, new object[]{ sinkItemName}));

			CRenderElement starglow = renderElement.ChildWithTag(INTRO_STARGLOW_TAG);
			starglow.SetIsVisible( false);
		}

		public void HandleTouchEndEvent(CControlElement inTarget)
		{
			CRenderElement renderElement = inTarget.renderElement;
			int tag = renderElement.GetTag();

			switch( tag )
			{
			case SCTags.CHTY_INTRO_BTN:
			{
				SCTutorialManager.Instance().GetTutorialHandler().CommunityTruckIntroDialogCallback();
				dialogScene.CloseDialog();
				break;
			}
			default:
				dialogScene.HandleTouchEndEvent(inTarget);
				break;
			}
		}

		public void ShowStarGlowAnimation()
		{
			CRenderElement starGlowE = renderElement.ChildWithTag(INTRO_STARGLOW_TAG);
			// The animation is loaded against the user interface scene's render scene and set to
			// always play, and only then is the element made visible.
			CAnimatorHelper toastAnimatorHelper	=  SCSchemaManager.Instance.LoadAnimationForElement(starGlowE, SCUserInterfaceManager.Instance().GetUserInterfaceScene().renderScene ,@"ui/star_glow_anim",string.Empty, "assets/images/ui_graphics/level_up" , true, 1 );
			toastAnimatorHelper.AlwaysPlay		= true;

			starGlowE.SetIsVisible( true);
		}
	}
}
