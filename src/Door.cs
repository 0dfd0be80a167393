/*
 * Trigger that sends DoorHit by name to any object tagged Player that enters it.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	public bool open;
	
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			other.gameObject.SendMessage("DoorHit");
		}
	}

}
