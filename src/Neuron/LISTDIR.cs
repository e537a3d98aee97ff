/*
 * Two directions for a list's layout: horizontal or vertical.
 */
namespace Neuron
{
	public enum LISTDIR
	{
		eLIST_HORIZONTAL,
		eLIST_VERTICAL
	}
}
