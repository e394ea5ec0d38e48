// Stand-in for the iTween tweening plug-in: each tween is a component that runs on the frame loop over its time, moves, rotates, scales or fades its object, then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }

	enum Kind { Move, Rotate, Scale, Fade, Shake }
	Kind kind;
	Hashtable args;
	float duration = 1f, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	bool local;
	Vector3 from, to;
	float fromAlpha, toAlpha;

	/// <summary>
	/// An odd count of arguments drops the last one silently here, whereas iTween logs an error and
	/// returns null.
	/// </summary>
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[(string)pairs[i]] = pairs[i + 1];
		return h;
	}

	static float F(Hashtable h, string key, float def) { return h.Contains(key) ? Convert.ToSingle(h[key]) : def; }
	static Vector3 Axes(Hashtable h, Vector3 v) { return new Vector3(F(h, "x", v.x), F(h, "y", v.y), F(h, "z", v.z)); }

	static iTween Launch(GameObject go, Hashtable h, Kind kind)
	{
		Hashtable args = new Hashtable(h, StringComparer.OrdinalIgnoreCase);
		// Each call adds one more iTween component, so an earlier tween of the same kind keeps
		// running beside the new one, unlike iTween, which stops conflicting tweens on that
		// object.
		iTween t = go.AddComponent<iTween>();
		t.kind = kind; t.args = args;
		// Only time sets the length here; a speed entry, which iTween uses in place of time, is
		// not read.
		t.duration = F(args, "time", 1f);
		t.delay = F(args, "delay", 0f);
		if (args.Contains("easetype")) t.ease = args["easetype"] is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)args["easetype"], true) : (EaseType)args["easetype"];
		t.local = args.Contains("islocal") ? (bool)args["islocal"] : args.Contains("space") && (Space)args["space"] == Space.Self;
		return t;
	}

	public static void MoveTo(GameObject go, Vector3 position, float time) { MoveTo(go, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Move);
		t.local = t.args.Contains("islocal") && (bool)t.args["islocal"];
		t.from = t.local ? go.transform.localPosition : go.transform.position;
		t.to = t.args.Contains("position") ? (t.args["position"] is Transform ? ((Transform)t.args["position"]).position : (Vector3)t.args["position"]) : Axes(t.args, t.from);
	}
	public static void MoveBy(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Move);
		t.local = false;
		t.from = go.transform.position;
		Vector3 by = t.args.Contains("amount") ? (Vector3)t.args["amount"] : Axes(t.args, Vector3.zero);
		bool world = t.args.Contains("space") && (Space)t.args["space"] == Space.World;
		t.to = t.from + (world ? by : go.transform.rotation * by);
	}
	public static void RotateTo(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Rotate);
		t.from = t.local ? go.transform.localEulerAngles : go.transform.eulerAngles;
		t.to = t.args.Contains("rotation") ? (Vector3)t.args["rotation"] : Axes(t.args, t.from);
		for (int i = 0; i < 3; i++) t.to[i] = t.from[i] + Mathf.Repeat(t.to[i] - t.from[i] + 180f, 360f) - 180f;
	}
	public static void RotateAdd(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Rotate);
		t.from = t.local ? go.transform.localEulerAngles : go.transform.eulerAngles;
		t.to = t.from + (t.args.Contains("amount") ? (Vector3)t.args["amount"] : Axes(t.args, Vector3.zero));
	}
	public static void ScaleTo(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Scale);
		t.from = go.transform.localScale;
		t.to = t.args.Contains("scale") ? (Vector3)t.args["scale"] : Axes(t.args, t.from);
	}
	public static void ShakeRotation(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Shake);
		t.from = go.transform.localEulerAngles;
		t.to = t.args.Contains("amount") ? (Vector3)t.args["amount"] : Axes(t.args, Vector3.zero);
	}
	/// <summary>
	/// Only the object itself fades, checking tk2dSprite and UIWidget before the renderer's
	/// material, whereas iTween fades children too unless includechildren is false, and works on
	/// renderers and GUI elements.
	/// </summary>
	public static void FadeTo(GameObject go, Hashtable h)
	{
		iTween t = Launch(go, h, Kind.Fade);
		t.fromAlpha = GetAlpha(go);
		t.toAlpha = F(t.args, "alpha", 0f);
	}
	/// <summary>Called every frame: moves the alpha toward its target by this frame's share of the time.</summary>
	public static void FadeUpdate(GameObject go, Hashtable h)
	{
		Hashtable args = new Hashtable(h, StringComparer.OrdinalIgnoreCase);
		float time = F(args, "time", 1f), target = F(args, "alpha", 1f), a = GetAlpha(go);
		SetAlpha(go, time <= 0f ? target : Mathf.MoveTowards(a, target, Time.deltaTime / time));
	}
	public static void Stop(GameObject go) { foreach (iTween t in go.GetComponents<iTween>()) { t.enabled = false; Destroy(t); } }

	static float GetAlpha(GameObject go)
	{
		tk2dSprite s = go.GetComponent<tk2dSprite>();
		if (s != null) return s.color.a;
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return w.color.a;
		return go.renderer != null ? go.renderer.material.color.a : 1f;
	}
	static void SetAlpha(GameObject go, float a)
	{
		tk2dSprite s = go.GetComponent<tk2dSprite>();
		if (s != null) { Color c = s.color; c.a = a; s.color = c; return; }
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) { w.alpha = a; return; }
		if (go.renderer != null) { Color c = go.renderer.material.color; c.a = a; go.renderer.material.color = c; }
	}

	/// <summary>
	/// Each tween runs once and ends: looptype, onstart, onupdate and ignoretimescale are not read,
	/// unlike in iTween.
	/// </summary>
	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float p = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		Apply(p);
		if (p < 1f) return;
		enabled = false;
		Destroy(this);
		if (args.Contains("oncomplete"))
		{
			GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		Vector3 v = from + (to - from) * e;
		switch (kind)
		{
			case Kind.Move: if (local) transform.localPosition = v; else transform.position = v; break;
			case Kind.Rotate: if (local) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
			case Kind.Scale: transform.localScale = v; break;
			case Kind.Fade: SetAlpha(gameObject, fromAlpha + (toAlpha - fromAlpha) * e); break;
			case Kind.Shake: transform.localEulerAngles = p < 1f ? from + Vector3.Scale(to * (1f - p), new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) : from; break;
		}
	}

	// Easing curves by name: an "in" curve, its mirror for "out", both halves for "inOut".
	static float Ease(EaseType type, float t)
	{
		string n = type.ToString();
		if (type == EaseType.linear) return t;
		if (type == EaseType.spring || type == EaseType.punch) return 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Pow(1f - t, 2.2f);
		string family = n.Replace("easeInOut", "").Replace("easeIn", "").Replace("easeOut", "");
		Func<float, float> f = x => In(family, x);
		if (n.StartsWith("easeInOut")) return t < 0.5f ? f(t * 2f) / 2f : 1f - f((1f - t) * 2f) / 2f;
		if (n.StartsWith("easeOut")) return 1f - f(1f - t);
		return f(t);
	}

	static float In(string family, float x)
	{
		switch (family)
		{
			case "Quad": return x * x;
			case "Cubic": return x * x * x;
			case "Quart": return x * x * x * x;
			case "Quint": return x * x * x * x * x;
			case "Sine": return 1f - Mathf.Cos(x * Mathf.PI / 2f);
			case "Expo": return x <= 0f ? 0f : Mathf.Pow(2f, 10f * (x - 1f));
			case "Circ": return 1f - Mathf.Sqrt(1f - x * x);
			case "Back": return x * x * (2.70158f * x - 1.70158f);
			case "Elastic": return x <= 0f || x >= 1f ? x : -Mathf.Pow(2f, 10f * (x - 1f)) * Mathf.Sin((x - 1.075f) * 2f * Mathf.PI / 0.3f);
			case "Bounce": return 1f - Bounce(1f - x);
		}
		return x;
	}

	static float Bounce(float x)
	{
		if (x < 1f / 2.75f) return 7.5625f * x * x;
		if (x < 2f / 2.75f) { x -= 1.5f / 2.75f; return 7.5625f * x * x + 0.75f; }
		if (x < 2.5f / 2.75f) { x -= 2.25f / 2.75f; return 7.5625f * x * x + 0.9375f; }
		x -= 2.625f / 2.75f; return 7.5625f * x * x + 0.984375f;
	}
}
