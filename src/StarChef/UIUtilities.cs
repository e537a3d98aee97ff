using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Helpers for engine UI objects.
	/// </summary>
	public class UIUtilities
	{
		/// <summary>
		/// Shows the picture at the asset path (under inFolder among the resources, without its
		/// extension) in the image, and hands the loaded texture to inOnLoaded (null when none loads).
		/// </summary>
		public static void FillImage(Image inImage, string inPath, System.Action<Texture2D> inOnLoaded = null, string inFolder = "", bool inPreserveAspect = false)
		{
			if (inImage == null)
			{
				return;
			}
			string path = inFolder + SCUtilities.StringByDeletingPathExtenstion(inPath ?? string.Empty);
			Sprite sprite = Resources.Load<Sprite>(path);
			inImage.sprite = sprite;
			inImage.preserveAspect = inPreserveAspect;
			if (inOnLoaded != null)
			{
				inOnLoaded((sprite != null) ? sprite.texture : null);
			}
		}
	}
}
