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
		/// extension) in the image, or inDefault when there is none.
		/// </summary>
		public static void FillImage(Image inImage, string inPath, Sprite inDefault = null, string inFolder = "", bool inPreserveAspect = false)
		{
			if (inImage == null)
			{
				return;
			}
			string path = inFolder + SCUtilities.StringByDeletingPathExtenstion(inPath ?? string.Empty);
			Sprite sprite = Resources.Load<Sprite>(path);
			inImage.sprite = (sprite != null) ? sprite : inDefault;
			inImage.preserveAspect = inPreserveAspect;
		}
	}
}
