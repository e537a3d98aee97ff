using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// Gives textures the size of a part of the screen (for snapshots of elements and of the
	/// screen).
	/// </summary>
	public class RenderTextureHelper
	{
		private static RenderTextureHelper _instance = null;

		public static RenderTextureHelper Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new RenderTextureHelper();
				}
				return _instance;
			}
		}

		/// <summary>
		/// A texture of inRect's size times inDensity.
		/// </summary>
		public Texture2D GetTexture(Rect inRect, float inDensity)
		{
			int width = System.Math.Max(1, (int)(inRect.width * inDensity));
			int height = System.Math.Max(1, (int)(inRect.height * inDensity));
			return new Texture2D(width, height);
		}

		/// <summary>
		/// A texture of the screen's size.
		/// </summary>
		public Texture CreateScreenShotTexure()
		{
			return new Texture2D(System.Math.Max(1, Screen.width), System.Math.Max(1, Screen.height));
		}
	}
}
