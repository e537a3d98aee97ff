// Stand-in for the Spine runtime's Attachment: what a skin puts in a slot (an image, a mesh).
namespace Spine
{
	public class Attachment
	{
	}
}
