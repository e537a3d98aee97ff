// Stand-in for the Unity engine: UnityEngine.Object, base of everything the engine holds. A destroyed
// object compares equal to null, as in Unity.
using System;
using UnityEngine.LowLevel;

namespace UnityEngine
{
	public class Object
	{
		static int sNextInstanceID;

		string mName;
		int mInstanceID = ++sNextInstanceID;
		internal bool mDestroyed;

		public string name
		{
			// Reading the name of a destroyed object still gives its last name in this stub,
			// whereas Unity throws.
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return mName ?? ""; }
		internal virtual void SetName(string inName) { mName = inName; }

		public HideFlags hideFlags { get; set; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.mDestroyed)
			{
				return;
			}
			PlayerLoop.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj is null || obj.mDestroyed)
			{
				return;
			}
			PlayerLoop.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		// The player runs one scene and never loads another, so every object already outlives loads.
		public static void DontDestroyOnLoad(Object target) { }

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity, true);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.mInstanceID = ++sNextInstanceID;
			return copy;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null || x.mDestroyed;
			bool yNull = y is null || y.mDestroyed;
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !(exists is null) && !exists.mDestroyed; }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && mDestroyed); }
		public override int GetHashCode() { return mInstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}
}
