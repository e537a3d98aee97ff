// Stand-in for the Spine runtime's Slot: a place on a bone where an attachment is drawn.
namespace Spine
{
	public class Slot
	{
	}
}
