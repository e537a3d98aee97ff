namespace StarChef
{
	public enum SCUserSceneTag
	{
		/// <summary>
		/// Tells the player's own scene apart from a visited friend's scene.
		/// </summary>
		eSCUserSceneSelf,
		eSCUserSceneFriend,

		/// <summary>
		/// Other names the callers give the player's own scene (the restaurant, its kitchen and
		/// menu, the map): all of them are the scene that is not a friend's.
		/// </summary>
		eUserSceneNone = eSCUserSceneSelf,
		eSCUserSceneOwn = eSCUserSceneSelf,
		eSCUserSceneUser = eSCUserSceneSelf,
		eSCUserSceneLocal = eSCUserSceneSelf,
		eSCUserSceneCafe = eSCUserSceneSelf,
		eSCUserSceneKitchen = eSCUserSceneSelf,
		eSCUserSceneMenu = eSCUserSceneSelf,
		SC_SCENE_MAP = eSCUserSceneSelf
	}
}
