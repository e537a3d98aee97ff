/*
 * Tag numbers for the wine fill scene, listed out of numeric order.
 */
namespace StarChef
{
	public enum SCWineFillSceneTags
	{
		eSCWineFillSceneCompleteTick = 4706,
		eSCWineFillSceneLidTossAnim = 4708,
		/// <summary>
		/// Has no initializer, so it is 4709, one past the lid toss animation.
		/// </summary>
		eSCWineFillSceneWineBottle,
		eSCWineFillSceneLoader = 4711,
		eSCWineFillSceneBarrelCap = 4718,
		eSCWineFillSceneWineBarrel = 4707,
		eSCWineFillSceneWineBarrelDisabled = 4719,
		eSCWineFillSceneBenefitText = 11170
	}
}
