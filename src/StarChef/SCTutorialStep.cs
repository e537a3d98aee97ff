using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// One step of the tutorial_details bundle: which dialog shows it, its texts and mascot, and
	/// the step that follows it (0 when the tutorial ends with this step).
	/// </summary>
	public class SCTutorialStep
	{
		public uint mTutuNum;
		public uint mNextTutStep;
		public int mDialogTypeID;
		public string mContentTextID;
		public string mHeadingTextID;
		public int mMascotImageID;
		public string mMascotAnimationName;
		public int mGreetingImageID;
		public bool mBlackBackground;
		public bool mShowOkButton;
		public bool mShouldAnimateOkButton;
		public CPoint mDialogOffset;
		public CPoint mArrowOffset;

		/// <summary>
		/// Reads one entry of the bundle; a key that is absent keeps its default (no dialog, no
		/// text, no next step, offsets at zero).
		/// </summary>
		public SCTutorialStep(Dictionary<string, object> inJson)
		{
			mTutuNum = Convert.ToUInt32(GetValue(inJson, "id", 0));
			mNextTutStep = Convert.ToUInt32(GetValue(inJson, "next", 0));
			mDialogTypeID = Convert.ToInt32(GetValue(inJson, "dialog_type", 0));
			mContentTextID = Convert.ToString(GetValue(inJson, "content_text", string.Empty));
			mHeadingTextID = Convert.ToString(GetValue(inJson, "heading_text", string.Empty));
			mMascotImageID = Convert.ToInt32(GetValue(inJson, "mascot_image", 0));
			mMascotAnimationName = Convert.ToString(GetValue(inJson, "mascot_animation", string.Empty));
			mGreetingImageID = Convert.ToInt32(GetValue(inJson, "greeting_image", 0));
			mBlackBackground = Convert.ToBoolean(GetValue(inJson, "black_background", false));
			mShowOkButton = Convert.ToBoolean(GetValue(inJson, "show_ok", false));
			mShouldAnimateOkButton = Convert.ToBoolean(GetValue(inJson, "animate_ok", false));
			mDialogOffset = ReadPoint(inJson, "dialog_offset");
			mArrowOffset = ReadPoint(inJson, "arrow_offset");
		}

		static object GetValue(Dictionary<string, object> inJson, string inKey, object inDefault)
		{
			object aValue;
			if (inJson.TryGetValue(inKey, out aValue) && aValue != null)
			{
				return aValue;
			}
			return inDefault;
		}

		/// <summary>
		/// A point is written as [x, y].
		/// </summary>
		static CPoint ReadPoint(Dictionary<string, object> inJson, string inKey)
		{
			List<object> aPair = GetValue(inJson, inKey, null) as List<object>;
			if (aPair != null && aPair.Count == 2)
			{
				return CGeometry.CPointMake(Convert.ToSingle(aPair[0]), Convert.ToSingle(aPair[1]));
			}
			return CGeometry.CPointMake(0, 0);
		}
	}
}
