namespace Neuron
{
	/// <summary>
	/// Turns the receiver by the given angle (degrees) about the anchor point over the duration.
	/// </summary>
	public class CRotateAnimationWithTime : CAnimation
	{
		protected float mAngle;
		protected float mStartAngle;
		protected CPoint mAnchor;

		public CRotateAnimationWithTime Init(float inDuration, float inAngle, CPoint inAnchor)
		{
			mDuration = inDuration;
			mAngle = inAngle;
			mAnchor = inAnchor;
			return this;
		}

		protected override void Begin()
		{
			if (mReceiver != null)
			{
				mStartAngle = mReceiver.m_RotationAngle;
				mReceiver.SetAnchorPoint(mAnchor);
			}
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				mReceiver.SetRotationAngle(mStartAngle + mAngle * inProgress);
			}
		}
	}
}
