// Stand-in for the Unity engine: UnityEngine.GameObject (components, activation, Find, messages).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool self = true;
		// false for prefab assets loaded by Resources: they take no part in the frame loop.
		internal bool inScene;
		internal bool dontDestroyOnLoad;
		string objectTag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (inScene)
				Host.Register(this);
		}

		public Transform transform
		{
			get { return tr; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any number is kept here, whereas Unity accepts only layers 0 to 31 and logs an error for
		/// the others.
		/// </summary>
		public int layer { get; set; }

		public string tag
		{
			get { return objectTag; }
			// Any tag is accepted here, whereas Unity throws for a tag not defined in its tag
			// manager.
			set { objectTag = value ?? "Untagged"; }
		}

		public bool activeSelf
		{
			get { return self; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !self)
					return false;
				Transform p = tr.parentTransform;
				return p is null || p.go.activeInHierarchy;
			}
		}

		// The old name of activeSelf/SetActive.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			// On a destroyed object this returns quietly, whereas Unity throws
			// MissingReferenceException.
			if (destroyed || self == value)
				return;
			bool was = activeInHierarchy;
			self = value;
			Host.ActiveChanged(this, was);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
				return tr;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (need != null && FindComponent(need) is null && !need.IsAbstract)
						AddComponent(need);
			// A destroyed object still takes the component here, whereas Unity throws
			// MissingReferenceException.
			Component c = Host.CreateComponent(type);
			c.go = this;
			components.Add(c);
			if (inScene)
				Host.ComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = TypeFinder.Find(className, typeof(Component));
			if (t == null)
			{
				Debug.LogError("AddComponent: no component type named " + className);
				return null;
			}
			return AddComponent(t);
		}

		/// <summary>
		/// Destroying an object marks all its components destroyed, so lookups on it give null here
		/// rather than Unity's MissingReferenceException.
		/// </summary>
		internal Component FindComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			Component c = FindComponent(typeof(T));
			return c is null ? default(T) : (T)(object)c;
		}

		public Component GetComponent(Type type)
		{
			return FindComponent(type);
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> r = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					r.Add((T)(object)c);
			return r.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					r.Add(c);
			return r.ToArray();
		}

		void Collect(Type type, bool includeInactive, List<Component> into, bool firstOnly)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					into.Add(c);
					if (firstOnly)
						return;
				}
			}
			foreach (Transform t in tr.children.ToArray())
			{
				t.go.Collect(type, includeInactive, into, firstOnly);
				if (firstOnly && into.Count > 0)
					return;
			}
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			Collect(type, includeInactive, r, true);
			return r.Count > 0 ? r[0] : null;
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			Component c = GetComponentInChildren(typeof(T), includeInactive);
			return c is null ? default(T) : (T)(object)c;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			Collect(type, includeInactive, r, false);
			return r.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> r = new List<Component>();
			Collect(typeof(T), includeInactive, r, false);
			T[] a = new T[r.Count];
			for (int i = 0; i < a.Length; i++)
				a[i] = (T)(object)r[i];
			return a;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t is object; t = t.parentTransform)
			{
				if (!t.go.activeInHierarchy)
					continue;
				T c = t.go.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		// ---- messages ----

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = Broadcast(methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object parameter)
		{
			bool received = Deliver(methodName, parameter);
			foreach (Transform t in tr.children.ToArray())
				received |= t.go.Broadcast(methodName, parameter);
			return received;
		}

		// Calls the method on every MonoBehaviour of an active object; true if one had it.
		internal bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m is null || m.destroyed)
					continue;
				MethodInfo mi = Host.FindMessageMethod(m.GetType(), methodName, value);
				if (mi == null)
					continue;
				received = true;
				object[] args = mi.GetParameters().Length == 0 ? null : new object[] { value };
				Host.Call(m, mi, args);
			}
			return received;
		}

		// ---- finding ----

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			string path = name.TrimStart('/');
			bool rooted = name.StartsWith("/");
			int slash = path.IndexOf('/');
			foreach (GameObject go in Host.SceneObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (slash < 0)
				{
					if (go.name == path && (!rooted || go.tr.parentTransform is null))
						return go;
					continue;
				}
				if (go.name != path.Substring(0, slash))
					continue;
				if (rooted && go.tr.parentTransform is object)
					continue;
				Transform t = go.tr.Find(path.Substring(slash + 1));
				if (t is object && t.go.activeInHierarchy)
					return t.go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy && go.objectTag == tag)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in Host.SceneObjects())
				if (go.activeInHierarchy && go.objectTag == tag)
					r.Add(go);
			return r.ToArray();
		}
	}
}
