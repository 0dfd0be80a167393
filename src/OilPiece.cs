using UnityEngine;

public class OilPiece : MonoBehaviour {


	public bool onFire;
	public GameObject oilFire;
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	public void OnFire(){
		Debug.Log("On Fire");
		onFire = true;
		oilFire.active = true;
	}
	
	
	void OnTriggerEnter(Collider other){
		
		// burning oil explodes enemy bikes
		if(other.gameObject.tag == "BikeEnemy" && onFire == true){
			other.gameObject.SendMessage("Explosion");
		}
		
		// set on fire when shot
		if(other.gameObject.tag == "Bullet" || other.gameObject.tag == "LightningGun"){
			OnFire();
		}
		
		// player takes damage
		if(other.gameObject.tag == "Player" && onFire){
			// The short delay lets the fire show before the death sequence runs.
			other.gameObject.GetComponent<Player>().Invoke("FireKill", 0.2f);
		} else {
			
		}
	}
	
	// self removing object
	void OnBecameInvisible(){
      // Oil pieces live only while some camera renders them.
      Destroy(gameObject);
  	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
