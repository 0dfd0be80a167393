/*
 * Creates scene objects in code. Obj makes a named, tagged object, places it under an optional
 * parent and sets its local position. Every other helper starts from Obj and adds one component
 * (renderer, collider, text, sound or camera) or returns a bare point. Box builds on Art, so each
 * box has both a renderer and a collider.
 */
using UnityEngine;

// Lays out the scenes' objects as the editor would, with blank placeholder art.
public static class Build {
	/// <summary>
	/// Every object that Art creates shares this one material instance.
	/// </summary>
	static Material blank = new Material("blank");

	public static GameObject Obj(string name, Transform parent, Vector3 local, string tag = "Untagged"){
		GameObject g = new GameObject(name);
		g.tag = tag;
		// The object is parented before its position is set, so the position is read relative to
		// the parent. With no parent it is a world position.
		if(parent != null) g.transform.SetParent(parent, false);
		g.transform.localPosition = local;
		return g;
	}

	public static GameObject Art(string name, Transform parent, Vector3 local, string tag = "Untagged"){
		GameObject g = Obj(name, parent, local, tag);
		g.AddComponent<Renderer>().material = blank;
		return g;
	}

	public static GameObject Box(string name, Transform parent, Vector3 local, Vector3 size, string tag = "Untagged", bool trigger = false){
		GameObject g = Art(name, parent, local, tag);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	public static TextMesh Text(string name, Transform parent, Vector3 local, string text = ""){
		TextMesh mesh = Obj(name, parent, local).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	public static AudioSource Sound(string name, Transform parent, string clip = null){
		AudioSource source = Obj(name, parent, Vector3.zero).AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	public static Transform Point(string name, Transform parent, Vector3 local){
		return Obj(name, parent, local).transform;
	}

	public static GameObject Prefab(GameObject root){
		Engine.MakePrefab(root);
		return root;
	}

	public static Camera Camera(string name, Transform parent, Vector3 local, Vector3 euler, string tag){
		GameObject g = Obj(name, parent, local, tag);
		g.transform.localRotation = Quaternion.Euler(euler);
		return g.AddComponent<Camera>();
	}
}
