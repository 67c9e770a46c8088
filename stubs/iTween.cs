// Small working replacement for the iTween tweening library, which no registry serves: a tween is
// a behaviour on its target that moves, scales or shakes it over "time" seconds, then removes
// itself and sends "onComplete". Every ease type runs linear, and loop types are not played.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBounce }
	public enum LoopType { pingPong }

	static System.Random random = new System.Random();
	char kind;
	Hashtable args;
	bool local;
	Vector3 from, to;
	float time, elapsed;

	/// <summary>Pairs of key and value; keys are read without regard to case.</summary>
	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, 'm'); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, 's'); }
	/// <summary>Shakes by up to the x, y and z amounts, then puts the object back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, args, 'k'); }

	/// <summary>Ends the target's tweens without their onComplete.</summary>
	public static void Stop(GameObject target) {
		foreach (var tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
	}

	static void Add(GameObject target, Hashtable args, char kind) {
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.local = args["islocal"] is true;
		tween.time = args["time"] == null ? 1 : Convert.ToSingle(args["time"]);
		tween.from = kind == 's' ? target.transform.localScale : tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = args["position"] is Vector3 position ? position : kind == 'k' ? new Vector3() : tween.from;
		if (args["x"] != null) tween.to.x = Convert.ToSingle(args["x"]);
		if (args["y"] != null) tween.to.y = Convert.ToSingle(args["y"]);
		if (args["z"] != null) tween.to.z = Convert.ToSingle(args["z"]);
	}

	void Update() {
		elapsed += Time.deltaTime;
		float part = Math.Min(elapsed / time, 1);
		var value = kind != 'k' ? from + (to - from) * part
			: part < 1 ? from + new Vector3(Shake(to.x), Shake(to.y), Shake(to.z)) : from;
		if (kind == 's') transform.localScale = value;
		else if (local) transform.localPosition = value;
		else transform.position = value;
		if (part < 1) return;
		Destroy(this);
		var message = args["oncomplete"] as string;
		if (!string.IsNullOrEmpty(message)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
	}

	static float Shake(float amount) => amount * (float)(random.NextDouble() * 2 - 1);
}
