/*
 * Drives the rider's run: each running frame it adds distance, leans and slides the bike on
 * horizontal input, fires one shot per reload, and moves both the rider and the movingObjects root
 * forward. The barrel, bike, fire, laser, door and edge handlers each switch on rigidbody physics,
 * slow time and music, and call EndScreen. EndScreen rounds and stores the distance, updates the
 * best, and freezes time half a second later. The fire, bike, laser and door handlers also queue a
 * hint, based on per-cause death counts in PlayerPrefs, for the next run. StartGame captures the
 * start pose that Reset restores, so StartGame must run first; Reset also cancels the pending
 * freeze, shield, fire and pickup-text Invokes.
 */
using UnityEngine;

public class Player : MonoBehaviour {
		// Player Components
	// Collider
	
	private CapsuleCollider playerCollider;
	private Vector3 defaultColliderPosition;
	private float defaultColliderRadius;
	private float defaultColliderHeight;
	public float jumpColliderHeight;
	public float rollColliderHeight;
	public Vector3 rollColliderPosition;
	// Rigidbody
	private Rigidbody thisRigidbody;
	public GameObject animations;
	
	/// <summary>
	/// True while the rider is alive and moving; Update moves and scores only while it is set, and
	/// HitBarrel and HitByBike check it, so a second hit does nothing until Reset.
	/// </summary>
	public bool run;
	// Transforms
	private Transform thisTransform;
	
	// Level Object Variables
	// Pathway
	public float maxSpeed;
	/// <summary>
	/// Speed of movingObjects, applied each running frame separately from the rider's own maxSpeed.
	/// </summary>
	public float cameraSpeed;
	public float maxBoost;
	private Transform cameraTransform;
	/// <summary>
	/// While set, Update lowers maxSpeed by 10 per second until it is no longer positive.
	/// </summary>
	public bool dead;
	private float startAngle;
	public float maxturningAngle;
	public float turningSpeed;
	public Transform bikeTransform;
	public float bikeRotation;
	/// <summary>
	/// Current lean in degrees, clamped to ±45 while steering and eased back toward zero when there
	/// is no input.
	/// </summary>
	private float angle;
	public Transform movingObjects;
	
	public bool turningDisabled;
	/// <summary>
	/// Seconds chosen in DisableTurning; each bullet hit while locked subtracts 0.2 and lifts the
	/// lock early once it reaches zero.
	/// </summary>
	public float turningDisabledCooldown;
	public GameObject sparksParticle;
	
	public GameObject shield;
	
	/// <summary>
	/// Set by InOil and cleared by NotInOil and Reset.
	/// </summary>
	public bool inOil;
	public SmoothFollow lookAtScript;
	
	
	public Transform frontWheel;
	public Transform rearWheel;
	
	//score
	public float distanceTravelled;
	public TextMesh distanceText;
	public TextMesh bikerDisplayText;
	
	public GameObject fire;
	public bool inGame;
	/// <summary>
	/// Captured by StartGame and restored by Reset; rider shots also spawn at its x.
	/// </summary>
	private Vector3 startPosition;
	private Quaternion startRotation;
	
	public JukeBox musicManager;
	
	/// <summary>
	/// Four lines filled by EndScreen: a heading, this run's distance, a best label and the best
	/// value.
	/// </summary>
	public TextMesh[] endScreenText;
	public GameObject endScreen;
	
	/// <summary>
	/// Turned on in place of the main camera when the rider crashes; Reset swaps them back.
	/// </summary>
	public GameObject crashCamera;
	
	public Transform parentlessTransform;
	
	public TextMesh hintText;
	/// <summary>
	/// Set when a death writes a hint; Reset then shows that hint for two seconds and HideHintText
	/// clears the flag, so each hint appears once.
	/// </summary>
	private bool showHintText;
	
	public Animator bikeAnimator;
	
	public GameObject riderShot;
	
	/// <summary>
	/// Allows one shot per reload: Update clears it when firing, and Reload sets it again.
	/// </summary>
	public bool canShoot = true;
	
	public GameObject pickupText;
	public TextMesh pickupTextMesh;
	public Vector3 pickupTextPos;
	public AudioSource lightningSound;
	/// <summary>
	/// Keeps pickup banners from stacking; AnimatePickupText only runs while it is false.
	/// </summary>
	public bool textOnScreen;

