// Stand-in for iTween, the tweening asset: MoveTo moves the local "y" there over one second.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum LoopType { none }
	float from, to, passed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localPosition.y;
		// Other keys are ignored; iTween honours keys such as "time", "easetype" and "islocal".
		tween.to = Convert.ToSingle(args["y"]);
	}

	void Update ()
	{
		passed += Time.deltaTime;
		Vector3 p = transform.localPosition;
		p.y = Mathf.Lerp(from, to, passed);
		transform.localPosition = p;
		if (passed >= 1)
			Destroy(this);
	}
}
