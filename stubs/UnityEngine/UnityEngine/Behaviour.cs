// Stand-in for the Unity engine: UnityEngine.Behaviour, a component that can be enabled or disabled.
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				PlayerLoop.EnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return mEnabled && !mDestroyed && mGameObject != null && mGameObject.activeInHierarchy; }
		}
	}
}
