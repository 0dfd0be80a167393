/*
 * Each frame orbits sphere around rotator's position about the world up axis at rotationSpeed
 * degrees per second. Start may push sphere back a random 2 to 4 units in z, and the first Bullet
 * hit reverses direction.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

	public Transform sphere;
	public Transform rotator;
	int distanceFromCenter;
	public float rotationSpeed;

	public bool rotationSwitched = false;
	public bool setPosition = false;


	// Use this for initialization
	void Start () {

		if(!setPosition){
				distanceFromCenter = Random.Range(2, 5);
				sphere.position = new Vector3(sphere.position.x, sphere.position.y, sphere.position.z-distanceFromCenter);
			}
	}

	void OnCollisionEnter(Collision other){
	
		if(other.collider.gameObject.tag == "Bullet" && !rotationSwitched){
			SwitchRotation();
		}
	}

	void SwitchRotation(){
	
		rotationSwitched = true;
		// Same as negating the speed: 30 - 60 gives -30.
		rotationSpeed = rotationSpeed - rotationSpeed*2;
	}
	
	// Update is called once per frame
	void Update () {
	
		sphere.RotateAround(rotator.position, Vector3.up, rotationSpeed*Time.deltaTime);
	}
}
