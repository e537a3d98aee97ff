namespace StarChef
{
	/// <summary>
	/// Kinds of UI scenes.
	/// </summary>
	public enum SC_UI_SCENE_TYPE
	{
		foodtruck_scene = 0
	}
}
