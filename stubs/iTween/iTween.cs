// A small working replacement for iTween: each tween is a component, linear over its "time".
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {

	static Random random = new Random ();
	string method;
	Hashtable args;
	float elapsed;
	Vector3 from;

	public static Hashtable Hash (params object[] keysAndValues) {
		Hashtable table = new Hashtable ();
		for (int index = 0; index < keysAndValues.Length; index += 2)
			table[keysAndValues[index]] = keysAndValues[index + 1];
		return table;
	}

	public static iTween MoveTo (GameObject target, Hashtable args) {
		return Launch (target, "move", args);
	}

	public static void ShakePosition (GameObject target, Hashtable args) {
		Launch (target, "shake", args);
	}

	public static void RotateAdd (GameObject target, Hashtable args) {
		Launch (target, "rotate", args);
	}

	public static void AudioTo (GameObject target, float volume, float pitch, float time) {
		Launch (target, "audio", Hash ("volume", volume, "pitch", pitch, "time", time));
	}

	static iTween Launch (GameObject target, string method, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.method = method;
		tween.args = args;
		return tween;
	}

	void Start () {
		from = method == "rotate" ? transform.eulerAngles : method == "audio" ? new Vector3 (audio.volume, audio.pitch, 0) : Local () ? transform.localPosition : transform.position;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float percent = Math.Min (elapsed / Value ("time", 1), 1);
		Vector3 position = Local () ? transform.localPosition : transform.position;
		Vector3 amount = new Vector3 (Value ("x", 0), Value ("y", 0), Value ("z", 0));
		if (method == "rotate")
			transform.eulerAngles = from + amount * percent;
		else if (method == "audio") {
			audio.volume = from.x + (Value ("volume", 1) - from.x) * percent;
			audio.pitch = from.y + (Value ("pitch", 1) - from.y) * percent;
		} else if (method == "shake")
			position = from + amount * ((float)(random.NextDouble () * 2 - 1) * (1 - percent));
		else if (args.Contains ("path")) {
			Transform[] points = (Transform[])args["path"];
			float place = percent * (points.Length - 1);
			int index = Math.Min ((int)place, points.Length - 2);
			// Points are joined by straight segments here, whereas iTween's path follows a
			// smoothed curve through them.
			position = points[index].position + (points[index + 1].position - points[index].position) * (place - index);
		} else
			position = new Vector3 (Axis ("x", from.x, position.x, percent), Axis ("y", from.y, position.y, percent), Axis ("z", from.z, position.z, percent));
		if (method == "move" || method == "shake")
			if (Local ())
				transform.localPosition = position;
			else
				transform.position = position;
		if (percent < 1)
			return;
		// Only "loop" repeats; iTween's "pingpong" ends here just like "none".
		if ((string)args["looptype"] == "loop")
			elapsed = 0;
		else
			Destroy (this);
	}

	bool Local () {
		return args.Contains ("islocal") && (bool)args["islocal"];
	}

	float Value (string key, float otherwise) {
		return args.Contains (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	float Axis (string key, float start, float current, float percent) {
		return args.Contains (key) ? start + (Value (key, 0) - start) * percent : current;
	}
}

// A named tween that the scene sets up: here always a MoveTo.
public class iTweenEvent : MonoBehaviour {

	public string tweenName;
	public bool playAutomatically;
	public Hashtable values;
	iTween tween;

	public static iTweenEvent GetEvent (GameObject obj, string name) {
		return obj.components.OfType<iTweenEvent> ().First (each => each.tweenName == name);
	}

	void Start () {
		if (playAutomatically)
			Play ();
	}

	public void Play () {
		tween = iTween.MoveTo (gameObject, values);
	}

	public void Stop () {
		if (tween)
			Destroy (tween);
	}
}
