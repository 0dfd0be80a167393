using UnityEngine;

public class BinMan : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Destroys anything entering the trigger, whatever its tag.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{		
		Destroy(other.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
