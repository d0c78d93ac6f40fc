// Stand-in for the iTween animation library: each tween is a component on the object it moves,
// running linearly on simulated time and removing itself when done. ShakePosition only holds
// its place until the game destroys it.
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutBack
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	string kind;
	bool isLocal, begun;
	Vector3 from, to;
	float duration, delay, elapsed;
	bool[] axes = { true, true, true };

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table [args [i]] = args [i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = Launch (target, "move", args);
		tween.isLocal = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		if (args.ContainsKey ("position")) {
			tween.to = (Vector3)args ["position"];
		} else {
			tween.to = new Vector3 (Number (args, "x"), Number (args, "y"), Number (args, "z"));
			tween.axes = new bool[] { args.ContainsKey ("x"), args.ContainsKey ("y"), args.ContainsKey ("z") };
		}
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, "scale", args).to = (Vector3)args ["scale"];
	}

	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Launch (target, "shake", args);
	}

	static float Number (Hashtable args, string key)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : 0f;
	}

	/// <summary>A new tween replaces one of the same kind that is still running on the object.</summary>
	static iTween Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween> ()) {
			if (old.kind == kind) {
				Object.Destroy (old);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.duration = Number (args, "time");
		tween.delay = Number (args, "delay");
		return tween;
	}

	Vector3 Current {
		get { return kind == "scale" ? transform.localScale : (isLocal ? transform.localPosition : transform.position); }
		set {
			if (kind == "scale") {
				transform.localScale = value;
			} else if (isLocal) {
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
		}
	}

	void Update ()
	{
		if (kind == "shake") {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			begun = true;
			from = Current;
			to = new Vector3 (axes [0] ? to.x : from.x, axes [1] ? to.y : from.y, axes [2] ? to.z : from.z);
		}
		float t = duration <= 0 ? 1f : Math.Min (1f, (elapsed - delay) / duration);
		Current = from + (to - from) * t;
		if (t >= 1f) {
			Destroy (this);
		}
	}
}
