/*
 * Switches off physics collisions between objects on layer 12, applied once at start.
 */
using UnityEngine;

public class Ignore : MonoBehaviour {

	void Start () {
		Physics.IgnoreLayerCollision(12,12,true);
	}
	
	void Update () {
	
	}
}
