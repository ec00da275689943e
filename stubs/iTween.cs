// Stand-in for the iTween tweening package: MoveTo (to x/y/z or along a path of transforms) and
// RotateTo move their object in a straight, even line over "time" after "delay", then send
// "oncomplete" to "oncompletetarget"; easing is not modelled.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }

	bool rotate;
	Hashtable args;
	float elapsed;
	Vector3[] points;
	Quaternion from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Add (target, args, false);
	public static void RotateTo (GameObject target, Hashtable args) => Add (target, args, true);

	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			Destroy (tween);
		}
	}

	// A new tween replaces the one of its kind that the object still runs.
	static void Add (GameObject target, Hashtable args, bool rotate) {
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			if (tween.rotate == rotate) {
				Destroy (tween);
			}
		}
		iTween added = target.AddComponent<iTween> ();
		added.rotate = rotate;
		added.args = args;
	}

	float Get (string key, float otherwise) => args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;

	Vector3 Axes (Vector3 v) => new Vector3 (Get ("x", v.x), Get ("y", v.y), Get ("z", v.z));

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0), time = Get ("time", 1);
		if (elapsed < delay) {
			return;
		}
		if (points == null) {
			from = transform.rotation;
			to = Quaternion.Euler (Axes (from.eulerAngles));
			points = new[] { transform.position, Axes (transform.position) };
			if (args["path"] is Transform[] path) {
				points = Array.ConvertAll (path, p => p.position);
			}
		}
		float t = time > 0 ? Mathf.Clamp01 ((elapsed - delay) / time) : 1;
		if (rotate) {
			transform.rotation = Quaternion.Lerp (from, to, t);
		} else {
			float along = t * (points.Length - 1);
			int i = Math.Min ((int)along, points.Length - 2);
			transform.position = points.Length == 1 ? points[0] : Vector3.Lerp (points[i], points[i + 1], along - i);
		}
		if (t >= 1) {
			Destroy (this);
			if (args["oncomplete"] is string method) {
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (method);
			}
		}
	}
}
