/*
 * A callback that takes one argument of any type and returns nothing.
 */
namespace Neuron
{
	public delegate void CSelectorWithParam(object inParam);
}
