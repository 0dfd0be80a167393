/*
 * Shootable switch. A bullet, oil gun or lightning gun entering its trigger swaps in openMaterial
 * and reports doorNumber to doorManager. The manager uses that number as an index into its
 * doorButtonsHit array.
 */
using UnityEngine;

public class DoorButton : MonoBehaviour {

	public int doorNumber;
	public DoorManager doorManager;
	
	public Renderer buttonRenderer;
	public Material openMaterial;
	
	// Use this for initialization
	void Start () {
	}	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Bullet" || other.gameObject.tag == "OilGun"|| other.gameObject.tag == "LightningGun")
		{
			buttonRenderer.material = openMaterial;
			doorManager.DoorButtonShot(doorNumber);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
