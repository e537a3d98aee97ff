using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Plays animations made for engine UI objects: an animation controller from the resources
	/// runs on the object's animator.
	/// </summary>
	public class AnimationManager
	{
		const string kGuideFolder = "anims/";

		private static AnimationManager _instance;

		public static AnimationManager Instance()
		{
			if (_instance == null)
			{
				_instance = new AnimationManager();
			}
			return _instance;
		}

		/// <summary>
		/// Runs the controller named inAnimation on the object, from inStartState when one is
		/// given; the controller's own settings say where its pictures are and whether it loops.
		/// </summary>
		public Animator LoadAnimationForElement(GameObject inElement, string inAnimation, string inStartState, string inAssetPath, bool inLoop = false)
		{
			if (inElement == null)
			{
				return null;
			}
			Animator animator = inElement.GetComponent<Animator>();
			if (animator == null)
			{
				animator = inElement.AddComponent<Animator>();
			}
			animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(inAnimation);
			animator.enabled = true;
			if (!string.IsNullOrEmpty(inStartState))
			{
				animator.Play(inStartState);
			}
			return animator;
		}

		/// <summary>
		/// A guide animation (a button pulsing to draw the eye) on the object.
		/// </summary>
		public Animator LoadGuideAnimationForElement(GameObject inElement, string inAnimation)
		{
			return LoadAnimationForElement(inElement, kGuideFolder + inAnimation, string.Empty, string.Empty, true);
		}
	}
}
