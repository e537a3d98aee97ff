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

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject?.transform; } }

		public string tag
		{
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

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
		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public Component GetComponent(string type) { return mGameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return mGameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }
	}
}
