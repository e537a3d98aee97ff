namespace Neuron
{
	/// <summary>
	/// Scales the receiver from the start scale to the end scale. With scale paths set, the
	/// receiver's frame origin also moves from the first path point to the second.
	/// </summary>
	public class CScaleAnimation : CAnimation
	{
		protected CPoint mStartScale;
		protected CPoint mEndScale;
		protected bool mHasPaths;
		protected CPoint mPathStart;
		protected CPoint mPathEnd;

		public CScaleAnimation Init(float inDuration, CPoint inStartScale, CPoint inEndScale)
		{
			mDuration = inDuration;
			mStartScale = inStartScale;
			mEndScale = inEndScale;
			return this;
		}

		public void SetScalePaths(CPoint inStart, CPoint inEnd)
		{
			mHasPaths = true;
			mPathStart = inStart;
			mPathEnd = inEnd;
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				mReceiver.SetScaleValue(CGeometry.CPointMake(Lerp(mStartScale.x, mEndScale.x, inProgress), Lerp(mStartScale.y, mEndScale.y, inProgress)));
				if (mHasPaths)
				{
					CRect frame = mReceiver.GetFrame();
					frame.origin = CGeometry.CPointMake(Lerp(mPathStart.x, mPathEnd.x, inProgress), Lerp(mPathStart.y, mPathEnd.y, inProgress));
					mReceiver.SetFrame(frame, false);
				}
			}
		}
	}
}
