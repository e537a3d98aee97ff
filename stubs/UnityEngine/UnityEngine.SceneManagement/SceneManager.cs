// Stand-in for the Unity engine: UnityEngine.SceneManagement.SceneManager, with the one scene the
// player runs.
namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = "Main" }; }
	}
}
