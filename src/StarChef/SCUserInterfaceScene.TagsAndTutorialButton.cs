using Neuron;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Tags of dialogs the interface scene holds, the layer they show in, the engine UI scene
	/// beside it, and the tutorial button of the heads-up display.
	/// </summary>
	public partial class SCUserInterfaceScene
	{
		public enum CHILD_TAG
		{
			FB_REWARD_CLAIM = 96601
		}

		public enum LAYER_TAG
		{
			APP_GUI = 90
		}

		const int kSCTutorialButtonTag = 96602;

		/// <summary>
		/// The scene of engine UI dialogs, set on the object.
		/// </summary>
		public UserInterfaceScene mInterfaceScene;

		/// <summary>
		/// Shows or hides the tutorial button; shown with inAnimate it fades in.
		/// </summary>
		public void ShowTutorialButton(bool inShow, bool inAnimate)
		{
			CRenderElement button = renderElement.ChildWithTag(kSCTutorialButtonTag, true);
			if (button == null)
			{
				return;
			}
			button.SetIsVisible(inShow);
			if (inShow && inAnimate)
			{
				button.SetAlpha(0.0f);
				SCUtilities.Fade(button, 0.3f, 0.0f, 1.0f);
			}
		}
	}
}
