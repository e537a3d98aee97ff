namespace Neuron
{
	/// <summary>
	/// The game's logical screen size (the engine's coordinates; 1024 x 768 until set) and its
	/// texture options.
	/// </summary>
	public static class CGameManagerWrapper
	{
		private static CSize mScreenSize = new CSize(1024, 768);
		private static bool mUseExtensionNameTextures = false;

		public static CSize GetScreenSize()
		{
			return mScreenSize;
		}

		public static void SetScreenSize(CSize inSize)
		{
			mScreenSize = inSize;
		}

		public static bool IsExtensionNameTexturesSet()
		{
			return mUseExtensionNameTextures;
		}

		public static void SetUseExtensionNameTextures(bool inUse)
		{
			mUseExtensionNameTextures = inUse;
		}
	}
}
