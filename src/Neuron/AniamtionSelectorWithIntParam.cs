/*
 * A callback that takes one int and returns nothing.
 */
namespace Neuron
{
	public delegate void AniamtionSelectorWithIntParam(int inParam);
}
