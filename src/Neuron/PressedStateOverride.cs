/*
 * A callback given one flag that says whether something is pressed.
 */
namespace Neuron
{
	public delegate void PressedStateOverride(bool inIsPressed);
}
