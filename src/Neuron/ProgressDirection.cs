/*
 * Which way progress grows: left to right or bottom to top.
 */
namespace Neuron
{
	public enum ProgressDirection
	{
		LeftToRight,
		BottomToTop
	}
}
