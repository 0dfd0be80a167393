// Stand-in for the iTween tweening plug-in: each tween moves, turns, scales or shakes its object over the frames,
// after its delay, over its time or at its speed, then sends oncomplete to that object.
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour {

	string kind;
	Hashtable args;
	float delay, duration, elapsed, done;
	bool begun, self;
	Vector3 from, to, offset;
	Quaternion fromRotation, toRotation;

	/// <summary>
	/// An odd last value is dropped silently; iTween logs an error and returns null for an odd
	/// count.
	/// </summary>
	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args){ Launch(target, "MoveTo", args); }
	public static void MoveBy(GameObject target, Hashtable args){ Launch(target, "MoveBy", args); }
	public static void MoveAdd(GameObject target, Hashtable args){ Launch(target, "MoveAdd", args); }
	public static void ScaleTo(GameObject target, Hashtable args){ Launch(target, "ScaleTo", args); }
	public static void LookTo(GameObject target, Hashtable args){ Launch(target, "LookTo", args); }
	public static void RotateTo(GameObject target, Hashtable args){ Launch(target, "RotateTo", args); }
	public static void ShakePosition(GameObject target, Hashtable args){ Launch(target, "ShakePosition", args); }

	static void Launch(GameObject target, string kind, Hashtable args){
		// Each call adds a tween with no check against running ones; iTween checks a new tween
		// against those of the same type on the object.
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", args, 0);
	}

	static float Number(string key, Hashtable args, float fallback){
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static Vector3 Point(object value){
		return value is Transform ? ((Transform)value).position : (Vector3)value;
	}

	Vector3 Amount(){
		return args.Contains("amount") ? (Vector3)args["amount"] : new Vector3(Number("x", args, 0), Number("y", args, 0), Number("z", args, 0));
	}

	void Begin(){
		begun = true;
		string space = args.Contains("space") ? args["space"] + "" : "";
		self = kind == "MoveBy" ? space != "world" : space == "local" || space == "self";
		if(kind == "MoveTo"){
			from = self ? transform.localPosition : transform.position;
			to = Point(args["position"]);
		} else if(kind == "ScaleTo"){
			from = transform.localScale;
			to = (Vector3)args["scale"];
		} else if(kind == "LookTo"){
			fromRotation = transform.rotation;
			toRotation = Quaternion.LookRotation(Point(args["looktarget"]) - transform.position);
		} else if(kind == "RotateTo"){
			fromRotation = self ? transform.localRotation : transform.rotation;
			toRotation = Quaternion.Euler((Vector3)args["rotation"]);
		} else {
			to = Amount();
		}
		duration = args.Contains("speed") ? Vector3.Distance(from, to) / Number("speed", args, 1) : Number("time", args, 1);
	}

	float Ease(float t){
		// Names with InOut share one cosine curve and other non-linear names all get easeOutExpo;
		// iTween gives each ease type its own curve.
		string ease = args.Contains("easetype") ? args["easetype"] + "" : "easeOutExpo";
		if(ease == "linear") return t;
		if(ease.Contains("InOut")) return (1 - (float)Math.Cos(t * Math.PI)) / 2;
		return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
	}

	void Update(){
		if(delay > 0){
			delay -= Time.deltaTime;
			return;
		}
		if(!begun) Begin();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		Apply(t, Ease(t));
		if(t >= 1){
			Destroy(this);
			if(args.Contains("oncomplete")) gameObject.SendMessage(args["oncomplete"] + "", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Apply(float t, float e){
		if(kind == "MoveTo"){
			if(self) transform.localPosition = Vector3.Lerp(from, to, e); else transform.position = Vector3.Lerp(from, to, e);
		} else if(kind == "ScaleTo"){
			transform.localScale = Vector3.Lerp(from, to, e);
		} else if(kind == "LookTo" || (kind == "RotateTo" && !self)){
			transform.rotation = Quaternion.Lerp(fromRotation, toRotation, e);
		} else if(kind == "RotateTo"){
			transform.localRotation = Quaternion.Lerp(fromRotation, toRotation, e);
		} else if(kind == "ShakePosition"){
			transform.position = transform.position - offset;
			offset = t >= 1 ? Vector3.zero : Vector3.Scale(to, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - t);
			transform.position = transform.position + offset;
		} else {
			Vector3 step = to * (e - done);
			done = e;
			if(self) transform.Translate(step); else transform.position = transform.position + step;
		}
	}
}
