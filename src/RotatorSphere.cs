/*
 * Sends HitByBike to a Player-tagged object entering the trigger, and on a LightningGun-tagged one
 * spawns an explosion here and destroys itself.
 */
using UnityEngine;

public class RotatorSphere : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
	
		if(other.gameObject.tag == "Player"){
			
			other.gameObject.SendMessage("HitByBike");
		}
		
		if(other.gameObject.tag == "LightningGun"){
			
			Explosion();
			Destroy(gameObject);
		}
	}
	
	public void Explosion(){
		
		GameObject expl = Instantiate(Resources.Load("Explosion")) as GameObject;
		expl.transform.position = transform.position;
		// The explosion object is removed two seconds later.
		Destroy(expl, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
