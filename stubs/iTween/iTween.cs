// Stand-in for iTween (the tweening library): the calls the project makes. Each tween is an iTween
// component on the object it moves, run by the engine's frame loop: after "delay" seconds it sends
// "onstart", then over "time" seconds it moves, scales or reports a value with the given ease,
// sending "onupdate" each frame (ValueTo passes the current value), and at the end sends
// "oncomplete" with "oncompleteparams". Messages go to the "...target" object given, else to the
// tweened object. Keys are read without regard to case. MoveTo goes to "position" or along "path"
// (transforms, through their positions when the move starts); "looptype" "pingPong" runs back and
// forth until Stop.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeInExpo,
		easeOutExpo,
		easeInOutSine,
		easeInOutQuint,
		easeOutBack,
		easeOutElastic,
	}

	private enum Kind { Move, Scale, Value, Callback }

	private Kind kind;
	private Hashtable args;
	private float time;
	private float delay;
	private EaseType ease;
	private bool pingPong;
	private bool isLocal;
	private bool started;
	private bool stopped;
	private bool reverse;
	private float elapsed;
	private object from;
	private object to;
	private Vector3[] path;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	/// <summary>Sets the scale to "scale" at once and tweens back to the scale the object had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Hashtable copy = Clean(args);
		Vector3 original = target.transform.localScale;
		target.transform.localScale = (Vector3)copy["scale"];
		copy["scale"] = original;
		Launch(target, copy, Kind.Scale);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value);
	}

	/// <summary>Waits "time" (plus "delay") seconds, then sends "oncomplete".</summary>
	public static void CallBackLater(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Callback);
	}

	/// <summary>Stops every tween running on the object; none of them sends another message.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
		{
			t.stopped = true;
			Destroy(t);
		}
	}

	/// <summary>Draws the path as a gizmo in the editor; the stand-in has no editor view.</summary>
	public static void DrawPath(Transform[] path)
	{
	}

	private static Hashtable Clean(Hashtable args)
	{
		Hashtable copy = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args)
			copy[e.Key.ToString()] = e.Value;
		return copy;
	}

	private static float GetFloat(Hashtable args, string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = Clean(args);
		t.time = GetFloat(t.args, "time", 1f);
		t.delay = GetFloat(t.args, "delay", 0f);
		t.ease = t.args.Contains("easetype") ? (EaseType)t.args["easetype"] : EaseType.easeOutExpo;
		t.pingPong = string.Equals(t.args["looptype"] as string, "pingPong", StringComparison.OrdinalIgnoreCase);
		t.isLocal = t.args.Contains("islocal") && (bool)t.args["islocal"];
	}

	private void Update()
	{
		if (stopped)
			return;
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			if (delay > 0f)
				return;
		}
		if (!started)
		{
			started = true;
			TakeEnds();
			Send("onstart", args["onstartparams"]);
			if (stopped)
				return;
		}
		elapsed += Time.deltaTime;
		float pct = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		if (kind != Kind.Callback)
		{
			object value = Apply(Ease(ease, reverse ? 1f - pct : pct));
			Send("onupdate", kind == Kind.Value ? value : args["onupdateparams"]);
			if (stopped)
				return;
		}
		if (pct < 1f)
			return;
		if (pingPong)
		{
			reverse = !reverse;
			elapsed = 0f;
			return;
		}
		stopped = true;
		Destroy(this);
		Send("oncomplete", args["oncompleteparams"]);
	}

	/// <summary>The start and end values, read when the tween starts (after its delay).</summary>
	private void TakeEnds()
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move:
				Transform[] nodes = args["path"] as Transform[];
				if (nodes != null)
				{
					path = new Vector3[nodes.Length];
					for (int i = 0; i < nodes.Length; i++)
						path[i] = isLocal ? nodes[i].localPosition : nodes[i].position;
					from = path[0];
					to = path[path.Length - 1];
				}
				else
				{
					from = isLocal ? tr.localPosition : tr.position;
					to = (Vector3)args["position"];
				}
				break;
			case Kind.Scale:
				from = tr.localScale;
				to = (Vector3)args["scale"];
				break;
			case Kind.Value:
				from = args["from"];
				to = args["to"];
				break;
		}
	}

	private object Apply(float e)
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Move:
				Vector3 p = path != null ? PointOnPath(path, e) : Lerp((Vector3)from, (Vector3)to, e);
				if (isLocal)
					tr.localPosition = p;
				else
					tr.position = p;
				return p;
			case Kind.Scale:
				Vector3 s = Lerp((Vector3)from, (Vector3)to, e);
				tr.localScale = s;
				return s;
			default:
				if (from is Vector3)
					return Lerp((Vector3)from, (Vector3)to, e);
				float a = Convert.ToSingle(from);
				return a + (Convert.ToSingle(to) - a) * e;
		}
	}

	/// <summary>Overshooting eases (back, elastic) go past the ends, so this does not clamp.</summary>
	private static Vector3 Lerp(Vector3 a, Vector3 b, float e)
	{
		return a + (b - a) * e;
	}

	/// <summary>The point at fraction e of the polyline's length.</summary>
	private static Vector3 PointOnPath(Vector3[] points, float e)
	{
		float total = 0f;
		for (int i = 1; i < points.Length; i++)
			total += Vector3.Distance(points[i - 1], points[i]);
		float left = total * e;
		for (int i = 1; i < points.Length; i++)
		{
			float len = Vector3.Distance(points[i - 1], points[i]);
			if (left <= len || i == points.Length - 1)
				return Lerp(points[i - 1], points[i], len > 0f ? left / len : 1f);
			left -= len;
		}
		return points[0];
	}

	private void Send(string key, object param)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method))
			return;
		GameObject target = args[key + "target"] as GameObject;
		if (target == null)
			target = gameObject;
		target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}

	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutQuad:
				return 1f - (1f - t) * (1f - t);
			case EaseType.easeInExpo:
				return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutSine:
				return (1f - Mathf.Cos(Mathf.PI * t)) / 2f;
			case EaseType.easeInOutQuint:
				return t < 0.5f ? 16f * t * t * t * t * t : 1f - Mathf.Pow(2f - 2f * t, 5f) / 2f;
			case EaseType.easeOutBack:
				{
					const float overshoot = 1.70158f;
					float u = t - 1f;
					return 1f + (overshoot + 1f) * u * u * u + overshoot * u * u;
				}
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f)
					return t <= 0f ? 0f : 1f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((10f * t - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
			default:
				return t;
		}
	}
}
