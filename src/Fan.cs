/*
 * Spins the fan while it is on and sweeps a capsule from the fan to p2 along the fan's up axis.
 * Each hit player gets FanHit, and each hit rigidbody is pushed along that axis. Touched toggles
 * the fan, and when it is off the spin winds down at half the rate.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

	public Transform fan;
	private float turnSpeed =  1f;
	public bool on;
	public float maxPower = 45f;
	public float powerAcc =  5f;
	public float fanForce = 5f;
	public float fanLength = 2f;
	public Transform p2;
	
	void Start () {
	
	}
	
	void Touched(){
		if(on)
		{
			on = false;
		}
		else{
			on = true;
		}
	}
	
	void Update () {
		if(on)
		{
		// The check runs before the add, so speed can end a little above maxPower.
		if(turnSpeed <=  maxPower)
		{
		turnSpeed += powerAcc*Time.deltaTime;
	
		}
		fan.Rotate(Vector3.up*turnSpeed*Time.deltaTime);
		Vector3 position = fan.position;
        Vector3 direction = fan.up ;
		RaycastHit[] hits = Physics.CapsuleCastAll (position, p2.position, 1, direction, fanLength);
		foreach (RaycastHit hit in hits) {
            
            if(hit.collider.gameObject.tag == "Player")
            {
            	hit.collider.gameObject.SendMessage("FanHit");
            }
            if(hit.collider.gameObject.rigidbody != null)
            {
            	hit.collider.gameObject.rigidbody.AddForce(fan.up *fanForce);
            }
        }	
		}
		else{
			// Winding down stops once turnSpeed drops below zero, so it can end slightly negative.
			if(turnSpeed >= 0)
			{
			turnSpeed -= (powerAcc/2)*Time.deltaTime;
	    	fan.Rotate(Vector3.up*turnSpeed*Time.deltaTime);
			}
		}
	}
}
