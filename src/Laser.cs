using UnityEngine;

public class Laser : MonoBehaviour {

	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "Player")
		{
		other.gameObject.SendMessage("LaserHit");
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
	
	
	void Update () {
	
	}
}
