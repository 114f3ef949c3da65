// Stands in for the iTween tweening plug-in: the calls the game makes, every curve linear, run over game time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each call adds an iTween component that waits out its delay, then interpolates once per Update
/// from the value read at start and sends oncomplete at the end; a static list stops an earlier
/// tween of the same kind.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> live = new List<iTween>();

	GameObject obj, target;
	string kind, onupdate, oncomplete;
	object oncompleteparams;
	Hashtable args;
	float time, delay, elapsed;
	bool started, stopped, islocal, intValue, onPath;
	LoopType loopType;
	Vector3 a, b, shake;
	Vector3[] nodes;

	/// <summary>
	/// With an odd count the last key is silently dropped, unlike iTween, which logs an error and
	/// returns null.
	/// </summary>
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move").From(); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale").From(); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, "rotate").From(); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }

	static iTween Launch(GameObject go, Hashtable raw, string kind)
	{
		Hashtable args = new Hashtable(raw ?? new Hashtable(), StringComparer.OrdinalIgnoreCase);
		if (kind != "value")
			foreach (iTween old in live.ToArray())
				if ((object)old.obj == (object)go && old.kind == kind) old.Stop();
		iTween t = go.AddComponent<iTween>();
		t.obj = go;
		t.kind = kind;
		t.args = args;
		// A "speed" argument is ignored here, unlike iTween, which derives the duration from it.
		t.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		t.islocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		object loop = args["looptype"];
		if (loop is LoopType) t.loopType = (LoopType)loop;
		else if (loop != null) Enum.TryParse(loop.ToString(), true, out t.loopType);
		t.onupdate = args["onupdate"] as string;
		t.oncomplete = args["oncomplete"] as string;
		t.oncompleteparams = args["oncompleteparams"];
		t.target = args["oncompletetarget"] as GameObject ?? go;
		live.Add(t);
		return t;
	}

	void Stop()
	{
		if (started && kind == "shake") Set(a);
		stopped = true;
		live.Remove(this);
		Destroy(this);
	}

	void OnDestroy() { live.Remove(this); }

	Vector3 Get()
	{
		Transform tr = obj.transform;
		if (kind == "scale") return tr.localScale;
		if (kind == "rotate") return tr.eulerAngles;
		return islocal ? tr.localPosition : tr.position;
	}

	void Set(Vector3 v)
	{
		Transform tr = obj.transform;
		if (kind == "scale") tr.localScale = v;
		else if (kind == "rotate") tr.eulerAngles = v;
		else if (islocal) tr.localPosition = v;
		else tr.position = v;
	}

	// The value named by "position"/"scale" or by x, y, z over the given base.
	Vector3 Given(Vector3 v)
	{
		object whole = args[kind == "scale" ? "scale" : "position"];
		if (whole is Vector3) return (Vector3)whole;
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
		return v;
	}

	// MoveFrom, ScaleFrom, RotateFrom: jump to the given value now, go back to where it was.
	void From()
	{
		Vector3 own = Get();
		Set(Given(own));
		args.Remove("position");
		args.Remove("scale");
		args["x"] = own.x;
		args["y"] = own.y;
		args["z"] = own.z;
	}

	void Begin()
	{
		started = true;
		switch (kind)
		{
			case "value":
				object from = args["from"], to = args["to"];
				intValue = from is int && to is int;
				// Only numbers convert here, unlike iTween, which also tweens Vector3, Color and
				// Rect values.
				a.x = from == null ? 0f : Convert.ToSingle(from);
				b.x = to == null ? 0f : Convert.ToSingle(to);
				break;
			case "fade":
				// Only this object's own renderer fades, unlike iTween, which by default also
				// fades child renderers.
				Renderer r = obj.renderer;
				a.x = r != null ? r.material.color.a : 0f;
				b.x = args.Contains("alpha") ? Convert.ToSingle(args["alpha"]) : 0f;
				break;
			case "shake":
				a = Get();
				shake = Given(new Vector3(0f, 0f, 0f));
				break;
			default:
				a = Get();
				onPath = args.Contains("path");
				if (onPath)
				{
					// A Transform[] path becomes an empty path here, unlike iTween, which accepts
					// it.
					Vector3[] path = args["path"] as Vector3[] ?? new Vector3[0];
					bool toPath = !args.Contains("movetopath") || Convert.ToBoolean(args["movetopath"]);
					List<Vector3> list = new List<Vector3>();
					if (toPath || path.Length == 0) list.Add(a);
					list.AddRange(path);
					nodes = list.ToArray();
				}
				else
				{
					b = Given(a);
					Vector3 end = b;
					if (kind == "rotate")
						end = new Vector3(a.x + Turn(a.x, b.x), a.y + Turn(a.y, b.y), a.z + Turn(a.z, b.z));
					nodes = new Vector3[] { a, end };
				}
				break;
		}
	}

	static float Turn(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Update()
	{
		if (stopped || obj == null) return;
		float dt = Time.deltaTime;
		if (!started)
		{
			delay -= dt;
			if (delay > 0f) return;
			Begin();
			elapsed = -delay;
		}
		else elapsed += dt;
		float p = time > 0f ? Math.Max(0f, Math.Min(1f, elapsed / time)) : 1f;
		Apply(p);
		if (p < 1f) return;
		if (loopType != LoopType.none)
		{
			elapsed = Math.Min(elapsed - time, time);
			if (loopType == LoopType.pingPong)
			{
				Vector3 t = a; a = b; b = t;
				if (nodes != null) Array.Reverse(nodes);
			}
			return;
		}
		stopped = true;
		live.Remove(this);
		if (oncomplete != null && target != null)
			target.SendMessage(oncomplete, oncompleteparams, SendMessageOptions.DontRequireReceiver);
		Destroy(this);
	}

	void Apply(float p)
	{
		object value = null;
		switch (kind)
		{
			case "value":
				float v = p >= 1f ? b.x : a.x + (b.x - a.x) * p;
				value = intValue ? (object)(int)Math.Round(v) : v;
				break;
			case "fade":
				Renderer r = obj.renderer;
				if (r != null)
				{
					Color c = r.material.color;
					c.a = p >= 1f ? b.x : a.x + (b.x - a.x) * p;
					r.material.color = c;
				}
				break;
			case "shake":
				Vector3 s = shake * (1f - p);
				Set(p >= 1f ? a : a + new Vector3(UnityEngine.Random.Range(-s.x, s.x), UnityEngine.Random.Range(-s.y, s.y), UnityEngine.Random.Range(-s.z, s.z)));
				break;
			default:
				Set(p >= 1f && !onPath ? b : Along(p));
				break;
		}
		if (onupdate != null && target != null)
			target.SendMessage(onupdate, value, SendMessageOptions.DontRequireReceiver);
	}

	// Piecewise linear along the nodes, at an even speed.
	Vector3 Along(float p)
	{
		if (p >= 1f) return nodes[nodes.Length - 1];
		float total = 0f;
		for (int i = 1; i < nodes.Length; i++) total += Length(nodes[i] - nodes[i - 1]);
		float left = p * total;
		for (int i = 1; i < nodes.Length; i++)
		{
			float len = Length(nodes[i] - nodes[i - 1]);
			if (len > 0f && left <= len) return nodes[i - 1] + (nodes[i] - nodes[i - 1]) * (left / len);
			left -= len;
		}
		return nodes[nodes.Length - 1];
	}

	static float Length(Vector3 v) { return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }
}
