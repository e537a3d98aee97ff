/*
 * Serializable references for one benefit row: a holder object, a type image, and current and
 * training benefit labels.
 */
using UnityEngine;

namespace StarChef
{
	[System.Serializable]
	public struct TraineeBenifitInfo
	{
		public GameObject mBenifitInfoHolder;
		public UnityEngine.UI.Image mBenifitTypeImg;
		public UnityEngine.UI.Text mCurrentBenifitTxt;
		public UnityEngine.UI.Text mTrainingBenifitTxt;
	}
}
