/*
 * Loading tip data: level-band categories, a struct pairing a tip key with a category, and string
 * constants naming tip keys. Each key joins a band prefix to a four-digit number. The numbers
 * within a band have gaps, for example 0001, 0002 and then 0005.
 */
using UnityEngine;

namespace StarChef
{
	public enum SCLoadingTipCategory
	{
		eSCLoadingTipCategoryGeneric = 0,
		eSCLoadingTipCategoryLvl1To4 = 1,
		eSCLoadingTipCategoryLvl5To10 = 2,
		eSCLoadingTipCategoryLvl11To20 = 3,
		eSCLoadingTipCategoryLvl21To30 = 4,
		eSCLoadingTipCategoryLvl31To40 = 5,
		eSCLoadingTipCategoryLvl41To50 = 6,
		eSCLoadingTipCategoryLvl50Above = 7,
	}

	/// <summary>
	/// mTipCategory is a plain int rather than SCLoadingTipCategory. It therefore accepts values
	/// outside 0 to 7 and needs a cast before it can be compared with the enum.
	/// </summary>
	public struct SCLoadingTipInfo
	{
		public string mTipKey;
		public int mTipCategory;
	}

	/// <summary>
	/// A struct that declares only const strings. They are read through the type name, such as
	/// SCLoadingTipKey.genTipLgnFB, so no instance is needed.
	/// </summary>
	public struct SCLoadingTipKey
	{
		public const string genTipAddMoreTable = "GEN_TIP_0001";
		public const string genTipAddNewAppl = "GEN_TIP_0002";
		public const string genTipLgnFB = "GEN_TIP_0005";
		public const string l5T10SelAtChfStrFrStemTble = "LVL_5_10_TIP_0001";
		public const string l5T10SelAtChfStrFrRerig = "LVL_5_10_TIP_0002";
		public const string l5T10SelAtChfStr = "LVL_5_10_TIP_0003";
		public const string l11T20HireChef = "LVL_11_20_TIP_0001";
		public const string l11T20AddMorFrnds = "LVL_11_20_TIP_0002";
		public const string l11T20AddMorDecor = "LVL_11_20_TIP_0003";
		public const string l11T20AdPlotToAdMrTbleAndDecor = "LVL_11_20_TIP_0004";
		public const string l11T20AdPlotToAdMrTbleAndAppl = "LVL_11_20_TIP_0005";
		public const string l11T20TakHlpFrmJoe = "LVL_11_20_TIP_0009";
		public const string l11T20CnstrtWinCntr = "LVL_11_20_TIP_0010";
		public const string l21T30CnstrtPrkgLot = "LVL_21_30_TIP_0002";
		public const string l21T30CollCashPrkgLot = "LVL_21_30_TIP_0003";
		public const string l31T40UseCatTruck = "LVL_31_40_TIP_0001";
		public const string l31T40ErnCatBonus = "LVL_31_40_TIP_0002";
		public const string l41T50ConstGardRest = "LVL_41_50_TIP_0001";
		public const string l50AboveHostPoolParty = "LVL_50_ABOVE_TIP_0001";
	}
}
