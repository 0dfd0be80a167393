/*
 * When a collider tagged LightningGun enters this trigger, spawns the Explosion resource here for
 * two seconds and destroys affectedObject.
 */
using UnityEngine;

public class LightningTrigger : MonoBehaviour {
	
	
	public GameObject affectedObject;
	
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.collider.gameObject.tag == "LightningGun") {
			Debug.Log("Hit");
			Explode();
			Destroy(affectedObject);
		}
	}
	
	void Explode () {
		GameObject explosionObject = Instantiate(Resources.Load("Explosion")) as GameObject;
		explosionObject.transform.position = transform.position;
		
		Destroy(explosionObject, 2f);
	}
	
	void Update () {
		
	}	
}
