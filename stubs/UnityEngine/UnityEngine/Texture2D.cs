// Stand-in for the Unity engine: UnityEngine.Texture2D; it holds its size and its pixels.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color[] mPixels;

		public Texture2D(int width, int height)
		{
			mWidth = width;
			mHeight = height;
			mPixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < mWidth && y < mHeight)
			{
				mPixels[y * mWidth + x] = color;
			}
		}

		public void Apply() { }
	}
}
