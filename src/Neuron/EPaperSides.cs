/*
 * Names one of two paper sides: left or right.
 */
namespace Neuron
{
	public enum EPaperSides
	{
		ePaperSideLeft,
		ePaperSideRight
	}
}
