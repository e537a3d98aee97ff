/*
 * When the animation begins it records the receiver's current frame. Each step then blends the
 * origin x and y, the width and the height between that start frame and the frame given to Init,
 * by the progress value.
 */
namespace Neuron
{
	/// <summary>
	/// Moves and resizes the receiver's frame to the end frame.
	/// </summary>
	public class CZoomAnimation : CAnimation
	{
		protected CRect mStartFrame;
		protected CRect mEndFrame;

		public CZoomAnimation Init(float inDuration, CRect inEndFrame)
		{
			mDuration = inDuration;
			mEndFrame = inEndFrame;
			return this;
		}

		protected override void Begin()
		{
			if (mReceiver != null)
			{
				// The start is read here rather than in Init, so the zoom starts from wherever the
				// receiver sits when the animation actually runs.
				mStartFrame = mReceiver.GetFrame();
			}
		}

		protected override void Apply(float inProgress)
		{
			if (mReceiver != null)
			{
				mReceiver.SetFrame(CGeometry.CRectMake(Lerp(mStartFrame.origin.x, mEndFrame.origin.x, inProgress), Lerp(mStartFrame.origin.y, mEndFrame.origin.y, inProgress),
					Lerp(mStartFrame.size.width, mEndFrame.size.width, inProgress), Lerp(mStartFrame.size.height, mEndFrame.size.height, inProgress)), false);
			}
		}
	}
}