	// Defines the Current State of the Rider
	public enum RiderState{
		HasGun = 0, NoGun = 1,
	}
	
	public RiderState riderState;
	
	public LevelBuilder builderScript;
		public TestGame leaderboardManager;
	
	/// <summary>
	/// Undoes any slow motion or StopTime freeze that is still in effect when a level loads.
	/// </summary>
	void OnLevelWasLoaded(){
		Time.timeScale = 1.0f;
	}
	
	// Use this for initialization
	void Start () {
		// An unset flag reads as 0, so on the first launch any saved best is posted to the
		// leaderboard once and the flag is set to stop reposting.
		if(PlayerPrefs.GetInt("PlayedBefore") == 0){
			float savedBest = PlayerPrefs.GetFloat("DistanceTravelled");
			if(savedBest >0){
				leaderboardManager.PostScore(savedBest);
			}			
			// set true
			PlayerPrefs.SetInt("PlayedBefore",1);
			
			
		}
		
		// make sure its blank
		bikerDisplayText.text = string.Empty;
		// sparks is off
		sparksParticle.SetActive(false);
		// get player collider and variables on start
		playerCollider = gameObject.GetComponent<CapsuleCollider>();
		// The collider's default shape is read once here.
		defaultColliderPosition = playerCollider.center;
		defaultColliderRadius = playerCollider.radius;
		defaultColliderHeight = playerCollider.height;
		// get components
		thisRigidbody = rigidbody;
		thisTransform = transform;
		cameraTransform = Camera.main.gameObject.transform;
		
		//set the bike angle start
		startAngle = thisTransform.localRotation.y;
		
		
	}
	
	// SHIELD ============
	public void ActivateShield(){
		// The Invincible tag lasts 2.5–5 seconds, until DisableShield restores the Player tag.
		shield.SetActiveRecursively(true);
		tag = "Invincible";
		float time = Random.Range(2.5f,5.0f);
		Invoke("DisableShield", time);
	}
	
	// END
	
	
// Rider Hit Barrel
	
	
	// HIT BARREL ================
	public void HitBarrel(){
		
		// Clearing run below makes this crash happen once per life.
		if(run == true){
			crashCamera.active = true;
			cameraTransform.gameObject.SetActiveRecursively(false);
			thisRigidbody.useGravity = true;
			thisRigidbody.isKinematic = false;
			Explode();
			musicManager.Slow();
			Time.timeScale = 0.05f;
			run = false;
			// Unfreezing every axis lets the force and torque below tumble the body.
			thisRigidbody.constraints = RigidbodyConstraints.None;
			
			float xForce = Random.Range(15f, 10f);
			float yForce = Random.Range(1f, 2f);
			float zForce = Random.Range(10f, 10f);
	
			rigidbody.AddForce(xForce, yForce, zForce * 5);
			rigidbody.AddTorque(xForce, yForce, zForce * 10);
			thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
			// EndScreen's 0.5 s freeze runs in scaled time, so at timeScale 0.05 it arrives about
			// ten real seconds later.
			EndScreen();
		}
	}
// Destroy all bikes
	void DestroyBikes(){
		// Destroys every child of parentlessTransform so the new run starts without leftover
		// bikes.
		foreach(Transform child in parentlessTransform){
			Destroy(child.gameObject);
		}
	}
	
// RESET RESETS PLAYER WHEN GAME IS RESTARTED
	public void Reset(){
		// destroy all bikes
		DestroyBikes();
		// Cancels a freeze still pending from EndScreen; otherwise the new run would stop half a
		// second in.
		CancelInvoke("StopTime");
		run= true;
		// Restores the speed that the dead-rider slowdown or FireExplosion may have lowered.
		maxSpeed = 30.0f;
		Time.timeScale = 1.0f;
		thisTransform.position = startPosition;
		thisTransform.rotation = startRotation;
		// Kinematic with rotation and Y frozen again, undoing the physics that the death handlers
		// enabled.
		thisRigidbody.isKinematic = true;
		thisRigidbody.useGravity = true;
		thisRigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY;
		thisRigidbody.interpolation = RigidbodyInterpolation.None;
		musicManager.Normal();
		playerCollider.isTrigger = false;
		shield.SetActiveRecursively(false);
		tag = "Player";
		CancelInvoke("DisableShield");
		CancelInvoke("FireExplosion");
		turningDisabled = false;
		sparksParticle.SetActive(false);
		fire.active = false;
		dead = false;
		endScreen.SetActiveRecursively(false);
		inOil = false;
		inGame = true;
		crashCamera.active = false;
		cameraTransform.gameObject.SetActiveRecursively(true);
		distanceTravelled = 0;
		Reload();
		// A hint queued by the last death is shown for two seconds at the start of the new run.
		if(showHintText == true){
			hintText.active = true;
			Invoke("HideHintText", 2);
		}
		
		// A pickup banner still on screen is hidden now instead of waiting for its pending Invoke.
		if(textOnScreen){
			CancelInvoke("AnimateOutPickupText");
			AnimateOutPickupText();
		}
	}
	
	
	void HideHintText (){
		hintText.active =false;
		showHintText = false;
	}
	
	
	public void StartGame(){
		// This pose is what Reset returns the rider to.
		startPosition = thisTransform.position;
		startRotation = thisTransform.rotation;
		inGame = true;
		
	}
	
