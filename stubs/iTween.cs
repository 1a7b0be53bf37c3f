// Stand-in for the iTween asset: Hash, ScaleTo (once or ping-pong) and Stop, headless.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time = 1, elapsed;
	bool pingPong;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Scales the object's localScale towards x, y (and z) over time.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		Vector3 s = target.transform.localScale;
		t.from = s;
		t.to = new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z));
		t.time = Get(args, "time", 1);
		t.pingPong = "pingPong".Equals(args["looptype"]);
	}

	static float Get(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	public static void Stop(GameObject target)
	{
		while (target.GetComponent<iTween>() is iTween t) DestroyImmediate(t);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		// Progress here is linear in time, unlike iTween itself, which eases ScaleTo with
		// easeOutExpo unless the arguments name another easetype.
		float p = elapsed / time;
		if (pingPong)
		{
			p %= 2;
			if (p > 1) p = 2 - p;
		}
		else if (p >= 1)
		{
			p = 1;
			Destroy(this);
		}
		transform.localScale = from + (to - from) * p;
	}
}
