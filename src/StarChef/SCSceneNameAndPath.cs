namespace StarChef
{
	/// <summary>
	/// Schema paths of the scenes the user interface loads by name.
	/// </summary>
	public static class SCSceneNameAndPath
	{
		public const string SC_SCENE_LEVELUP = "main_ui/level_up";
		public const string SC_SCENE_RECIPENOTE = "main_ui/recipe_note";
		public const string SC_SCENE_GAME_REMAINDER = "main_ui/game_reminder";
		public const string SC_SCENE_STAR_UP = "main_ui/star_up";
		public const string SC_SCENE_STAR_UP_GOALS = "main_ui/star_up_goals";
	}
}
