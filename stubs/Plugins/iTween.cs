// Stand-in for iTween: Hash, FadeTo and Stop only. A fade is an iTween component on its target,
// run by the engine's Update: after "delay" it takes the alpha of the object's and its children's
// renderer materials from where they are to "alpha" over "time" (scaled time) with "easeType"
// ("easeInCubic", "easeOutCubic", else linear), then sends "oncomplete" to "oncompletetarget"
// (default the target) and removes itself.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float alpha;
	float time;
	float delay;
	string easeType;
	string onComplete;
	GameObject onCompleteTarget;

	float elapsed;
	bool started;
	bool stopped;
	Renderer[] renderers;
	float[] fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		if (args.Length % 2 != 0) {
			Debug.LogError("iTween.Hash: odd number of arguments");
		}
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.alpha = ToFloat(Get(args, "alpha"));
		tween.time = ToFloat(Get(args, "time"));
		tween.delay = ToFloat(Get(args, "delay"));
		object ease = Get(args, "easeType");
		tween.easeType = ease != null ? ease.ToString() : null;
		object complete = Get(args, "oncomplete");
		tween.onComplete = complete != null ? complete.ToString() : null;
		GameObject completeTarget = Get(args, "oncompletetarget") as GameObject;
		tween.onCompleteTarget = completeTarget != null ? completeTarget : target;
	}

	// Ends the object's tweens; their oncomplete is not sent.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>()) {
			if (!tween.stopped) {
				tween.stopped = true;
				Destroy(tween);
			}
		}
	}

	private void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;

		if (!started) {
			started = true;
			renderers = GetComponentsInChildren<Renderer>();
			fromAlpha = new float[renderers.Length];
			for (int i = 0; i < renderers.Length; i++) {
				fromAlpha[i] = renderers[i].material != null ? renderers[i].material.color.a : 1f;
			}
		}

		float done = time > 0f ? Math.Min(1f, (elapsed - delay) / time) : 1f;
		float eased = Ease(done);
		for (int i = 0; i < renderers.Length; i++) {
			Renderer r = renderers[i];
			if (r == null || r.material == null) continue;
			Color c = r.material.color;
			r.material.color = new Color(c.r, c.g, c.b, fromAlpha[i] + (alpha - fromAlpha[i]) * eased);
		}

		if (done >= 1f) {
			// Marked first, so a Stop from the oncomplete handler leaves this one alone.
			stopped = true;
			if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null) {
				onCompleteTarget.SendMessage(onComplete);
			}
			Destroy(this);
		}
	}

	float Ease(float t)
	{
		if (easeType == "easeInCubic") return t * t * t;
		if (easeType == "easeOutCubic") {
			t -= 1f;
			return t * t * t + 1f;
		}
		return t;
	}

	// Keys are matched without regard to case ("easeType" or "easetype").
	static object Get(Hashtable args, string name)
	{
		if (args == null) return null;
		foreach (DictionaryEntry entry in args) {
			if (string.Equals(entry.Key as string, name, StringComparison.OrdinalIgnoreCase)) return entry.Value;
		}
		return null;
	}

	static float ToFloat(object value)
	{
		return value != null ? Convert.ToSingle(value, CultureInfo.InvariantCulture) : 0f;
	}
}
