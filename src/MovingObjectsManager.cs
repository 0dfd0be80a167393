/*
 * Started records the current position, and Reset moves the object back there.
 */
using UnityEngine;

public class MovingObjectsManager : MonoBehaviour {
	
	public Vector3 resetPosition;

	void Start () {
	
	}
	
	public void Started () {
		resetPosition = transform.position;
	}
	
	public void Reset () {
		transform.position = resetPosition;
	}
	
	void Update () {
	
	}
}
