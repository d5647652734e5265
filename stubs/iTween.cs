// Stand-in for the iTween tweening plug-in, not the plug-in itself: a small working tween written
// from the scripts' calls. Keys are matched without regard to case, every ease is linear, and
// numbers may come as int, float or double.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { MoveTo, ScaleTo, ScaleFrom }

	Kind kind;
	Hashtable args;
	float calledAt;
	float startedAt;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Moves to "position" (only x where "axis" is "x").
	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, Kind.MoveTo, args);
	}

	// Scales to "x" and "y".
	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, Kind.ScaleTo, args);
	}

	// Sets "x" and "y" when it starts, then goes back to the scale the object had then.
	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, Kind.ScaleFrom, args);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.calledAt = Time.time;
	}

	float Number(string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	Vector3 WithGiven(Vector3 v) {
		if (args.ContainsKey("x")) v.x = Number("x");
		if (args.ContainsKey("y")) v.y = Number("y");
		if (args.ContainsKey("z")) v.z = Number("z");
		return v;
	}

	void Begin() {
		begun = true;
		startedAt = Time.time;
		if (kind == Kind.MoveTo) {
			from = transform.position;
			to = (Vector3)args["position"];
			if ("x".Equals(args["axis"] as string, StringComparison.OrdinalIgnoreCase))
				to = new Vector3(to.x, from.y, from.z);
		}
		else if (kind == Kind.ScaleTo) {
			from = transform.localScale;
			to = WithGiven(from);
		}
		else {
			to = transform.localScale;
			from = WithGiven(to);
		}
	}

	void Apply(Vector3 v) {
		if (kind == Kind.MoveTo)
			transform.position = v;
		else
			transform.localScale = v;
	}

	void Update() {
		if (!begun) {
			if (Time.time < calledAt + Number("delay"))
				return;
			Begin();
		}
		float time = Number("time");
		float t = time > 0 ? (Time.time - startedAt) / time : 1;
		if ("pingPong".Equals(args["looptype"] as string, StringComparison.OrdinalIgnoreCase)) {
			t %= 2;
			Apply(Vector3.Lerp(from, to, t > 1 ? 2 - t : t));
			return;
		}
		Apply(Vector3.Lerp(from, to, t));
		if (t >= 1)
			Destroy(this);
	}
}
