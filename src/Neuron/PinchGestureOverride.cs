/*
 * A pinch handler given the gesture state, touch point, scale and velocity.
 */
namespace Neuron
{
	public delegate bool PinchGestureOverride(CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity);
}
