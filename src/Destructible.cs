/*
 * When a bullet, oil gun or lightning gun collides with this object, it destroys affectedObject
 * and spawns the Resources "Explosion" prefab at this object's position.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {

	public GameObject affectedObject;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision other)
	{
		Debug.Log("Hit");
		
		if(other.collider.gameObject.tag == "Bullet" || other.collider.gameObject.tag == "OilGun" || other.collider.gameObject.tag == "LightningGun")
		{
			Destruct();
		}		
	}
	
	
	/// <summary>
	/// Only affectedObject is destroyed. This object stays in place unless it is the same object.
	/// </summary>
	public void Destruct()
	{
		Destroy(affectedObject);
		
		GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
		explosion.transform.position = transform.position;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
