using UnityEngine;

public class RiderShot : MonoBehaviour {

	private Transform thisTransform;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		// The shot removes itself after 3 seconds, or about 150 units of travel at 50 per second.
		Destroy(gameObject,3);
	}
	
	// Update is called once per frame
	void Update () {
		thisTransform.Translate(Vector3.forward * 50 * Time.deltaTime);
	}
}
