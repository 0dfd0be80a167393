/*
 * On start, shifts the target along x by moveDistance times a random step from 0 to maxDistance
 * inclusive (e.g. 4 × 2 = 8), then optionally reparents it under the object tagged Parentless.
 */
using UnityEngine;

public class ObjectPlacement : MonoBehaviour {
	
	
	public int moveDistance;
	public int maxDistance;
	public bool detachParent;
	public Transform objectToMove;
	// Use this for initialization
	void Start () {
		PlaceObject();
	}
	
	void PlaceObject () {
		int moveDir =Random.Range(0, maxDistance + 1);
		objectToMove.position = new Vector3(objectToMove.position.x + moveDistance * moveDir, objectToMove.position.y, objectToMove.position.z);
		
		if(detachParent){
			GameObject  deParent = GameObject.FindWithTag("Parentless");
			objectToMove.parent = deParent.transform;
		}
	}
	
	void Update () {
	
	}
}
