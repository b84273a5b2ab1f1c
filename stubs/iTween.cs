// Stand-in for iTween, the tweening library: a small working replacement with the calls the scripts make.
// Each tween is a component on its object, run by the engine's frame loop, so it ends with its object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutBounce, easeOutBack, easeInBack }

	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	float elapsed, delay, time;
	bool running, back;
	Vector3 from, to;

	/// <summary>A key/value table whose keys match case-insensitively.</summary>
	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "MoveTo", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "ScaleTo", args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "RotateTo", args); }

	/// <summary>Ends the object's tweens of that kind, such as "MoveTo".</summary>
	public static void Stop(GameObject target, string type)
	{
		foreach (iTween tween in target.components.OfType<iTween>().Where(t => t.kind == type).ToList()) tween.End();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", args, 0);
		tween.time = Number("time", args, 1);
	}

	static float Number(string key, Hashtable args, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float t = time <= 0 ? 1 : Math.Min((elapsed - delay) / time, 1);
		float eased = t < 1 ? Ease(args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t) : 1;
		Vector3 a = back ? to : from, b = back ? from : to;
		Apply(a + (b - a) * eased);
		if (t < 1) return;
		if (args.Contains("looptype") && args["looptype"].ToString().ToLower() == "pingpong")
		{
			back = !back;
			elapsed = delay;
			return;
		}
		End();
		if (args.Contains("oncomplete"))
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
	}

	/// <summary>Starts from where the object is now; a newer tween of the same kind takes over from an older one.</summary>
	void Begin()
	{
		running = true;
		foreach (iTween other in gameObject.components.OfType<iTween>().Where(t => t != this && t.running && t.kind == kind).ToList())
			other.End();
		from = kind == "MoveTo" ? transform.position : kind == "ScaleTo" ? transform.localScale : transform.eulerAngles;
		if (kind == "ScaleTo" && args.Contains("scale")) to = (Vector3)args["scale"];
		else to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
		if (kind == "RotateTo") to.z = from.z + ((to.z - from.z) % 360 + 540) % 360 - 180;
	}

	void Apply(Vector3 value)
	{
		if (kind == "MoveTo") transform.position = value;
		else if (kind == "ScaleTo") transform.localScale = value;
		else transform.eulerAngles = value;
	}

	void End()
	{
		enabled = false;
		Destroy(this);
	}

	/// <summary>Each curve runs from 0 at the start to 1 at the end; spring and the Back curves overshoot a little.</summary>
	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.spring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-6 * t));
			case EaseType.easeOutBounce: return 1 - (float)Math.Abs(Math.Cos(t * Math.PI * 3.5)) * (1 - t) * (1 - t);
			case EaseType.easeOutBack: return 1 - (1 - t) * (1 - t) * (1 - 2.7f * t);
			case EaseType.easeInBack: return t * t * (2.7f * t - 1.7f);
			default: return t;
		}
	}
}
