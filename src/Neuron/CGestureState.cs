/*
 * The phases a gesture passes through, in order: began, changed, ended.
 */
namespace Neuron
{
	public enum CGestureState
	{
		CGestureStateBegan,
		CGestureStateChanged,
		CGestureStateEnded
	}
}
