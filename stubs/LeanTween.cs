// Stand-in for LeanTween, the tweening asset: tweens a value over the given seconds of game time, loops pingPong,
// then calls the OnComplete action. Every ease is linear here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType { easeInCubic, easeSpring, pingPong }

public class LTDescr {
	internal float time, passed;
	internal Action<float> apply;
	internal Action onComplete;
	internal bool pingPong;

	public LTDescr setEase (LeanTweenType easeType) { return this; }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setLoopType (LeanTweenType loopType) { pingPong = loopType == LeanTweenType.pingPong; return this; }
}

public class LeanTween : MonoBehaviour {
	static LeanTween runner;    //the scene's tweening object
	List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr scale (GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localScale;
		return Add(time, f => t.localScale = Vector3.Lerp(from, to, f));
	}

	public static LTDescr move (RectTransform rectTrans, Vector3 to, float time)
	{
		Vector3 from = rectTrans.anchoredPosition3D;
		return Add(time, f => rectTrans.anchoredPosition3D = Vector3.Lerp(from, to, f));
	}

	public static LTDescr color (RectTransform rectTrans, Color to, float time)
	{
		Image image = rectTrans.GetComponent<Image>();
		Color from = image.color;
		return Add(time, f => image.color = Color.Lerp(from, to, f));
	}

	static LTDescr Add (float time, Action<float> apply)
	{
		// Once the runner's object is no longer among the engine's objects, a fresh runner with an
		// empty list is made, so unfinished tweens are not carried over; LeanTween keeps one
		// ~LeanTween object across scene loads.
		if (runner == null || !Engine.objects.Contains(runner.gameObject))
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr d = new LTDescr { time = time, apply = apply };
		runner.tweens.Add(d);
		return d;
	}

	void Update ()
	{
		foreach (LTDescr d in tweens.ToList())
		{
			d.passed += Time.deltaTime;
			d.apply(d.pingPong ? Mathf.PingPong(d.passed / d.time, 1) : d.passed / d.time);
			if (!d.pingPong && d.passed >= d.time)
			{
				tweens.Remove(d);
				if (d.onComplete != null)
					d.onComplete();
			}
		}
	}
}
