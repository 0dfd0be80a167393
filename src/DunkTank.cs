using UnityEngine;

public class DunkTank : MonoBehaviour {

	public GameObject floor;
	// Use this for initialization
	void Start () {
	
	}
	
	public void StartKilling()
	{
		// Deactivating the floor also disables its collider, so anything standing on it falls.
		floor.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	

	
}
