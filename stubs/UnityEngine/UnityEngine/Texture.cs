// Stand-in for the Unity engine: UnityEngine.Texture; it only holds its size.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int mWidth;
		internal int mHeight;

		public virtual int width { get { return mWidth; } set { mWidth = value; } }
		public virtual int height { get { return mHeight; } set { mHeight = value; } }
	}
}
