// Stand-in for iTween, written here from the game's calls; not the library. Each tween is a script
// on its object that moves a value to its target over "time" after "delay", in scaled time unless
// "ignoretimescale" is true, loops while "looptype" asks, and at its end sends "oncomplete" to
// "oncompletetarget" (by default its own object). Keys are read in any case; enums may come as names.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeInBack, easeOutBack, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	Hashtable args;
	Func<Action<float>> begin;
	Action<float> apply;
	float clock, delay, time;
	bool back;

	public static Hashtable Hash (params object[] pairs) {
		var hash = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
		return hash;
	}

	/// <summary>
	/// Only the "position" key is read, in world space; iTween's MoveTo also accepts separate x, y
	/// and z values, a path and islocal.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		Launch(target, args, a => {
			Vector3 from = target.transform.position, to = (Vector3)a["position"];
			return t => target.transform.position = Vector3.Lerp(from, to, t);
		});
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch(target, args, a => {
			Vector3 from = target.transform.localScale, to = (Vector3)a["scale"];
			return t => target.transform.localScale = Vector3.Lerp(from, to, t);
		});
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Launch(target, args, a => {
			Vector3 from = target.transform.rotation.eulerAngles, to = (Vector3)a["rotation"];
			return t => target.transform.rotation = new Quaternion(Vector3.Lerp(from, to, t));
		});
	}

	/// <summary>
	/// Only Color values are tweened here, and each step is sent to the onupdate message; iTween's
	/// ValueTo also tweens floats, vectors and rects.
	/// </summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		Launch(target, args, a => {
			Color from = (Color)a["from"], to = (Color)a["to"];
			return t => target.SendMessage((string)a["onupdate"], Color.Lerp(from, to, t));
		});
	}

	public static void ShakePosition (GameObject target, Hashtable args) {
		var random = new System.Random(1);
		Launch(target, args, a => {
			Vector3 origin = target.transform.position;
			Vector3 amount = new Vector3(Number(a, "x", 0), Number(a, "y", 0), Number(a, "z", 0));
			return t => target.transform.position = origin + new Vector3(
				amount.x * (float)(random.NextDouble() * 2 - 1), amount.y * (float)(random.NextDouble() * 2 - 1), amount.z * (float)(random.NextDouble() * 2 - 1)) * (1 - t);
		}, EaseType.linear);
	}

	/// <summary>
	/// Only volume is tweened, and only on the target's own AudioSource; iTween's AudioTo also
	/// takes pitch and an audiosource key.
	/// </summary>
	public static void AudioTo (GameObject target, Hashtable args) {
		Launch(target, args, a => {
			var audio = target.GetComponent<AudioSource>();
			float from = audio.volume, to = Number(a, "volume", from);
			return t => audio.volume = Mathf.Lerp(from, to, t);
		});
	}

	public static void Stop (GameObject target) {
		for (iTween tween; (tween = target.GetComponent<iTween>()) != null; ) Destroy(tween);
	}

	static void Launch (GameObject target, Hashtable given, Func<Hashtable, Action<float>> begin, EaseType ease = EaseType.easeOutExpo) {
		var args = new Hashtable(given, StringComparer.OrdinalIgnoreCase);
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.begin = () => { var apply = begin(args); var e = Pick(args, "easetype", ease); return t => apply(Ease(e, t)); };
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
	}

	void Update () {
		clock += args["ignoretimescale"] is true ? Time.unscaledDeltaTime : Time.deltaTime;
		if (clock < delay) return;
		if (apply == null) apply = begin();
		float t = time > 0 ? Mathf.Clamp01((clock - delay) / time) : 1;
		apply(back ? 1 - t : t);
		if (t < 1) return;
		var loop = Pick(args, "looptype", LoopType.none);
		if (loop == LoopType.none) {
			Destroy(this);
			if (args["oncomplete"] is string message) ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage(message, args["oncompleteparams"]);
			return;
		}
		clock = delay;
		if (loop == LoopType.pingPong) back = !back;
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	static T Pick<T> (Hashtable args, string key, T otherwise) where T : struct, Enum {
		return args[key] == null ? otherwise : args[key] is T value ? value : Enum.Parse<T>((string)args[key], true);
	}

	static float Ease (EaseType ease, float t) {
		const float c = 1.70158f;
		switch (ease) {
			case EaseType.linear: return t;
			case EaseType.easeInBack: return t * t * ((c + 1) * t - c);
			case EaseType.easeOutBack: t -= 1; return 1 + t * t * ((c + 1) * t + c);
			default: return t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
		}
	}
}
