// Stand-in for the Unity engine: UnityEngine.LayerMask. The layer names are Unity's built-in ones and the
// project's own (set in its editor settings): those the code asks for by name.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] sNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "RenderTexture" };

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < sNames.Length ? sNames[layer] : "";
		}

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < sNames.Length; i++)
			{
				if (sNames[i] != "" && sNames[i] == layerName)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
