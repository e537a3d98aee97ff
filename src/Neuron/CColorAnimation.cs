namespace Neuron
{
	/// <summary>
	/// Moves the receiver's colour (r, g, b, a in a CRect) to the end colour.
	/// </summary>
	public class CColorAnimation : CAnimation
	{
		protected CRect mStartColor;
		protected CRect mEndColor;

		public CColorAnimation Init(float inDuration, CRect inEndColor)
		{
			mDuration = inDuration;
			mEndColor = inEndColor;
			return this;
		}

		protected override void Begin()
		{
			if (mReceiver != null)
			{
				mStartColor = mReceiver.GetColor();
			}
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				mReceiver.SetColor(CGeometry.CRectMake(Lerp(mStartColor.origin.x, mEndColor.origin.x, inProgress), Lerp(mStartColor.origin.y, mEndColor.origin.y, inProgress),
					Lerp(mStartColor.size.width, mEndColor.size.width, inProgress), Lerp(mStartColor.size.height, mEndColor.size.height, inProgress)));
			}
		}
	}
}
