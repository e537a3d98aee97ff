/*
 * A delegate type that takes no arguments and returns nothing.
 */
namespace Neuron
{
	public delegate void ScreenForwardTransition();
}
