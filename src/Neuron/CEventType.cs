/*
 * Kinds of input event; touches are the only member it has.
 */
namespace Neuron
{
	public enum CEventType
	{
		CEventTypeTouches
	}
}
