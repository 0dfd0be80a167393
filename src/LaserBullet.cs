/*
 * Moves the bullet forward along thisTransform at bulletSpeed, aimed by TargetPosition. The bullet
 * is destroyed after two seconds or on any collision.
 */
using UnityEngine;

public class LaserBullet : MonoBehaviour {

	public Transform thisTransform;
	public float bulletSpeed;
	public bool manualOveride;
	public Transform manualTarget;
	
	void Start () {
		Destroy(gameObject, 2);
		if(manualOveride)
		{
		TargetPosition(manualTarget.position);
		}
	}
	
	public void TargetPosition (Vector3 target){
		thisTransform.LookAt(target);
	}
	
	
	void OnBecameInvisible(){
		
		// Manually aimed bullets survive leaving the camera and end only on the timer or a
		// collision.
		if(!manualOveride)
		{
		Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter ( Collision other  ){
		Destroy(gameObject);
	}
	
	void Update () {
	
	thisTransform.Translate(Vector3.forward * bulletSpeed * Time.deltaTime);
	}
}
