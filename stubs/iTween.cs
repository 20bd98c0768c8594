// Stand-in for iTween, the tweening library, which is not on NuGet: a small working replacement
// with the calls that the scripts make. Each tween is a behaviour on its object, so the frame step
// runs it and Destroy or a scene load ends it. Every ease is linear, and "islocal" moves as the
// world does, since the stand-in engine has no parents.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce }
	public enum LoopType { pingPong }

	Hashtable args;
	string property;
	float elapsed, delay, time;
	bool started;
	int shakes;
	Vector3 from, to;

	/// <summary>Keys match without regard to case, and numbers may be int or float.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "position"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotation"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "amount"); }

	static void Launch(GameObject target, Hashtable args, string property)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.property = property;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		tween.Run(0);
	}

	static float Number(Hashtable args, string key, float none)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : none;
	}

	Vector3 Value
	{
		get { return property == "scale" ? transform.localScale : property == "rotation" ? transform.eulerAngles : transform.position; }
		set
		{
			if (property == "scale") transform.localScale = value;
			else if (property == "rotation") transform.eulerAngles = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		Run(Time.deltaTime);
	}

	void Run(float step)
	{
		elapsed += step;
		if (elapsed < delay) return;
		if (!started)
		{
			started = true;
			from = Value;
			to = property == "position" ? new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z))
				: property == "amount" ? from : (Vector3)args[property];
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		// A shake swings to either side of where it began, less each frame, and ends there.
		Value = t >= 1 ? to : property == "amount" ? from + (Vector3)args["amount"] * ((1 - t) * (shakes++ % 2 == 0 ? 1 : -1)) : from + (to - from) * t;
		if (t < 1) return;
		if (args["looptype"] is LoopType.pingPong)
		{
			(from, to) = (to, from);
			elapsed = delay;
			return;
		}
		Destroy(this);
		if (args.Contains("oncomplete")) ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
