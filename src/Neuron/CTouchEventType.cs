/*
 * Five kinds of touch event: begin, drag, end, cancel, double tap.
 */
namespace Neuron
{
	public enum CTouchEventType
	{
		CTouchBegin,
		CTouchDrag,
		CTouchEnd,
		CTouchCancelled,
		CTouchDoubleTap
	}
}
