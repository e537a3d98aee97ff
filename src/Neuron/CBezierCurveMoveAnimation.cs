namespace Neuron
{
	/// <summary>
	/// Moves the receiver to the end point along a quadratic curve that bows upward (toward
	/// smaller y) by half the distance travelled.
	/// </summary>
	public class CBezierCurveMoveAnimation : CMoveAnimation
	{
		public new CBezierCurveMoveAnimation Init(float inDuration, CPoint inEndPoint)
		{
			base.Init(inDuration, inEndPoint);
			return this;
		}

		protected override CPoint PointAt(float inProgress)
		{
			float distance = CGeometry.CDistanceBetweenPoints(mStartPoint, mEndPoint);
			CPoint control = CGeometry.CPointMake((mStartPoint.x + mEndPoint.x) * 0.5f, System.Math.Min(mStartPoint.y, mEndPoint.y) - distance * 0.5f);
			float u = 1.0f - inProgress;
			return CGeometry.CPointMake(u * u * mStartPoint.x + 2 * u * inProgress * control.x + inProgress * inProgress * mEndPoint.x,
				u * u * mStartPoint.y + 2 * u * inProgress * control.y + inProgress * inProgress * mEndPoint.y);
		}
	}
}
