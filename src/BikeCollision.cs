using UnityEngine;

public class BikeCollision : MonoBehaviour {

	public string methodToInvoke;
	public BikeEnemy bikeController;
	
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision other)
	{
	
		if(other.collider.gameObject.tag == "Bullet")
		{
			// Sends to a method named in the Inspector, passing 0.0f. This part then falls and is
			// removed after 3 seconds.
			bikeController.SendMessage(methodToInvoke, 0.0f);
			gameObject.rigidbody.useGravity = true;
			Destroy(gameObject,3);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
