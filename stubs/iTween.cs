// Replacement for the iTween tweening plug-in, written from the game's calls: each call adds a
// tween to the object, and the engine's frames drive it. Every ease type runs linearly.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		spring,
		easeOutBack
	}

	string kind;
	Hashtable args;
	float created;
	bool begun;
	bool done;
	Vector3[] points;
	float fromAlpha;

	/// <summary>Pairs of key and value; keys are matched in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale");
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "fade");
	}

	/// <summary>Removes the object's tweens at once.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList())
		{
			tween.destroyed = true;
			target.components.Remove(tween);
		}
	}

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.created = Time.time;
	}

	float Number(string key, float otherwise)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool Local
	{
		get { return args.Contains("islocal") && (bool)args["islocal"]; }
	}

	Vector3 Current
	{
		get { return kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position; }
	}

	/// <summary>
	/// Where it starts is read when it begins, after its delay, so a tween added while the object
	/// was inactive has already set its end values by then.
	/// </summary>
	void Begin()
	{
		Vector3 from = Current, to = from;
		if (args.Contains("position"))
			to = (Vector3)args["position"];
		to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
		points = args.Contains("path") ? (Vector3[])args["path"] : new[] { from, to };
		fromAlpha = GetComponentsInChildren<Renderer>().Select(r => r.material.color.a).DefaultIfEmpty(1).First();
	}

	void Update()
	{
		float elapsed = Time.time - created - Number("delay", 0), time = Number("time", 1);
		if (done || elapsed < 0)
			return;
		if (!begun)
			Begin();
		begun = true;
		float p = time > 0 ? Math.Min(elapsed / time, 1) : 1;
		if (kind == "fade")
		{
			foreach (Renderer r in GetComponentsInChildren<Renderer>())
				r.material.color.a = fromAlpha + (Number("alpha", 0) - fromAlpha) * p;
		}
		else if (kind == "scale")
			transform.localScale = Along(p);
		else if (Local)
			transform.localPosition = Along(p);
		else
			transform.position = Along(p);
		if (p < 1)
			return;
		done = true;
		Destroy(this);
		if (args.Contains("oncomplete"))
			((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
	}

	/// <summary>The point at fraction p of the way along the points, by length.</summary>
	Vector3 Along(float p)
	{
		float total = 0, left;
		for (int i = 1; i < points.Length; i++)
			total += Vector3.Distance(points[i - 1], points[i]);
		left = p * total;
		for (int i = 1; i < points.Length; i++)
		{
			float length = Vector3.Distance(points[i - 1], points[i]);
			if (left <= length && length > 0)
				return points[i - 1] + (points[i] - points[i - 1]) * (left / length);
			left -= length;
		}
		return points[points.Length - 1];
	}
}
