// Stand-in for the Unity engine: Object.Instantiate. A GameObject is copied with its children and
// components; serialized fields (public, or marked [SerializeField]) are copied by value, and
// references to objects inside the copied tree are pointed at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (original is null || original.destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (comp is object)
				go = comp.gameObject;
			if (go is null)
			{
				return CopyAsset(original);
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(go, map);
			root.name = go.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
			{
				Component from = p.Key as Component;
				if (from is object && !(from is Transform))
					CopyFields(from, p.Value, map);
			}
			// The position and rotation are set as local values and kept by SetParent(parent,
			// false), so with a parent they end up relative to it; Unity's Instantiate treats them
			// as world values.
			if (placed)
			{
				root.tr.localPosition = position;
				root.tr.localRotation = rotation;
			}
			if (parent is object)
				root.tr.SetParent(parent, false);
			if (root.activeInHierarchy)
				Host.ActivateTree(root);
			if (comp is object)
				return map[comp] as Object;
			return root;
		}

		/// <summary>
		/// The asset is copied member by member, so arrays such as a texture's pixels stay shared
		/// with the original; a copy made by Unity is independent.
		/// </summary>
		static Object CopyAsset(Object original)
		{
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			Object copy = (Object)clone.Invoke(original, null);
			FieldInfo id = typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic);
			id.SetValue(copy, new Object().GetInstanceID());
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Objects and components first (not yet awake), fields afterwards.
		static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map)
		{
			GameObject to = new GameObject(from.name, true);
			to.self = from.self;
			to.layer = from.layer;
			to.tag = from.tag;
			map[from] = to;
			map[from.tr] = to.tr;
			to.tr.localPosition = from.tr.localPosition;
			to.tr.localRotation = from.tr.localRotation;
			to.tr.localScale = from.tr.localScale;
			foreach (Component c in from.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component nc = Host.CreateComponent(c.GetType());
				nc.go = to;
				to.components.Add(nc);
				map[c] = nc;
			}
			// A parent's behaviours are registered before its children's, so they start first, in the
			// order they wake.
			foreach (Component c in to.components)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m is object)
					Host.ComponentCopied(m);
			}
			foreach (Transform t in from.tr.children)
			{
				if (t.go.destroyed)
					continue;
				GameObject child = CopyTree(t.go, map);
				child.tr.parentTransform = to.tr;
				to.tr.children.Add(child.tr);
			}
			return to;
		}

		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] r;
			if (fieldCache.TryGetValue(type, out r))
				return r;
			List<FieldInfo> l = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsLiteral)
						continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
						continue;
					if (!Serializable(f.FieldType))
						continue;
					l.Add(f);
				}
			}
			r = l.ToArray();
			fieldCache[type] = r;
			return r;
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t.IsInterface || t.IsAbstract && !t.IsArray)
				return false;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType)
				return false;
			if (t.Namespace == "UnityEngine" && t.IsValueType)
				return true;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Serialization depth the engine stops at.
		const int MaxDepth = 7;

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
		}

		// A copy goes through the engine's serialization, which leaves no serialized string, array,
		// list or [Serializable] object null.
		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (v == null)
				return Empty(type, depth);
			Object o = v as Object;
			if (o is object)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string)
				return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Type et = t.GetElementType();
				Array n = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++)
					n.SetValue(CopyValue(a.GetValue(i), et, map, depth + 1), i);
				return n;
			}
			if (v is IList && t.IsGenericType)
			{
				Type et = t.GetGenericArguments()[0];
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
					l.Add(CopyValue(e, et, map, depth + 1));
				return l;
			}
			if (t.IsValueType && t.Namespace == "UnityEngine")
				return v;
			if (depth >= MaxDepth)
				return null;
			// The copy takes the value's own class; Unity's serializer builds the field's declared
			// class, so a subclass loses its extra fields there.
			object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
			CopyFields(v, copy, map, depth + 1);
			return copy;
		}

		static object Empty(Type type, int depth)
		{
			if (type == typeof(string))
				return "";
			if (type.IsArray)
				return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(type);
			if (typeof(Object).IsAssignableFrom(type) || type.IsValueType || depth >= MaxDepth)
				return null;
			object o;
			try
			{
				o = Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return null;
			}
			FillEmpty(o, depth + 1);
			return o;
		}

		// What loading a prefab does to the serialized fields its file leaves unset.
		internal static void FillEmpty(object target, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				object v = f.GetValue(target);
				if (v == null)
				{
					object e = Empty(f.FieldType, depth);
					if (e != null)
						f.SetValue(target, e);
				}
				else if (!(v is Object) && !(v is string) && !f.FieldType.IsValueType && !f.FieldType.IsArray && !(v is IList) && depth < MaxDepth)
				{
					FillEmpty(v, depth + 1);
				}
			}
		}
	}
}
