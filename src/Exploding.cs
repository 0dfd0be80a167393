/*
 * Turns a barrel into an explosion when a bullet, oil gun shot, lightning gun shot, bike enemy or
 * player runs into it, then destroys the barrel. Bullet and oil gun hits are reported to the
 * PlayerTwo component found by tag in Start. A player that bumps it is sent HitBarrel. Its
 * collider works only while the barrel is on camera, and setting explodeNow runs the explosion
 * once without destroying the barrel.
 */
using UnityEngine;

public class Exploding : MonoBehaviour {

	public float power;
	public float radius;
	public bool explodeNow;
	public bool hit;
	public PlayerTwo playerTwoController;

	void Start () {
		playerTwoController = GameObject.FindWithTag("PlayerTwo").GetComponent<PlayerTwo>();
	}

	void OnCollisionEnter ( Collision other  ){
		if(other.collider.gameObject.tag == "Bullet" || other.collider.gameObject.tag == "BikeEnemy" || other.collider.gameObject.tag == "Player" || other.collider.gameObject.tag == "LightningGun" || other.collider.gameObject.tag == "OilGun")
		{
			if (other.collider.gameObject.tag == "Bullet" || other.collider.gameObject.tag == "OilGun")
			{
				gameObject.tag = "Untagged";
				playerTwoController.ShotBarrel();
				hit = true;
			}
			else if(other.collider.gameObject.tag == "LightningGun")
			{
				hit = true;
				gameObject.tag = "Untagged";
			}
			// hit is set only by the shot branches above, so a player gets HitBarrel only when no
			// shot has already marked this barrel.
			if(other.collider.gameObject.tag == "Player" && !hit)
			{
				other.collider.gameObject.SendMessage("HitBarrel");
			}
			Explosion();
			Destroy(gameObject);
		}
	}

	void  OnBecameVisible (){
		gameObject.collider.enabled = true;	
	}

	void  OnBecameInvisible (){
		gameObject.collider.enabled = false;
		
	}

	void Explosion(){
		GameObject explode =  Instantiate(Resources.Load("Explosion")) as GameObject;
		explode.transform.position = transform.position;
		
		Vector3 explodePos = transform.position;
		// Bike enemies in range are only logged; power is not applied to anything here.
		Collider[] colliders = Physics.OverlapSphere(explodePos,radius);
		print(colliders.Length);
		foreach (Collider col in colliders )
		{
			if(col.rigidbody != null && col.rigidbody.gameObject.tag == "BikeEnemy")
			{
				Debug.Log("BikeInRange");
			}
		}
	}
	
	void Update () {
		if(explodeNow)
		{
			explodeNow = false;
			Explosion();
		}
	}
}
