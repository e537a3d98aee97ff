// Stand-in for the Spine runtime's SkeletonData: the animations and skins a skeleton file holds.
// No skeleton file is loaded here, so both lists stay empty.
namespace Spine
{
	public class SkeletonData
	{
		public ExposedList<Animation> Animations = new ExposedList<Animation>();
		public ExposedList<Skin> Skins = new ExposedList<Skin>();

		public Skin FindSkin(string inName)
		{
			foreach (Skin lSkin in Skins.Items)
			{
				if (lSkin.Name == inName)
					return lSkin;
			}
			return null;
		}
	}
}
