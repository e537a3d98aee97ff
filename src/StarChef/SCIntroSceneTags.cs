/*
 * Intro scene tags; eSCIntroSceneTipsText follows LoadingText, taking 6958.
 */
namespace StarChef
{
	public enum SCIntroSceneTags
	{
		eSCIntroSceneServerMarkText = 6969,
		eSCIntroSceneLoadingText = 6957,
		eSCIntroSceneTipsText,
		eSCIntroSceneProgressBar = 11280
	}
}
