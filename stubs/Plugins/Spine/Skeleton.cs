// Stand-in for the Spine runtime's Skeleton: the posed instance of a SkeletonData. It holds the
// skin that is set and its flip; there is no pose to reset.
namespace Spine
{
	public class Skeleton
	{
		public SkeletonData data;
		public ExposedList<Slot> Slots = new ExposedList<Slot>();

		public SkeletonData Data
		{
			get { return data; }
		}

		public Skin Skin { get; private set; }
		public bool FlipX { get; set; }
		public bool FlipY { get; set; }

		public Skeleton(SkeletonData inData)
		{
			data = inData;
		}

		public void SetSkin(string inSkinName)
		{
			Skin lSkin = data.FindSkin(inSkinName);
			SetSkin(lSkin != null ? lSkin : new Skin(inSkinName));
		}

		public void SetSkin(Skin inSkin)
		{
			Skin = inSkin;
		}

		public void SetToSetupPose()
		{
		}

		public void SetSlotsToSetupPose()
		{
		}
	}
}
