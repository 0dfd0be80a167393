using UnityEngine;

public class WheelTurn : MonoBehaviour {
	
	public Transform thisTransform;
	
	// Use this for initialization
	void Start () {
	
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	// Spins 720 degrees, two full turns, per second about local X.
	thisTransform.Rotate(new Vector3(- 720 * Time.deltaTime, 0,0));
	
	}
}
