/*
 * Enemy bike that drives forward along world z at moveSpeed per second until something knocks it
 * out of that motion. Hit, Skid and HitByBike switch on gravity and free physics, then push and
 * spin the body with random forces. Hit and HitByBike also call Explosion, which shoves nearby
 * rigidbodies and spawns an effect. Other objects such as BikeCollision can reach the public
 * methods by name.
 */
using UnityEngine;

public class BikeEnemy : MonoBehaviour {
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	public float moveSpeed;
	public GameObject frontWheel, rearWheel;
	/// <summary>
	/// Once set, Update stops moving the bike and a later Player contact no longer triggers
	/// HitByBike.
	/// </summary>
	private bool hit;
	// Use this for initialization
	void Start () {
		thisTransform = transform;
		// These caches are filled in Start, so Hit, Skid, HitByBike and Explosion rely on Start
		// having run first.
		thisRigidbody = gameObject.rigidbody;
	}
	
	public void Hit()
	{
		// A kinematic body ignores AddForce, so the body is unfrozen before the forces below are
		// applied.
		thisRigidbody.useGravity = true;
		thisRigidbody.isKinematic = false;
		thisRigidbody.constraints = RigidbodyConstraints.None;
		Explosion();
		
		float xForce = Random.Range(15.0f,30.0f);
		float yForce = Random.Range(10.0f,20.0f);
		float zForce = Random.Range(10.0f,20.0f);
		
		rigidbody.AddForce(xForce,yForce,zForce);		
		// The torque reuses the force values with x and z scaled by 20.
		rigidbody.AddTorque(xForce *20,yForce,zForce *20);
		
		hit = true;
	}
	public void Skid()
	{
		// An int range of 0 to 3 gives 0, 1 or 2, so only one call in three makes the bike skid.
		// The other calls change nothing.
		int skidWheel = Random.Range(0,3);
		if(skidWheel == 1)
		{
			thisRigidbody.useGravity = true;
			thisRigidbody.isKinematic = false;
			thisRigidbody.constraints = RigidbodyConstraints.None;
		
			float xForce = Random.Range(15.0f,30.0f);
			float yForce = Random.Range(10.0f,20.0f);
			float zForce = Random.Range(10.0f,20.0f);
		
			rigidbody.AddForce(xForce,yForce,zForce);		
			rigidbody.AddTorque(xForce *20,yForce,zForce *400);		
		}
		else{
			return;
		}

	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.gameObject.tag == "Bullet" || other.collider.gameObject.tag == "Barrell")
		{
			Hit();
		}
		if(other.collider.gameObject.tag == "LightningGun")
		{
			Hit();
			
		}
		// Only a bike that has not already been hit reacts to the Player. It wrecks itself and
		// also sends HitByBike to the player object.
		if(other.collider.gameObject.tag == "Player" && !hit)
		{
			HitByBike();
			other.collider.gameObject.SendMessage("HitByBike");
		}
	}
	
	public void HitByBike()
	{
		hit = true;
		gameObject.tag = "Untagged";
		thisRigidbody.useGravity = true;
		thisRigidbody.isKinematic = false;
		Explosion();
		thisRigidbody.constraints = RigidbodyConstraints.None;
		thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		
		
		float xForce = Random.Range(15.0f,10.0f);
		float yForce = Random.Range(1.0f,2.0f);
		float zForce = Random.Range(10.0f,10.0f);
		
		rigidbody.AddForce(xForce,yForce,zForce*5);		
		rigidbody.AddTorque(xForce,yForce,zForce*10);	

		// Each wheel has its own one-in-three roll, so zero, one or both wheels may come off. A
		// freed wheel gets its own Rigidbody and loses its parent, so it falls separately.
		int detachFront = Random.Range(0,3);
		if(detachFront == 1)
		{
				frontWheel.AddComponent<Rigidbody>();
				frontWheel.transform.parent = null;
		} 
		
		int detachRear = Random.Range(0,3);
		if(detachRear == 1)
		{		
				rearWheel.AddComponent<Rigidbody>();
				rearWheel.transform.parent = null;
		}
	}
	
	public void Explosion()
	{
		// Every collider within 5 units that has a rigidbody gets an explosion force of 50, with
		// radius 10 and upward modifier 3. The spawned effect is removed after 2 seconds.
		Collider[] colliders = Physics.OverlapSphere(thisTransform.position, 5);
		
		foreach(Collider col in colliders)
		{
			if(col && col.rigidbody)
			{
				col.rigidbody.AddExplosionForce(50f, thisTransform.position, 10f, 3);
			}
		}
		
		GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
		explosion.transform.position = thisTransform.position;
		Destroy(explosion,2);
	}
	
	/// <summary>
	/// FrontWheel runs the full Hit before freeing its wheel. RearWheel only sets hit and frees its
	/// wheel, with no forces and no explosion.
	/// </summary>
	public void FrontWheel()
	{
		Hit();
				frontWheel.AddComponent<Rigidbody>();
				frontWheel.transform.parent = null;
	}
	public void RearWheel()
	{
		hit = true;
				rearWheel.AddComponent<Rigidbody>();
				rearWheel.transform.parent = null;
	}
	
	void Update () {
		if(!hit)
		{
			// Position is written directly rather than through the Rigidbody, so physics only
			// moves the bike once hit is set.
			thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y, thisTransform.position.z +moveSpeed*Time.deltaTime);
		}
	}
}
