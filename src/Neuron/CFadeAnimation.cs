namespace Neuron
{
	/// <summary>
	/// Fades the receiver's alpha from its value at the start to the end alpha.
	/// </summary>
	public class CFadeAnimation : CAnimation
	{
		protected float mStartAlpha;
		protected float mEndAlpha;

		public CFadeAnimation Init(float inDuration, float inEndAlpha)
		{
			mDuration = inDuration;
			mEndAlpha = inEndAlpha;
			return this;
		}

		protected override void Begin()
		{
			if (mReceiver != null)
			{
				mStartAlpha = mReceiver.GetAlpha();
			}
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				mReceiver.SetAlpha(Lerp(mStartAlpha, mEndAlpha, inProgress));
			}
		}
	}
}
