/*
 * Floor tile for the electric chamber. ElectricFloorChamber sends StartCharging to mark a tile
 * electric, and later reads isElectric on the tile under the subject. A Player entering is sent
 * DisableTurning. A bullet, oil gun, lightning gun or Invincible object switches the tile to
 * electric_off.
 */
using UnityEngine;

public class ElectricFloorTile : MonoBehaviour {
	
	public bool isElectric;
	public Renderer tileRenderer;
	public Material electric_off;
	
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		
		
		if(other.gameObject.tag == "Player")
		{
			other.gameObject.SendMessage("DisableTurning",0.0f);
		}

		
		if(other.gameObject.tag == "Bullet" || other.gameObject.tag == "Invincible" || other.gameObject.tag == "OilGun" || other.gameObject.tag == "LightningGun")
		{
			tileRenderer.material = electric_off;
			// This removes the script, not the tile, so the collider stays. GetComponent then
			// returns null, which the chamber treats as a safe tile.
			Destroy(this);
		}
	}
		
	public void StartCharging()
	{
		isElectric = true;
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
