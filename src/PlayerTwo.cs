using UnityEngine;

public class PlayerTwo : MonoBehaviour {

	public Transform thisTransform;
	public Transform shootPoint;
	public LineRenderer aimLine;
	
	public GameObject playerTwo;
	
	
	public bool shooting;
	
	// ammo
	public int ammo = 300;
	public TextMesh ammoTextDisplay;
	public TextMesh ammoTextHeader;
	
	// sounds
	public AudioSource shootingsfx;
	
	// Cursors
	public Texture2D[] cursors;
	public Texture2D currentCursor;
	public bool inGame;
	
	public enum CurrentWeapon{
		laser = 0, oil = 1,
	}
	public CurrentWeapon weapon;
	
	public enum OilType{
		normal = 0, ignite = 1,
	}
	public OilType oilType;
	
	// Use this for initialization
	void Start () {
		// updates ammo text
		PlayAnimation();
		UpdateAmmoText();
	}
	
	public void Reset (){
		Reload ();
		UpdateAmmoText();
		playerTwo.animation.Play("Idle");
		shootingsfx.Stop();
	}
	// reloads and defines ammo
	public void Reload(){
		
		// Reload gives 500 laser shots, while the field default is 300 and the oil gun gets 200.
		ammo = 500;
		inGame = true;
		// current weapon is reloaded to laser
		if(weapon != CurrentWeapon.laser){
			weapon = CurrentWeapon.laser;
			ammoTextHeader.text = "Laser";
		}
		UpdateAmmoText();
		currentCursor = cursors[0];
	}
	
	// changes the oil type from normal oil to ignitable oil
	public void ShotBarrel(){
		if(weapon == CurrentWeapon.oil){
			if(oilType == OilType.normal){
				oilType = OilType.ignite;
			} 
		}
	}
		
	
	private void PlayAnimation(){
		playerTwo.animation.wrapMode = WrapMode.Loop;
		playerTwo.animation.Play("Idle");
	}
	
	// sets gun to laser after tutorial
	public void EndTutorial(){
		Reload();	
	}
	
	// oil gun has less ammo
	public void OilGun(){
		weapon = CurrentWeapon.oil;
		ammo = 200;
		ammoTextHeader.text = "Oil Gun";
		ammoTextDisplay.text = ammo + "";
	}
	// sets weapon to laser
	public void SwitchToLaser(){
		weapon = CurrentWeapon.laser;
		ammoTextHeader.text = "Laser";
	}
	// displays ammo
	public void UpdateAmmoText(){
		ammoTextDisplay.text = ammo + "";
	}
	
	// Update is called once per frame
	void Update () {
		
		Ray aimRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		thisTransform.LookAt(aimRay.GetPoint(100));
		// Keeps only the y and w parts of the rotation so the gunner turns only around the
		// vertical axis; the result is no longer a unit quaternion.
		thisTransform.rotation = new Quaternion(0.0f, thisTransform.rotation.y, 0.0f,thisTransform.rotation.w);
		
		// using the ammo level define the current crosshair image
		if(ammo >= 400){
			currentCursor = cursors[0];
		} else if (ammo <= 399 && ammo >= 300){
			currentCursor = cursors[1];
		} else if (ammo <= 299 && ammo >= 200){
			currentCursor = cursors[2];
		} else if (ammo <= 199 && ammo >= 100){
			currentCursor = cursors[3];
		} else if (ammo <= 99 && ammo >= 1){
			currentCursor = cursors[4];
		} else{
			
		}
		
		// The hotspot is a fixed pixel offset into the cursor image.
		Cursor.SetCursor(currentCursor, new Vector2(63, 16), CursorMode.Auto);
		
		RaycastHit hit;
		
		// Fires once per frame while held, so the rate of fire follows the frame rate.
		if(Input.GetMouseButton(0) && inGame == true){
			
			// Only aims that hit a collider within 100 units fire.
			if(Physics.Raycast(aimRay,out hit,100)){
		
				if(ammo > 0){
					// play animation and sound when shoot
					if(shooting != true){
						shooting = true;
						playerTwo.animation.Play("Shooting");
						shootingsfx.Play();
					}
					
					if(weapon == CurrentWeapon.laser){
						GameObject laser = (GameObject)Instantiate(Resources.Load("laser"));
						laser.transform.position = shootPoint.position;
						laser.GetComponent<LaserBullet>().TargetPosition(hit.point);
					} else if(weapon == CurrentWeapon.oil){
						GameObject slick = (GameObject)Instantiate(Resources.Load("OilSlick"));
						slick.transform.position = shootPoint.position;
						slick.GetComponent<OilSlick>().TargetPosition(hit.point);
						GameObject spill = (GameObject)Instantiate(Resources.Load("OilPiece"));
						// Each oil shot also leaves a spill at the hit point right away, without
						// waiting for the slick to arrive.
						spill.transform.position = hit.point;
						if(oilType == OilType.ignite){
							spill.GetComponent<OilPiece>().OnFire();
						}
					}
					ammo --;
					UpdateAmmoText();
				} else if(ammo <= 0 && weapon == CurrentWeapon.oil){
					Reload();
				}
			}
		}
		
		// when mouse up stop animation and sound
		// stop shooting
		if(Input.GetMouseButtonUp(0) && shooting == true){
			shooting = false;
			playerTwo.animation.Play("Idle");
			shootingsfx.Stop();
			// reset ignite
			if(weapon == CurrentWeapon.oil){
				if(oilType == OilType.ignite){
				oilType = OilType.normal;
				}
			}
		}
	}
}
