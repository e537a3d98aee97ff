// Stand-in for the Unity engine: UnityEngine.Renderer; nothing is drawn, it holds its settings.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mSharedMaterial;
		Material mMaterial;

		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public bool receiveShadows { get; set; } = true;
		public bool useLightProbes { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;

		public Material sharedMaterial
		{
			get { return mSharedMaterial; }
			set { mSharedMaterial = value; mMaterial = null; }
		}

		// As in Unity, reading material gives this renderer its own copy of the shared one, or of
		// the default sprite material when it has none.
		public Material material
		{
			get
			{
				if (mMaterial == null)
				{
					Material source = mSharedMaterial ?? new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" };
					mMaterial = new Material(source) { name = source.name + " (Instance)" };
				}
				return mMaterial;
			}
			set { mSharedMaterial = value; mMaterial = value; }
		}
	}
}
