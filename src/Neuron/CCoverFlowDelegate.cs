/*
 * CCoverFlowElement calls WillStartToMoveToIndex, ReachedToIndex, then
 * SelectedCoverFlowElementIndex on each slide.
 */
namespace Neuron
{
	public interface CCoverFlowDelegate
	{
		void SelectedCoverFlowElementIndex(int inIndex);
		void WillStartToMoveToIndex(int inIndex);
		void ReachedToIndex(int inIndex);
		void CoverFlowTouchesMoved();
		void CoverFlowTouchesEnded();
	}
}
