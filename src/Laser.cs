using UnityEngine;

public class Laser : MonoBehaviour {

	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		
		// The message also reaches the parents, so a chamber hears of a laser touching its subject.
		if(other.gameObject.tag == "Player")
		{
		other.gameObject.SendMessageUpwards("LaserHit");
		}
	
		if(other.gameObject.tag == "Cube")
		{
		// A Cube hitting the laser is replaced by an explosion, which is removed after 2 seconds.
		var explode =  Instantiate(Resources.Load("Explosion")) as GameObject;
		explode.transform.position = other.gameObject.transform.position;
		Destroy(explode,2);
		Destroy(other.gameObject);
		
		}
	}
	
	
	// Turns this laser off after delay seconds; LaserRun turns it on again.
	public void TurnOff(float delay){
		Invoke("SwitchOff", delay);
	}
	
	void SwitchOff(){
		gameObject.active = false;
	}
	
	void Update () {
	
	}
}