	// player is in oil so will ignite when shot
	public void InOil(){
		Debug.Log("InOil");
		if(inOil == false){
			inOil = true;
		}
	}
	
	public void NotInOil(){
		if(inOil == true){
			inOil = false;
		}
	}
	
	// Turns off shield
	
	public void DisableShield(){
		shield.SetActiveRecursively(false);
		tag = "Player";
	}
	// disables turning when hit by oil
	public void DisableTurning(){
		// Ignored while already locked, so repeated oil hits neither restack the cooldown nor the
		// Invoke.
		if(turningDisabled != true){
			sparksParticle.SetActive(true);
			// Float overload: the lock lasts anywhere from 1 to 3 seconds.
			turningDisabledCooldown = Random.Range(1, 3f);
			turningDisabled = true;
			// enable turning after the bullet has cooled down
			Invoke("ReEnableTurning",turningDisabledCooldown);
			// Int range 0–9; the values 0, 1, 2, 4, 5 and 6 pick a line, and the others leave the
			// biker text as it is.
			int textToDisplayNum = Random.Range(0, 10);
			
			if(textToDisplayNum == 0){
				ShowBikerText("Argh, I Can't Move!");
			} else if (textToDisplayNum == 1){
				ShowBikerText("Nothing is working!");
			} else if (textToDisplayNum == 2){
				ShowBikerText("You need to shoot those!");
			} else if (textToDisplayNum == 4){
				ShowBikerText("Keep an eye out for those tiles!");
			} else if (textToDisplayNum == 5){
				ShowBikerText("");
			} else if (textToDisplayNum == 6){
				ShowBikerText("Argh, I Can't Move!");
			} else if (textToDisplayNum == 7){
				
		}
	}
	}
	
