/*
 * Tags for the news display scene, followed by alias members that share those values. Members
 * without an initializer count up from the member before.
 */
namespace StarChef
{
	public enum SCNewsDisplaySceneTags
	{
		eSCNewsDisplaySceneBg = 9510,
		eSCNewsDisplaySceneNewsList = 9804,
		eSCNewsDisplaySceneCloseBtn = 10801,
		/// <summary>
		/// Implicit 10802 and 10803 for this and the next button; the other two connect buttons are
		/// explicit at 10805 and 10806.
		/// </summary>
		eSCNewsDisplaySceneFbConnectBTn,
		eSCNewsDisplaySceneTwitetrConnectBtn,
		eSCNewsDisplaySceneYoutubeConnectBtn = 10806,
		eSCNewsDisplaySceneInstagramConnectBtn = 10805,
		eSCNewsDisplaySceneNewsHeaderText = 11801,
		/// <summary>
		/// Implicit value 11802.
		/// </summary>
		eSCNewsDisplaySceneSocializeText,
		eSCNewsDisplaySceneNoNewsText = 11819,
		eSCNewsDisplaySceneMailBox = 9808,
		/// <summary>
		/// Implicit run 9809 to 9811 through eSCNewsDisplaySceneMailIcon1.
		/// </summary>
		eSCNewsDisplaySceneMailBoxOpen,
		eSCNewsDisplaySceneMailBoxFull,
		eSCNewsDisplaySceneMailIcon1,
		eSCNewsListItemIcon = 9806,
		eSCNewsListMessageText = 11803,
		eSCNewsListItemButton = 10804,
		eSCNewsListItemButtonText = 11804,

		/// <summary>
		/// The names SCNewsDisplayScene.cs reads these tags under.
		/// </summary>
		Close_Btn = eSCNewsDisplaySceneCloseBtn,
		Go_Btn = eSCNewsListItemButton,
		Go_Btn_Text = eSCNewsListItemButtonText,
		Instagram_Btn = eSCNewsDisplaySceneInstagramConnectBtn,
		Like_Fb_Btn = eSCNewsDisplaySceneFbConnectBTn,
		News_Header_Text = eSCNewsDisplaySceneNewsHeaderText,
		News_Image = eSCNewsListItemIcon,
		News_Item_Text = eSCNewsListMessageText,
		News_List_Element = eSCNewsDisplaySceneNewsList,
		No_News_Text = eSCNewsDisplaySceneNoNewsText,
		Share_Tweet_Btn = eSCNewsDisplaySceneTwitetrConnectBtn,
		Social_Short_Text = eSCNewsDisplaySceneSocializeText,
		Yt_Btn = eSCNewsDisplaySceneYoutubeConnectBtn
	}
}
