using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A bar filled to its value (0 to 100) by a fill child drawn with the bar's graphics, from
	/// left to right or from bottom to top. With animated fill on, the shown fill moves toward
	/// the value at the fill rate: the seconds that a full bar takes.
	/// </summary>
	public class CProgressElement : CRenderElement
	{
		protected float mValue;
		protected float mShownValue;
		protected bool mIsAnimatedFill;
		protected float mAnimatedFillRate = 1.0f;
		protected ProgressDirection mProgressDirection = ProgressDirection.LeftToRight;
		protected List<string> mFillGraphics = new List<string>();
		protected CRenderElement mFillElement;
		protected bool mIsFilling;

		public CRenderElement renderElement
		{
			get { return this; }
		}

		public void SetValue(float inValue)
		{
			mValue = Mathf.Clamp(inValue, 0, 100);
			mIsProgressElement = true;
			if (!mIsAnimatedFill || mAnimatedFillRate <= 0)
			{
				mShownValue = mValue;
				UpdateFill();
			}
			else if (!mIsFilling)
			{
				mIsFilling = true;
				CTimeManager.Instance().SetUpdateDelegate(StepFill);
			}
		}

		public float GetValue()
		{
			return mValue;
		}

		/// <summary>
		/// The fill shown now; it trails the value while an animated fill runs.
		/// </summary>
		public float GetShownValue()
		{
			return mShownValue;
		}

		public void SetAnimatedFill(bool isOn)
		{
			mIsAnimatedFill = isOn;
		}

		public void SetAnimatedFillRate(float inRate)
		{
			mAnimatedFillRate = inRate;
		}

		public void SetProgressDirection(ProgressDirection inDirection)
		{
			mProgressDirection = inDirection;
			UpdateFill();
		}

		/// <summary>
		/// The images of the fill.
		/// </summary>
		public new void SetGraphics(List<string> inGraphics)
		{
			mFillGraphics = new List<string>(inGraphics);
			if (mFillElement != null)
			{
				mFillElement.SetGraphics(mFillGraphics);
			}
			UpdateFill();
		}

		public new void SetFrame(CRect inFrame, bool updateSubelements = false)
		{
			base.SetFrame(inFrame, updateSubelements);
			UpdateFill();
		}

		private void StepFill(double inDelta)
		{
			float step = (float)(100.0 * inDelta / mAnimatedFillRate);
			mShownValue = mShownValue < mValue ? System.Math.Min(mShownValue + step, mValue) : System.Math.Max(mShownValue - step, mValue);
			UpdateFill();
			if (CGeometry.FloatEquals(mShownValue, mValue))
			{
				mIsFilling = false;
				CTimeManager.Instance().RemoveUpdateDelegate(StepFill);
			}
		}

		/// <summary>
		/// The fill's frame within the bar for the shown value.
		/// </summary>
		public CRect GetFillFrame()
		{
			CRect frame = GetFrame();
			float part = mShownValue / 100.0f;
			if (mProgressDirection == ProgressDirection.BottomToTop)
			{
				return CGeometry.CRectMake(0, frame.size.height * (1 - part), frame.size.width, frame.size.height * part);
			}
			return CGeometry.CRectMake(0, 0, frame.size.width * part, frame.size.height);
		}

		private void UpdateFill()
		{
			mIsProgressElement = true;
			if (mFillElement == null && mFillGraphics.Count > 0 && gameObject != null)
			{
				mFillElement = new GameObject("ProgressFill").AddComponent<CRenderElement>();
				mFillElement.SetGraphics(mFillGraphics);
				AddChild(mFillElement, false);
				mFillElement.Release();
			}
			if (mFillElement != null)
			{
				mFillElement.SetFrame(GetFillFrame(), false);
			}
		}
	}
}