	public void ShowBikerText(string textToDisplay){
		bikerDisplayText.text = textToDisplay;
		// Pops the text in over 0.3 s; HideBikerText shrinks it away 1.2 s later.
		iTween.ScaleTo(bikerDisplayText.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 0.3f));
		Invoke("HideBikerText", 1.2f);
	}
	
	public void HideBikerText(){
		bikerDisplayText.text = string.Empty;
		iTween.ScaleTo(bikerDisplayText.gameObject, iTween.Hash("scale", new Vector3(0,0,0), "time", 0.2f));
	}
	// re-enables turning
	public void ReEnableTurning(){
		turningDisabled = false;
		sparksParticle.SetActive(false);
	}
	
	
	// KILLS RIDER BY FIRE ==========
	public void FireKill(){
		fire.active = true;
		run = false;
		// disable camera
		crashCamera.active = true;
		cameraTransform.gameObject.SetActiveRecursively(false);
		// apply physics and kill rider
		Time.timeScale = 0.5f;
		musicManager.Slow();
		thisRigidbody.constraints = RigidbodyConstraints.None;
		Invoke("FireExplosion", 0.5f);
		
		thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	}
	// add some finishing touches to fire death
	void FireExplosion () {
		
		Explode();
		// apply force
		thisRigidbody.useGravity = true;
		thisRigidbody.isKinematic = false;
		
		maxSpeed = 10.0f;
		
		
		float xForce = Random.Range(3f, 5f);
		float yForce = Random.Range(1f, 2f);
		float zForce = Random.Range(2f, 5f);
		
		
		rigidbody.AddForce(xForce,yForce,zForce);
		rigidbody.AddTorque(xForce,yForce,zForce);
		// increase the amount of times the player has died
		int fireDeath = PlayerPrefs.GetInt("FireDeaths");
		fireDeath +=1;
		PlayerPrefs.SetInt("FireDeaths", fireDeath);
		
		
		if(fireDeath <= 5){
		
		// Int overload excludes the maximum, giving 0, 1 or 2.
		int fireHintToDisplay = Random.Range(0, 3);
		if(fireDeath == 1){
			fireHintToDisplay = 0;
		}
		if(fireHintToDisplay == 0){
			hintText.text = "Be careful with the oil \n it ignites when shot";
		} else if(fireHintToDisplay == 1){
			hintText.text = "Why is there so \n much oil?";
				} else if(fireHintToDisplay == 2){
			hintText.text = "Watch where you're shooting";
				}
				showHintText = true;
		}
		EndScreen();
		
	}
	
	//========
	// END FIRE KILL
	
	public void EndScreen(){
		// Rounding first makes the total, the record check and the displayed numbers use the same
		// whole value, e.g. 1234.6 becomes 1235.
		distanceTravelled = Mathf.Round(distanceTravelled);
		float totalDistance = PlayerPrefs.GetFloat("TotalDistance");
		
		totalDistance += distanceTravelled;
		
		PlayerPrefs.SetFloat("TotalDistance", totalDistance);
		Debug.Log("EndScreen");
		// Reset cancels this freeze if it is still pending.
		Invoke("StopTime", 0.5f);
		// A missing best reads as 0, so any positive first run is a record; the old best is shown
		// before it is overwritten and posted.
		if(distanceTravelled > PlayerPrefs.GetFloat("DistanceTravelled")){
			endScreenText[0].text = "New Record!";
			endScreenText[1].text = distanceTravelled + "";
			endScreenText[2].text = "Previous Best";
			endScreenText[3].text = PlayerPrefs.GetFloat("DistanceTravelled") + "";
			
			PlayerPrefs.SetFloat("DistanceTravelled", distanceTravelled);
			leaderboardManager.PostScore(distanceTravelled);
			
		} else {
		endScreenText[0].text = "Distance Travelled";
		endScreenText[1].text = distanceTravelled + "";
		endScreenText[2].text = "Best";
		endScreenText[3].text = PlayerPrefs.GetFloat("DistanceTravelled") + "";
		}
		endScreen.SetActiveRecursively(true);
	}
	
	public void StopTime(){
		Time.timeScale = 0;
	}
	
	
	public void HitByBike(){
		
		if(run == true){
			crashCamera.active = true;
			cameraTransform.gameObject.SetActiveRecursively(false);
			thisRigidbody.useGravity = true;
			thisRigidbody.isKinematic = false;
			Explode();
			Time.timeScale = 0.05f;
			musicManager.Slow();
			run = false;
			thisRigidbody.constraints = RigidbodyConstraints.None;
			
			float xForce = Random.Range(15f, 10f);
			float yForce = Random.Range(1f, 2f);
			float zForce = Random.Range(10f, 10f);
			rigidbody.AddForce(xForce, yForce, zForce * 5);
			rigidbody.AddTorque(xForce, yForce, zForce * 10);
			thisRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
			
			// update collection
			int bikersKilled = PlayerPrefs.GetInt("BikesHit");
			bikersKilled += 1;
			PlayerPrefs.SetInt("BikesHit", bikersKilled);
			
			
			if(bikersKilled <= 5){
			
			int bikeHintToDisplay = Random.Range(0, 3);
			if(bikersKilled == 1){
				bikeHintToDisplay = 0;
			}
			if(bikeHintToDisplay == 0){
				hintText.text = "I can dodge the bikes \n but you might need to shoot them";
			} else if(bikeHintToDisplay == 1){
				hintText.text = "That came out of nowhere!";
					} else if(bikeHintToDisplay == 2){
				hintText.text = "Need.To.Concentrate.";
					}
					showHintText = true;
			}
			EndScreen();
		}
		
	}
	
	/// <summary>
	/// Drops the rider under gravity and sets dead so Update decelerates; run stays set and no end
	/// screen is shown.
	/// </summary>
	public void FanHit(){
		print("here");
		thisRigidbody.useGravity = true;
		thisRigidbody.isKinematic = false;
		dead = true;
	}
	
	public void Explode(){
		
		// Every rigidbody within 5 units gets an explosion force of 50 with radius 10 and upward
		// modifier 3.
		Collider[] colliders = Physics.OverlapSphere(thisTransform.position,5);
        foreach(Collider hit in colliders)
        {
        if(!hit)
                continue;
        if(hit.rigidbody)
                // this needs to match level objects
                hit.rigidbody.AddExplosionForce(50, thisTransform.position, 10, 3.0F);
        }
		// The Explosion prefab is loaded from Resources, placed 2 units above the rider and
		// destroyed after 2 seconds.
		GameObject explosion = Instantiate(Resources.Load("Explosion")) as GameObject;
		explosion.transform.position = new Vector3(thisTransform.position.x, thisTransform.position.y +2, thisTransform.position.z);
		Destroy(explosion,2f);
	}
	
	public void LaserHit(){
		// Counted under LasersHit with the same first-five hint rule; the hint shows on the next
		// run.
		int lasersHit = PlayerPrefs.GetInt("LasersHit");
		lasersHit+= 1;
		PlayerPrefs.SetInt("LasersHit", lasersHit);
		
		
		if(lasersHit <= 5){
			
			int laserHintToDisplay = Random.Range(0, 3);
			if(lasersHit == 1){
				laserHintToDisplay = 0;
			}
			if(laserHintToDisplay == 0){
				hintText.text = "Maybe those lasers \n can be shot?";
			} else if(laserHintToDisplay == 1){
				hintText.text = "We need to shoot \n those lasers";
				} else if(laserHintToDisplay == 2){
				hintText.text = "Are you even aiming \n for those lasers?";
					}
				showHintText = true;
		}
		Time.timeScale = 0.05f;
		musicManager.Slow();
		Explode();
		print ("laser hit");
		thisRigidbody.isKinematic = false;
		dead = true;
		run = false;
		EndScreen();
	}
	
	
	// sets distance traveled back to 0 after tutorial
	public void EndTutorial(){
		
			distanceTravelled = 0;
	}
	
	//  stops the player when collides with sphere
	public void DoorHit(){
		// Counted under DoorsHit with the same first-five hint rule as the other deaths.
		int doorsHit = PlayerPrefs.GetInt("DoorsHit");
		doorsHit+= 1;
		PlayerPrefs.SetInt("DoorsHit", doorsHit);
		
		
		if(doorsHit <= 5){
			
			int doorHintToDisplay = Random.Range(0, 3);
			if(doorsHit == 1){
				doorHintToDisplay = 0;
			}
			if(doorHintToDisplay == 0){
				hintText.text = "There's probably a \n switch for those doors";
			} else if(doorHintToDisplay == 1){
				hintText.text = "Another door, \n another death";
			} else if(doorHintToDisplay == 2){
				hintText.text = "Grr, I hate doors";
			}
			showHintText = true;
		}
		Time.timeScale = 0.05f;
		musicManager.Slow();
		Explode();
		print ("door hit");
		thisRigidbody.isKinematic = false;
		dead = true;
		run = false;
		EndScreen();
	}
	
	
	// collisions
	
	void OnCollisionEnter(Collision other){
		// Only bullets count while turning is locked: a 1.5 s lock is lifted on the 8th hit, since
		// 1.5 − 8 × 0.2 < 0.
		if(turningDisabled == true){
			if(other.collider.gameObject.tag == "Bullet"){
				turningDisabledCooldown -= 0.2f;
				if(turningDisabledCooldown <= 0){
					ReEnableTurning();
				}
			}
		}
	}
	// falls off edge
	public void OverEdge(){
		musicManager.Slow();
		// As a trigger, the collider lets the rider fall through the floor; Reset turns this back
		// off.
		playerCollider.isTrigger = true;
		Time.timeScale = 0.05f;
		thisRigidbody.useGravity = true;
		thisRigidbody.isKinematic = false;
		EndScreen();
	}
	
	public void Reload(){
		// Restores the armed pose and allows the next shot.
		bikeAnimator.SetBool("HasGun", true);
		canShoot = true;
	}
	
	
	public void AnimatePickupText(string textDisplay){
		if(textOnScreen == false){
		textOnScreen = true;
		pickupText.active = true;
		pickupTextMesh.text = textDisplay;
		// Slides the banner 70 along local x over 0.5 s; it is hidden 1.5 s later.
		iTween.MoveAdd(pickupText, iTween.Hash("x", 70f, "time", 0.5f, "space", "local"));	
		// animate back after 1.5 seconds
		Invoke("AnimateOutPickupText", 1.5f);	
		}	
	}
	
	public void AnimateOutPickupText(){
		
		// Moves the banner 70 back along local z before hiding it and freeing textOnScreen.
		pickupText.transform.localPosition = new Vector3(pickupText.transform.localPosition.x, pickupText.transform.localPosition.y, pickupText.transform.localPosition.z -70);
		pickupText.active = false;
		textOnScreen = false;
	}
	
	// Update is called once per frame
	void Update () {
		// After a crash clears run, nothing moves or scores.
		if(run == true){
				
				if(inGame == true){
				// 100 units per second, shown in whole metres; EndScreen rounds the score.
				distanceTravelled += 100 * Time.deltaTime;
				distanceText.text = string.Empty + Mathf.Round(distanceTravelled) + "m";
			// bike movement
			if(Input.GetAxis("Horizontal")>0 && turningDisabled == false || Input.GetAxis("Horizontal") <0 && turningDisabled == false){
		
			// Right input lowers the angle: with turningSpeed 60 and full right input, the angle
			// drops 60 per second until it reaches −45.
			angle -= Input.GetAxis("Horizontal") * Time.deltaTime * turningSpeed;
			angle = Mathf.Clamp(angle, -45,45);	
			bikeTransform.localRotation = Quaternion.AngleAxis(angle,Vector3.forward);
			// Sideways drift scales with the lean: at −20 with full right input, x rises 5 per
			// second, applied only while x is below −5.5; a positive lean moves x only while it is
			// above −16.5.
			if(angle < 0){
				if(thisTransform.localPosition.x < -5.5f){
					thisTransform.localPosition = new Vector3 (thisTransform.localPosition.x + Input.GetAxis("Horizontal") * (-angle/4) * Time.deltaTime , thisTransform.localPosition.y, thisTransform.localPosition.z);
					}
				}
			
			if(angle > 0){
				if(thisTransform.localPosition.x > -16.5f){
					thisTransform.localPosition = new Vector3 (thisTransform.localPosition.x + Input.GetAxis("Horizontal") *( angle/4) * Time.deltaTime , thisTransform.localPosition.y, thisTransform.localPosition.z);
					}
				}	
				
			} else {
				
				if(angle > 0){
					angle -= turningSpeed * 3 * Time.deltaTime;	
					bikeTransform.localRotation = Quaternion.AngleAxis(angle,Vector3.forward);
				}
				if(angle < 0){
					angle += turningSpeed * 3 * Time.deltaTime;
					bikeTransform.localRotation = Quaternion.AngleAxis(angle,Vector3.forward);
				}
				
				
				
			}
			
			// Fires on Space release at the start lane's x, the prefab's own height and 5 units
			// ahead of the rider; canShoot then blocks shooting until Reload.
			if (Input.GetKeyUp(KeyCode.Space) && canShoot == true){
				GameObject shoot = Instantiate(riderShot) as GameObject;
				shoot.transform.position = new Vector3(startPosition.x, shoot.transform.position.y, thisTransform.position.z +5 );
				lightningSound.Play();
				bikeAnimator.SetBool("Shoot", true);
				bikeAnimator.SetBool("HasGun", false);
				canShoot = false;
			} 
			}
			
		// The rider and the moving objects advance separately, at maxSpeed and cameraSpeed.
		thisTransform.Translate(Vector3.forward * maxSpeed * Time.deltaTime);
		movingObjects.Translate(Vector3.forward * cameraSpeed * Time.deltaTime);
		}
		
		
		
		// slows down dead rider
		if(dead == true && maxSpeed > 0){
			maxSpeed -= 10 * Time.deltaTime;
		}
		
		
	}
}
