// Stand-in for the Unity engine: UnityEngine.GameObject, a node of the scene holding its components.
using System;
using System.Collections.Generic;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActiveSelf = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string inName, bool inRectTransform)
		{
			this.name = inName;
			mTransform = (Transform)PlayerLoop.Construct(inRectTransform ? typeof(RectTransform) : typeof(Transform), this);
			mComponents.Add(mTransform);
			PlayerLoop.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		/// <summary>
		/// This stub keeps any int, unlike Unity, which accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// This stub accepts any string as a tag, unlike Unity, which rejects a tag that is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!mActiveSelf || mDestroyed)
				{
					return false;
				}
				Transform parent = mTransform.mParent;
				return parent is null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value || mDestroyed)
			{
				return;
			}
			bool was = activeInHierarchy;
			mActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now)
			{
				PlayerLoop.ActiveChanged(this, now);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent r = (RequireComponent)a;
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				{
					if (need != null && need != componentType && GetComponent(need) == null)
					{
						AddComponent(need);
					}
				}
			}
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(mTransform is RectTransform))
				{
					mTransform.ReplaceWith((Transform)PlayerLoop.Construct(componentType, this));
				}
				return mTransform;
			}
			Component c = PlayerLoop.Construct(componentType, this);
			mComponents.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
			{
				if (!c.mDestroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			foreach (Component c in mComponents)
			{
				if (!c.mDestroyed && c is T t)
				{
					result.Add(t);
				}
			}
			return result.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> result = new List<T>();
			CollectInChildren(this, includeInactive, result);
			return result.ToArray();
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			result.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.mTransform.mChildren)
			{
				CollectInChildren(child.gameObject, includeInactive, result);
			}
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in PlayerLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy || go.name != path[path.Length - 1])
				{
					continue;
				}
				Transform t = go.mTransform;
				bool match = true;
				for (int i = path.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == path[i];
				}
				if (match && (!name.StartsWith("/") || t.parent == null))
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// In this stub a tag that no object carries just gives an empty array, and null from the
		/// two single-object finders; Unity throws instead when the tag is not defined in the
		/// project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.AllGameObjects())
			{
				if (go.activeInHierarchy && go.tag == tag)
				{
					result.Add(go);
				}
			}
			return result.ToArray();
		}
	}
}
