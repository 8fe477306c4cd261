// Stand-in for iTween, the tweening plug-in: MoveTo, ScaleTo and FadeTo with the keys the game passes
// (x, y, z, alpha, time, delay; easetype is taken as linear). Each tween is a component on its target
// that runs frame by frame on scaled time: after its delay it starts from the value the object has
// then, and it ends exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	char kind;
	Hashtable args;
	double elapsed;
	bool begun;
	Vector3 from;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, 'm'); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, 's'); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, 'f'); }

	static void Launch(GameObject target, Hashtable args, char kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Get(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	/// <summary>The colour of the object's GUITexture, else of its GUIText's material.</summary>
	float alpha
	{
		get { return guiTexture != null ? guiTexture.color.a : gameObject.guiText.material.color.a; }
		set
		{
			Color c = guiTexture != null ? guiTexture.color : gameObject.guiText.material.color;
			c.a = value;
			if (guiTexture != null)
				guiTexture.color = c;
			else
				gameObject.guiText.material.color = c;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		double delay = Get("delay", 0), time = Get("time", 1);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = kind == 'm' ? transform.position : transform.localScale;
			fromAlpha = kind == 'f' ? alpha : 0;
		}
		float done = time <= 0 ? 1 : (float)Math.Min(1, (elapsed - delay) / time);
		if (kind == 'f')
		{
			float to = Get("alpha", fromAlpha);
			alpha = done >= 1 ? to : fromAlpha + (to - fromAlpha) * done;
		}
		else
		{
			Vector3 to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
			Vector3 now = done >= 1 ? to : from + (to - from) * done;
			if (kind == 'm')
				transform.position = now;
			else
				transform.localScale = now;
		}
		if (done >= 1)
			Destroy(this);
	}
}
