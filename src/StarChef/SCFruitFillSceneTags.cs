/*
 * Numeric tags for the fruit fill scene's barrel, animations, loader, buttons and texts, each with
 * an explicit value.
 */
namespace StarChef
{
	public enum SCFruitFillSceneTags
	{
		eSCFruitFillSceneBarrelDisabled 		=	9935,
		
		eSCFruitFillSceneBarrelAnim				= 	9972,
		
		eSCFruitFillSceneBarrel					=	9930,
		eSCFruitFillSceneBarrelCap				=	9934,
		
		eSCFruitFillSceneTossAnim				=	9931,
		
		eSCFruitFillSceneLoaderBase				=	9933,
		eSCFruitFillSceneLoaderProgress			=	9932,
		
		eSCFruitFillSceneTimeBg					= 	9929,
		
		eSCFruitFillSceneSceneSupplyFood		= 	9947,
		
		eSCFruitFillSceneBarrelCapOpen			= 	9976,

		eSCFruitFillSceneInstantUnlkIcon		=	9986,
		
		eSCFruitFillSceneCollectBtn				=	10939,
		
		eSCFruitFillSceneTapArea				=	10845,

		/// <summary>
		/// eSCFruitFillSceneInstantUnlkBtn (10986) and eSCFruitFillSceneInstantUnlkText (11986) end
		/// in the same digits as the icon tag, 9986.
		/// </summary>
		eSCFruitFillSceneInstantUnlkBtn		=	10986,
		
		eSCFruitFillSceneDisplayName1Text		=	11830,
		
		eSCFruitFillSceneDisplayName2Text		=	11972,

		eSCFruitFillSceneCollectNameText		=	11952,

		eSCFruitFillSceneCollectName1Text		=	11975,

		eSCFruitFillSceneCollectTimeText		=	11929,

		eSCFruitFillSceneInstantUnlkText		=	11986
	};
}
