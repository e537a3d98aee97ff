namespace StarChef
{
	/// <summary>
	/// Keeps which user scene is loaded: the player's own restaurant or a visited friend's.
	/// </summary>
	public class SCUserSceneManager
	{
		private static SCUserSceneManager _instance;

		private SCUserSceneTag mCurrentUserScene = SCUserSceneTag.eSCUserSceneSelf;

		public static SCUserSceneManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCUserSceneManager();
			}
			return _instance;
		}

		public SCUserSceneTag GetCurrentUserScene()
		{
			return mCurrentUserScene;
		}

		public void SetCurrentUserScene(SCUserSceneTag inUserScene)
		{
			mCurrentUserScene = inUserScene;
		}
	}
}
