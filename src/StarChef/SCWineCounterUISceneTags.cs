/*
 * Gives the wine counter screen named integer tags for its list, header, buttons and per-slot
 * controls. Three base members come first. The later names either alias those, take a fruit fill
 * scene tag, or have their own value in the 15600000 range.
 */
namespace StarChef
{
	/// <summary>
	/// Several members share one value. Enum.ToString or Enum.GetName on such a value may return
	/// either name, so compare values rather than names.
	/// </summary>
	public enum SCWineCounterUISceneTags
	{
		/// <summary>
		/// Tags for the wine counter's list, close button and header.
		/// </summary>
		eSCWineCounterUISceneList = 9948,
		eSCWineCounterUISceneCloseBtn = 10940,
		eSCWineCounterUISceneHeaderText = 11940,

		/// <summary>
		/// The names SCWineCounterUIScene.cs reads these tags under. The slots' controls take the
		/// tags that the interface scene routes to the counter (the fruit slot's those of the fruit
		/// fill scene, the recipe slot's the numbers beside them).
		/// </summary>
		eSCUITagWCCloseBtn = eSCWineCounterUISceneCloseBtn,
		/// <summary>
		/// Most of the tags with their own value step by 100 from their neighbours. The paired
		/// message texts are the exception: they end in 01 and 02 within the same step.
		/// </summary>
		eSCUITagWCCompBtnGoodiesImg = 15600100,
		eSCUITagWCCompBtnGoodiesImg2 = 15600202,
		eSCUITagWCCompBtnGoodiesImgCont = 15600300,
		eSCUITagWCCompBtnText = 15600400,
		eSCUITagWCCurrentSupplyTxt = 15600500,
		eSCUITagWCDetailsHeader = eSCWineCounterUISceneHeaderText,
		eSCUITagWCDetailsList = eSCWineCounterUISceneList,
		/// <summary>
		/// The explicit cast is required because C# never converts between enum types implicitly.
		/// The result equals the fruit fill scene's tag, so a lookup under either name finds the
		/// same control.
		/// </summary>
		eSCUITagWCFillFruitSlotAddBtn = (int)SCFruitFillSceneTags.eSCFruitFillSceneTapArea,
		eSCUITagWCFillFruitSlotCompBtn = (int)SCFruitFillSceneTags.eSCFruitFillSceneCollectBtn,
		eSCUITagWCFillFruitSlotHoldingImgContainer = 15600800,
		eSCUITagWCFillFruitSlotIconAdd = 15600900,
		eSCUITagWCFillFruitSlotLockedBG = 15601000,
		eSCUITagWCFillFruitSlotLockedContainer = 15601100,
		eSCUITagWCFillFruitSlotProgress = 15601200,
		eSCUITagWCFillFruitSlotRecipeSpriteCont = 15601300,
		eSCUITagWCFillFruitSlotRunningContainer = 15601400,
		eSCUITagWCFillFruitSlotRunningHoldingImg = 15601500,
		eSCUITagWCFillFruitSlotTimeLeftMsgTxt1 = 15601601,
		eSCUITagWCFillFruitSlotTimeLeftMsgTxt2 = 15601602,
		eSCUITagWCFillFruitSlotTimeLeftTxt = 15601700,
		eSCUITagWCFillFruitSlotUnLockBtn = (int)SCFruitFillSceneTags.eSCFruitFillSceneInstantUnlkBtn,
		eSCUITagWCFillFruitSlotUnLockCashTxt = 15601900,
		eSCUITagWCFillFruitSlotUnLockIngreBG = 15602000,
		eSCUITagWCFillFruitSlotUnReadyHoldingDineEffect = 15602100,
		/// <summary>
		/// The recipe slot's add, collect and unlock tags are written as plain literals rather than
		/// as casts from another enum.
		/// </summary>
		eSCUITagWCFillRecipeSlotAddBtn = 10844,
		eSCUITagWCFillRecipeSlotCompBtn = 10938,
		eSCUITagWCFillRecipeSlotHoldingImgContainer = 15602400,
		eSCUITagWCFillRecipeSlotIconAdd = 15602500,
		eSCUITagWCFillRecipeSlotLockedBG = 15602600,
		eSCUITagWCFillRecipeSlotLockedContainer = 15602700,
		eSCUITagWCFillRecipeSlotProgress = 15602800,
		eSCUITagWCFillRecipeSlotRecipeSpriteCont = 15602900,
		eSCUITagWCFillRecipeSlotRunningContainer = 15603000,
		eSCUITagWCFillRecipeSlotRunningHoldingImg = 15603100,
		eSCUITagWCFillRecipeSlotTimeLeftMsgTxt1 = 15603201,
		eSCUITagWCFillRecipeSlotTimeLeftMsgTxt2 = 15603202,
		eSCUITagWCFillRecipeSlotTimeLeftTxt = 15603300,
		eSCUITagWCFillRecipeSlotUnLockBtn = 10985,
		eSCUITagWCFillRecipeSlotUnLockCashTxt = 15603500,
		eSCUITagWCFillRecipeSlotUnLockIngreBG = 15603600,
		eSCUITagWCFillRecipeSlotUnReadyHoldingDineEffect = 15603700,
		eSCUITagWCFillSlotItemAddBg = 15603800,
		eSCUITagWCFillSlotUnLockAtTxt = 15603900,
		eSCUITagWCFillSlotUnLockLevTxt = 15604000,
		eSCUITagWCIngreAddTxt = 15604100,
		eSCUITagWCNeedHilightImageCont = 15604200,
		eSCUITagWCNewContainerHiglight = 15604300,
		eSCUITagWCNewHoldingContainer = 15604400,
		eSCUITagWCReadyTextContainer = 15604500,
		eSCUITagWCSplyControlBtn = 10950,
		eSCUITagWCSupplyNeedTxt = 15604700
	}
}
