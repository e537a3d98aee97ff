// Stand-in for the Spine runtime's Animation: a named animation of a skeleton.
namespace Spine
{
	public class Animation
	{
		public string Name { get; private set; }
	}
}
