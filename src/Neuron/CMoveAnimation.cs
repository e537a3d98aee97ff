namespace Neuron
{
	/// <summary>
	/// Moves the receiver's frame origin from where it is at the start to the end point.
	/// </summary>
	public class CMoveAnimation : CAnimation
	{
		protected CPoint mStartPoint;
		protected CPoint mEndPoint;

		public CMoveAnimation Init(float inDuration, CPoint inEndPoint)
		{
			mDuration = inDuration;
			mEndPoint = inEndPoint;
			return this;
		}

		protected override void Begin()
		{
			if (mReceiver != null)
			{
				mStartPoint = mReceiver.GetFrame().origin;
			}
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				CRect frame = mReceiver.GetFrame();
				frame.origin = PointAt(inProgress);
				mReceiver.SetFrame(frame, false);
			}
		}

		protected virtual CPoint PointAt(float inProgress)
		{
			return CGeometry.CPointMake(Lerp(mStartPoint.x, mEndPoint.x, inProgress), Lerp(mStartPoint.y, mEndPoint.y, inProgress));
		}
	}
}
