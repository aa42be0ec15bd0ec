// Replacement for iTween, which no registry serves: RotateTo on the z angle, as ButtonRotation calls
// it. It runs as a component of the object that it turns, so it lives as long as that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { pingPong }

	public enum EaseType { linear }

	float from;
	float to;
	float time;
	float elapsed;
	bool pingPong;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
			hashtable[args[i]] = args[i + 1];
		return hashtable;
	}

	/// <summary>
	/// Turns the z angle to "z" over "time", linearly (the only "easetype" there is), and with
	/// "looptype" pingPong back and forth.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.eulerAngles.z;
		tween.to = tween.from + Mathf.DeltaAngle(tween.from, Convert.ToSingle(args["z"]));
		tween.time = Convert.ToSingle(args["time"]);
		tween.pingPong = Equals(args["looptype"], LoopType.pingPong);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		if(pingPong)
		{
			t %= 2;
			if(t > 1)
				t = 2 - t;
		}
		else if(t >= 1)
		{
			t = 1;
			Destroy(this);
		}
		Vector3 angles = transform.eulerAngles;
		transform.eulerAngles = new Vector3(angles.x, angles.y, from + (to - from) * t);
	}
}
