// Stand-in for the Unity engine: built-in components (Camera, Animation, Collider, BoxCollider,
// Renderer, MeshRenderer, SkinnedMeshRenderer). Nothing is drawn or simulated: they keep their
// values, cameras do the screen/world maths, animations track which clip plays for how long.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{

	public sealed class Camera : Behaviour
	{
		public float depth;
		[SerializeField]
		bool m_Orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public bool isOrthoGraphic { get { return m_Orthographic; } set { m_Orthographic = value; } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public static Camera current
		{
			// This is always the main camera here; in Unity, current is the camera that is
			// rendering at that moment.
			get { return main; }
		}

		public static Camera[] allCameras
		{
			get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); }
		}

		public Rect pixelRect
		{
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public float aspect
		{
			get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; }
		}

		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
		}

		// z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float halfH = m_Orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
			Vector3 local = new Vector3((v.x * 2f - 1f) * halfH * aspect, (v.y * 2f - 1f) * halfH, v.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float halfH = m_Orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
			if (halfH == 0f)
				return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / (halfH * aspect) * 0.5f + 0.5f, local.y / halfH * 0.5f + 0.5f, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(p));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(w));
		}

		public Ray ViewportPointToRay(Vector3 v)
		{
			if (m_Orthographic)
				return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
			Vector3 p = ViewportToWorldPoint(new Vector3(v.x, v.y, 1f));
			return new Ray(transform.position, p - transform.position);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return ViewportPointToRay(ScreenToViewportPoint(p));
		}
	}

	public sealed class AnimationState : TrackedReference
	{
		internal Animation owner;
		internal float startedAt;
		internal bool playing;

		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public bool enabled { get { return playing; } set { playing = value; } }
		public WrapMode wrapMode { get; set; }
		public int layer { get; set; }

		public float length
		{
			get { return clip is null ? 0f : clip.length; }
		}

		public float time
		{
			get { return playing ? (Time.time - startedAt) * speed : 0f; }
			set { startedAt = Time.time - (speed != 0f ? value / speed : 0f); }
		}

		// A clip plays for its length at its speed; a looping clip until stopped.
		internal bool IsPlayingNow
		{
			get
			{
				if (!playing)
					return false;
				if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever)
					return true;
				if (speed == 0f)
					return true;
				return time < length;
			}
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[SerializeField]
		AnimationClip m_Animation;
		[SerializeField]
		AnimationClip[] m_Animations = new AnimationClip[0];
		[SerializeField]
		bool m_PlayAutomatically = true;
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Queue<string> queued = new Queue<string>();

		public AnimationClip clip { get { return m_Animation; } set { m_Animation = value; } }
		public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }

		AnimationState State(string name)
		{
			AnimationState s;
			if (states.TryGetValue(name, out s))
				return s;
			AnimationClip c = null;
			if (m_Animation is object && m_Animation.name == name)
				c = m_Animation;
			if (m_Animations != null)
				foreach (AnimationClip a in m_Animations)
					if (a is object && a.name == name)
						c = a;
			if (c is null)
				return null;
			s = new AnimationState { owner = this, clip = c, name = name, wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode };
			states[name] = s;
			return s;
		}

		public AnimationState this[string name]
		{
			get { return State(name); }
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = State(name);
			return s is null ? null : s.clip;
		}

		public bool isPlaying
		{
			get
			{
				UpdateQueue();
				return AnyPlaying();
			}
		}

		bool AnyPlaying()
		{
			foreach (AnimationState s in states.Values)
				if (s.IsPlayingNow)
					return true;
			return false;
		}

		public bool IsPlaying(string name)
		{
			UpdateQueue();
			AnimationState s = State(name);
			return s is object && s.IsPlayingNow;
		}

		void UpdateQueue()
		{
			while (queued.Count > 0 && !AnyPlaying())
				Start(queued.Dequeue());
		}

		bool Start(string name)
		{
			AnimationState s = State(name);
			if (s is null)
				return false;
			// Every other state stops, whatever its layer; Unity's Play stops only states on the
			// same layer by default.
			foreach (AnimationState o in states.Values)
				o.playing = false;
			s.playing = true;
			s.startedAt = Time.time;
			return true;
		}

		public bool Play()
		{
			return m_Animation is object && Start(m_Animation.name);
		}

		public bool Play(string name)
		{
			queued.Clear();
			return Start(name);
		}

		/// <summary>
		/// Both CrossFade overloads switch at once, with no blending; Unity fades the new clip in
		/// over fadeLength, which is 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string name)
		{
			Play(name);
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public AnimationState CrossFadeQueued(string name)
		{
			return PlayQueued(name);
		}

		public AnimationState PlayQueued(string name)
		{
			AnimationState s = State(name);
			if (s is null)
				return null;
			queued.Enqueue(name);
			UpdateQueue();
			return s;
		}

		public void Stop()
		{
			queued.Clear();
			foreach (AnimationState s in states.Values)
				s.playing = false;
		}

		public void Stop(string name)
		{
			AnimationState s = State(name);
			if (s is object)
				s.playing = false;
		}

		public IEnumerator GetEnumerator()
		{
			if (m_Animations != null)
				foreach (AnimationClip a in m_Animations)
					if (a is object)
						yield return State(a.name);
		}
	}

	public class Collider : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>
		/// A plain collider reports an empty box at its object's position; in Unity, the bounds
		/// cover the collider's shape.
		/// </summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField]
		Vector3 m_Center;
		[SerializeField]
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		// The world box around the collider's eight corners.
		public override Bounds bounds
		{
			get
			{
				Vector3 e = m_Size * 0.5f;
				Bounds b = new Bounds(transform.TransformPoint(m_Center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = m_Center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
					b.Encapsulate(transform.TransformPoint(c));
				}
				return b;
			}
		}
	}

	public class Renderer : Component
	{
		[SerializeField]
		bool m_Enabled = true;
		[SerializeField]
		Material[] m_Materials = new Material[0];
		bool instanced;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set
			{
				m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
				instanced = false;
			}
		}

		// Reading material(s) gives this renderer its own copies, as in the engine.
		public Material material
		{
			get
			{
				Material[] m = materials;
				return m.Length > 0 ? m[0] : null;
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					for (int i = 0; i < m_Materials.Length; i++)
						if (m_Materials[i] is object)
						{
							Material copy = new Material(m_Materials[i]);
							copy.name = m_Materials[i].name + " (Instance)";
							m_Materials[i] = copy;
						}
					instanced = true;
				}
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}

		/// <summary>
		/// An empty box at the object's position; in Unity, a renderer's bounds enclose what it
		/// draws.
		/// </summary>
		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}
}
