// Stand-in for the Unity engine: UnityEngine.Component, a part attached to a GameObject.
using System;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public Component()
		{
			mGameObject = PlayerLoop.TakeConstructingOwner();
		}

		/// <summary>
		/// Still answers after Destroy here; Unity throws MissingReferenceException then.
		/// </summary>
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject?.transform; } }

		internal override string GetName() { return mGameObject != null ? mGameObject.name : base.GetName(); }

		internal override void SetName(string inName)
		{
			if (mGameObject != null)
			{
				mGameObject.name = inName;
			}
			else
			{
				base.SetName(inName);
			}
		}

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
	}
}
