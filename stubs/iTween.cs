// Replacement for the iTween animation library, written from the game's calls: MoveTo, FadeTo,
// FadeUpdate and ValueTo over "time" after "delay", in scaled time, run on the engine's frames. A tween
// that starts ends a running one of the same kind on the same object; one on an inactive object waits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutQuad }

	class Tween
	{
		public GameObject target;
		public string kind;
		public Hashtable args;
		public float delay, time, elapsed;
		public bool running;
		public Vector3 from;
		public Dictionary<object, float> alphas;
	}

	static List<Tween> tweens = new List<Tween>();

	/// <summary>A table of name, value pairs; names are not case sensitive.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, "fade", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Add(target, "value", args); }

	/// <summary>One frame's step of a fade toward "alpha", a deltaTime / "time" share of the way.</summary>
	public static void FadeUpdate(GameObject target, Hashtable args)
	{
		float step = Mathf.Clamp01(Time.deltaTime / Number(args, "time", 1)), to = Number(args, "alpha", 0);
		foreach (var e in Faded(target)) SetAlpha(e, Alpha(e) + (to - Alpha(e)) * step);
	}

	static float Number(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var t = new Tween { target = target, kind = kind, args = args, delay = Number(args, "delay", 0), time = Number(args, "time", 1) };
		tweens.Add(t);
		if (t.delay <= 0 && target.activeInHierarchy) Begin(t);
	}

	static void Begin(Tween t)
	{
		tweens.RemoveAll(o => o != t && o.running && o.kind == t.kind && o.target == t.target);
		t.running = true;
		t.from = t.target.transform.position;
		t.alphas = Faded(t.target).ToDictionary(e => e, Alpha);
		if (t.time <= 0) Finish(t);
	}

	static void Finish(Tween t)
	{
		Apply(t, 1);
		tweens.Remove(t);
		if (t.args["oncomplete"] is string method)
			((t.args["oncompletetarget"] as GameObject) ?? t.target).SendMessage(method);
	}

	static void Apply(Tween t, float share)
	{
		float k = t.args["easetype"] is EaseType e && e == EaseType.easeOutQuad ? -share * (share - 2) : share;
		if (t.kind == "move")
		{
			var p = t.from;
			foreach (var axis in new[] { "x", "y", "z" })
				if (t.args.ContainsKey(axis))
				{
					float v = Convert.ToSingle(t.args[axis]), f = axis == "x" ? p.x : axis == "y" ? p.y : p.z;
					f += (v - f) * k;
					if (axis == "x") p.x = f; else if (axis == "y") p.y = f; else p.z = f;
				}
			t.target.transform.position = p;
		}
		else if (t.kind == "fade")
		{
			float to = Number(t.args, "alpha", 0);
			foreach (var a in t.alphas) SetAlpha(a.Key, a.Value + (to - a.Value) * k);
		}
		else if (t.args["onupdate"] is string method)
		{
			float from = Number(t.args, "from", 0), to = Number(t.args, "to", 0);
			((t.args["onupdatetarget"] as GameObject) ?? t.target).SendMessage(method, share >= 1 ? to : from + (to - from) * k);
		}
	}

	/// <summary>Runs each tween one frame in scaled time; the engine calls it after the scripts' Update.</summary>
	internal static void Tick()
	{
		foreach (var t in tweens.ToList())
		{
			if (!tweens.Contains(t) || !t.target || !t.target.activeInHierarchy) continue;
			if (!t.running)
			{
				t.delay -= Time.deltaTime;
				if (t.delay <= 1e-6f) Begin(t);
				continue;
			}
			t.elapsed += Time.deltaTime;
			if (t.elapsed + 1e-6f >= t.time) Finish(t); else Apply(t, t.elapsed / t.time);
		}
		tweens.RemoveAll(t => !t.target);
	}

	internal static void Clear() { tweens.Clear(); }

	static IEnumerable<object> Faded(GameObject go)
	{
		foreach (var c in go.components)
			if (c is GUITexture || c is GUIText) yield return c;
		foreach (var child in go.transform.children)
			foreach (var e in Faded(child.gameObject)) yield return e;
	}

	static float Alpha(object e) { return e is GUITexture g ? g.color.a : ((GUIText)e).color.a; }

	static void SetAlpha(object e, float a)
	{
		if (e is GUITexture g) g.color = new Color(g.color.r, g.color.g, g.color.b, a);
		else { var s = (GUIText)e; s.color = new Color(s.color.r, s.color.g, s.color.b, a); }
	}
}
