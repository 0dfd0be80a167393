using UnityEngine;

/// <summary>
/// An unqualified Animation in global-namespace scripts resolves to this class, not
/// UnityEngine.Animation.
/// </summary>
public class Animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
