using UnityEngine;

/// <summary>
/// Pickup box. A content code of 1 to 4 selects material contents[contains - 1], so contents needs
/// at least four entries.
/// </summary>
public class AmmoBox : MonoBehaviour {
	private Transform thisTransform;
	private PlayerTwo playerTwoManager;
	private Player playerManager;
	
	public TextMesh pickupText_rider;
	public int contains;
	
	public Transform boxTransform;
	public Renderer boxRenderer;
	public Material[] contents;

	// Use this for initialization
	void Start () {
		playerTwoManager = GameObject.FindWithTag("PlayerTwo").GetComponent<PlayerTwo>();
		// While the shield is up the rider is tagged "Invincible".
		playerManager = (GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("Invincible")).GetComponent<Player>();
		
		ChoosePickups();
	}
	
	void ChoosePickups()
	{
		// When player two has the laser and 150 ammo or less, reload is favoured. The int
		// range gives 0 to 99, so 81 rolls in 100 force code 1. Together with the 19% fallback,
		// the overall chance is about 86%.
		if(playerTwoManager.ammo <= 150 && playerTwoManager.weapon == PlayerTwo.CurrentWeapon.laser)
		{
			int ammoChance = Random.Range(0,100);
			if(ammoChance <= 80)
			{
				contains = 1;
				boxRenderer.material = contents[contains - 1];
			}
			else
			{
				// With an int argument the upper bound is exclusive, so this gives 1, 2, 3 or 4.
				contains = Random.Range(1,5);
				boxRenderer.material = contents[contains - 1];
			}
		}
		else
		{
			contains = Random.Range(1,5);
			boxRenderer.material = contents[contains - 1];
		}
	}
	
	void PickedUp()
	{
		if(contains == 1)
		{
			playerTwoManager.Reload();
		}
		else if(contains == 2)
		{
			playerManager.ActivateShield();
		}
		else if(contains == 3)
		{
			playerManager.Reload ();
		}
		
		else if(contains == 4)
		{
			ChooseWeapon();
		}
		
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only the player tags collect the box. A bullet destroys it without granting anything.
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "Invincible")
		{
			PickedUp();
		}
		
		if(other.gameObject.tag == "Bullet")
		{
			Explosion();
		}
	}

	void Explosion()
	{
		GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
		explosion.transform.position = transform.position;
		
		Destroy(gameObject);
	}
	
	void ShieldBox()
	{
		playerManager.ActivateShield();
	}
	
	void ChoosePower()
	{
		ShieldBox();
	}
	
	void ChooseWeapon()
	{
		OilGun();
	}
	
	void OilGun()
	{
		playerTwoManager.OilGun();
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 120 degrees per second around Y, independent of frame rate.
		boxTransform.Rotate(Vector3.up * 120*Time.deltaTime);
	}
}
