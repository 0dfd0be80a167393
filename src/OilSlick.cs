using UnityEngine;

public class OilSlick : MonoBehaviour {

	public Transform thisTransform;
	public float bulletSpeed;

	// Use this for initialization
	
	void Start () {
	}
	
	/// <summary>
	/// Aims the slick so that Update's forward movement carries it toward the target point.
	/// </summary>
	public void TargetPosition(Vector3 target){
		thisTransform.LookAt(target);
	}
	
	void OnCollisionEnter(Collision other){
		// Any solid contact ends the slick; the spill itself is spawned separately by the shooter.
		Destroy(gameObject);
	}
	
	
		// self removing object
	void OnBecameInvisible(){
      Destroy(gameObject);
  	}
	
	// Update is called once per frame
	void Update () {
		thisTransform.Translate(Vector3.forward * bulletSpeed * Time.deltaTime);
	}
}
