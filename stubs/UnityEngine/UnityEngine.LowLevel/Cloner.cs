// Stand-in for the Unity engine: the copy that Object.Instantiate makes. A GameObject is copied with
// its children and components; fields are copied as Unity serializes them (public or [SerializeField],
// not [NonSerialized]; lists, arrays and [Serializable] classes copied, references to objects inside
// the copied tree pointed at their copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.LowLevel
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, bool inSetPose, Vector3 position, Quaternion rotation, bool inWorldStays)
		{
			if (original is null || original.mDestroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = original.ShallowCopy();
				copy.mDestroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			Transform t = root.transform;
			Transform st = source.transform;
			t.mParent = parent;
			parent?.mChildren.Add(t);
			if (inSetPose)
			{
				t.position = position;
				t.rotation = rotation;
			}
			else if (inWorldStays)
			{
				t.position = st.position;
				t.rotation = st.rotation;
			}
			root.mActiveSelf = source.mActiveSelf;
			if (root.activeInHierarchy)
			{
				PlayerLoop.ActiveChanged(root, true);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parentCopy, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform);
			// The root stays inactive until the whole copy is made, so no message goes out before.
			go.mActiveSelf = parentCopy != null && source.mActiveSelf;
			go.layer = source.layer;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			CopyAll(source.transform, go.transform, typeof(Component), map);
			go.transform.mParent = parentCopy;
			parentCopy?.mChildren.Add(go.transform);
			foreach (Component c in source.mComponents)
			{
				if (!(c is Transform) && !c.mDestroyed)
				{
					Component copy = PlayerLoop.Construct(c.GetType(), go);
					go.mComponents.Add(copy);
					map[c] = copy;
					PlayerLoop.ComponentAdded(copy);
				}
			}
			foreach (Transform child in source.transform.mChildren)
			{
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
			{
				((Behaviour)to).mEnabled = b.mEnabled;
			}
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
					{
						continue;
					}
					if (Copy(f.GetValue(from), f.FieldType, map, 0, out object value))
					{
						f.SetValue(to, value);
					}
				}
			}
		}

		static void CopyAll(object from, object to, Type stop, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != stop && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsInitOnly && Copy(f.GetValue(from), f.FieldType, map, 0, out object value))
					{
						f.SetValue(to, value);
					}
				}
			}
		}

		// The copy of one serialized value; false where Unity would not serialize it (the copy keeps its own).
		static bool Copy(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			// A null list, array or [Serializable] class field stays null in the copy here, where
			// Unity's serialization gives the copy an empty list or array or a new instance.
			if (value == null || value is string || type.IsValueType && (type.IsPrimitive || type.IsEnum || type.Assembly == typeof(Object).Assembly))
			{
				return true;
			}
			if (value is Object o)
			{
				result = map.TryGetValue(o, out Object mapped) ? mapped : o;
				return true;
			}
			if (depth > 7)
			{
				return false;
			}
			// Arrays of arrays and lists of lists are copied here as well, though Unity's
			// serialization leaves such nested containers out.
			if (value is Array array)
			{
				Type element = type.GetElementType() ?? typeof(object);
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					Copy(array.GetValue(i), element, map, depth + 1, out object item);
					copy.SetValue(item, i);
				}
				result = copy;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = vt.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)value)
				{
					Copy(item, element, map, depth + 1, out object itemCopy);
					copy.Add(itemCopy);
				}
				result = copy;
				return true;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt) && vt.GetConstructor(Type.EmptyTypes) != null)
			{
				object copy = Activator.CreateInstance(vt);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Copy(f.GetValue(value), f.FieldType, map, depth + 1, out object fieldCopy))
						{
							f.SetValue(copy, fieldCopy);
						}
					}
				}
				result = copy;
				return true;
			}
			// Any other struct is copied as it stands, even one without [Serializable], which
			// Unity needs before it serializes a custom struct.
			return value.GetType().IsValueType;
		}
	}
}
