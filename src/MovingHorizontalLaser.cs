/*
 * When a Player-tagged collider enters, tweens laser linearly to endPoint over speed seconds; a
 * larger speed means a slower move.
 */
using UnityEngine;

public class MovingHorizontalLaser : MonoBehaviour {
	
	public Transform endPoint;
	public GameObject laser;
	public float speed = 0.5f;
	
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			MoveLaser();
		}
	}
	
	void MoveLaser () {
		iTween.MoveTo(laser, iTween.Hash("position", endPoint.position, "time", speed, "easetype", "linear"));
	}
	
	void Update () {
	
	}
}
