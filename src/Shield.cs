using UnityEngine;

/// <summary>
/// Defines no behaviour; both Unity callbacks are empty.
/// </summary>
public class Shield : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
