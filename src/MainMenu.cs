/*
 * Runs the title screen and the move into play. The first mouse release starts the run: it plays a
 * sound, breaks the laser walls, attaches the menu camera to the player and animates it. Eight
 * seconds later it opens the tutorial if the saved TotalDistance is 500 or less, and the menu
 * buttons otherwise. Later releases send ButtonHit to a Button-tagged collider hit by a ray from
 * the GUI camera. Once MoveToGamePosition sets its flag, Update eases the camera onto the game
 * camera's pose each frame.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	private bool startGame;
	public Player playerScript;
	public Transform playerTransform;
	public PlayerTwo playerTwoScript;
	public AudioSource startSound;
	
	public Destructible[] laserWall;
	
	public float followCameraDelay;
	
	public SmoothLookAt lookAtScript;
	public Transform menuCamera;
	
	public Transform movingObjectsTransform;
	
	public Transform gameCameraTransform;
	public float cinematicCameraDelay;
	public float moveToGameDelay;
	
	public bool moveToStartPosition;
	
	public Transform ammoDisplay;
	public Vector3 ammoDisplayPosition;
	
	public Transform distanceDisplay;
	public Vector3 distanceDisplayPosition;
	
	public bool onMainMenu;
	public GameObject menuButtons;
	
	public Camera guiCamera;
	
	public LevelBuilder builderScript;
	
	public GameObject[] tutorialText;
	public bool showTutorial;
	
	
	public GameObject statsScreen;
	public GameObject creditsScreen;
	
	public GameObject[] openingText;
	public int openingTextOnScreen;

	void Start () {
		// Both displays start 20 units off along z, in opposite directions; the MoveBy calls in
		// ShowGUI undo exactly these offsets.
		ammoDisplayPosition = ammoDisplay.localPosition;
		ammoDisplay.localPosition = new Vector3(ammoDisplayPosition.x, ammoDisplayPosition.y, ammoDisplayPosition.z+20);
		
		distanceDisplayPosition = distanceDisplay.localPosition;
		distanceDisplay.localPosition = new Vector3(distanceDisplayPosition.x, distanceDisplayPosition.y, distanceDisplayPosition.z-20);
	}
	
	public void ShowGUI () {
		// During the tutorial the displays stay hidden; SwitchToGame clears the flag and calls
		// this again.
		if (!showTutorial) {
			iTween.MoveBy(ammoDisplay.gameObject, iTween.Hash("z", -20f, "time", 0.5f, "easetype", "easeInOut"));
			iTween.MoveBy(distanceDisplay.gameObject, iTween.Hash("z", 20f, "time", 0.5f, "easetype", "easeInOut"));
		}
	}
	
	private void ShowStats () {
		menuButtons.SetActive(false);
		statsScreen.SetActive(true);
	}
	
	private void HideStats () {
		statsScreen.SetActive(false);
		menuButtons.SetActive(true);
	}
	
	private void ShowCredits () {
		menuButtons.SetActive(false);
		creditsScreen.SetActive(true);
	}
	
	private void HideCredits () {
		menuButtons.SetActive(true);
		creditsScreen.SetActive(false);
	}
	
	private void ShowMenu () {
		Debug.Log("ShowMenu");
		onMainMenu = true;
		menuButtons.SetActive(true);
		playerScript.run = false;
	}
	
	private void StartRun () {
		onMainMenu = false;
		menuButtons.SetActive(false);
		playerScript.run = true;
		Invoke ("MoveToGamePosition", 1f);
		Invoke ("ShowOpeningText", 2f);
	}
	
	private void TutorialMode () {
		onMainMenu = false;
		showTutorial = true;
		menuButtons.SetActive(false);
		Invoke ("MoveToGamePosition", 1f);
		
		// Restores normal time speed for the tutorial run.
		Time.timeScale = 1;
		playerScript.run = true;
		// The builder lays only blank tiles until SwitchToGame clears this.
		builderScript.showTutorial = true;

		// The first text appears six seconds in, then a new one every four seconds until the list
		// runs out.
		InvokeRepeating("CycleThroughTutorialText", 6f, 4f);
	}
	
	//Move the tuts along the screen.
	private void CycleThroughTutorialText () {
	
		//Hide last tut
		if (openingTextOnScreen >= 1) {
			// openingTextOnScreen serves as the index into tutorialText here. It starts at 0, so
			// the first call has nothing to hide.
			iTween.MoveBy(tutorialText[openingTextOnScreen-1], iTween.Hash("x", -100f, "time", 0.5f));
		}
		
		//Get tut opoisition
		Vector3 currentPosition = tutorialText[openingTextOnScreen].transform.position;
		
		//Init the new tut
		tutorialText[openingTextOnScreen].transform.position = new Vector3(currentPosition.x, currentPosition.y, currentPosition.z+50);
		tutorialText[openingTextOnScreen].active = true;
		
		//Move it in
		iTween.MoveBy(tutorialText[openingTextOnScreen], iTween.Hash("x", -50f, "time", 0.5f));
		
		//Cycle
		openingTextOnScreen++;
		
		//If end of tut values, switch to game
		if (openingTextOnScreen == tutorialText.Length) {
			// With three texts, the third call moves the index to 3 and stops the cycle, and
			// SwitchToGame runs four seconds later.
			CancelInvoke("CycleThroughTutorialText");
			Invoke("SwitchToGame", 4f);
		}
		
		
	}
	
	private void ShowOpeningText () {
		// The exclusive upper bound lets any openingText entry show.
		int textChoice = Random.Range(0,openingText.Length);
		
		//Get opening text start position
		Vector3 openingTextStart = openingText[textChoice].transform.position;
		
		//Set the new text start position
		openingText[textChoice].transform.position = new Vector3(openingTextStart.x, openingTextStart.y, openingTextStart.z+100);
		
		//Make it visible
		openingText[textChoice].active = true;
		
		//Move it
		iTween.MoveBy(openingText[textChoice], iTween.Hash("x", -100f, "time", 0.5f));
		
		// The second move waits 3.5 seconds and then slides the text another 100 units, so it
		// stays in view for about three seconds.
		iTween.MoveBy(openingText[textChoice], iTween.Hash("x", -100f, "time", 0.5f, "delay", 3.5f));
	}
	
	private void SwitchToGame () {
		//Make start text larger
		tutorialText[openingTextOnScreen-1].GetComponent<TextMesh>().text = "Let's Go!";
		tutorialText[openingTextOnScreen-1].GetComponent<TextMesh>().fontSize = 210;
		
		//Move straight tile bacl
		builderScript.showTutorial = false;
		
		iTween.MoveBy(tutorialText[openingTextOnScreen-1], iTween.Hash("x", -100f, "time", 0.5f, "delay", 3f));
		
		//Game back to normality
		showTutorial = false;
		
		ShowGUI ();
		
		playerScript.EndTutorial();
		playerTwoScript.EndTutorial();
		
		// Zeroing the index lets a later tutorial run start again from the first text.
		openingTextOnScreen = 0;
	}
	
	public void RestartGame () {
		// Reloads the first scene of the build, which rebuilds all game state.
		Application.LoadLevel(0);
	}
	
	void StartGame () {
		startGame = true;
		playerScript.run = true;
		
		startSound.Play();
		
		foreach (Destructible laser in laserWall) {
			laser.Destruct ();
		}
		
		Invoke("FollowCamera", followCameraDelay);
		
		Invoke("AnimateCinematicCamera", cinematicCameraDelay);
		
		// PlayerPrefs.GetFloat returns 0 when the key is absent, so a first launch goes to the
		// tutorial.
		if (PlayerPrefs.GetFloat("TotalDistance") <= 500f) {
			Invoke ("TutorialMode", 8f);
		} else {
			Invoke ("ShowMenu", 8f);
		}
	}
	
	void FollowCamera () {
		// Parented to the player, the camera rides along, and AnimateCinematicCamera then moves it
		// in the player's local space.
		menuCamera.parent = playerTransform;
	}
	
	void AnimateCinematicCamera () {
		iTween.MoveTo(menuCamera.gameObject, iTween.Hash("position", new Vector3(-2, 2,2),"time",1.9f, "space", "local", "easetype", "linear"));
		iTween.RotateTo(menuCamera.gameObject, iTween.Hash("rotation", new Vector3(0,20,0),"time",2f, "space", "local"));
	}
	
	void MoveToGamePosition () {
		// The actual glide is done in Update for as long as moveToStartPosition stays set.
		menuCamera.parent = gameCameraTransform;
		moveToStartPosition = true;
	}
	
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
			
			// The first release anywhere starts the game; only later releases act as button
			// clicks.
			if (!startGame) {
				StartGame();
			} else {
				RaycastHit hit;
				Ray mouseRay = guiCamera.ScreenPointToRay(Input.mousePosition);
						
				if (Physics.Raycast(mouseRay, out hit, 100)) {
					if (hit.collider.gameObject.tag == "Button") {
						hit.collider.gameObject.SendMessage("ButtonHit");		
					}
				}
			}
		}
		
		if (moveToStartPosition) {
			// Lerping by Time.deltaTime covers a fraction of the remaining gap each frame, about
			// one sixtieth at 60 fps, so the camera slows as it nears the target.
			menuCamera.position = Vector3.Lerp(menuCamera.position, gameCameraTransform.position, 1 * Time.deltaTime);
			
			menuCamera.rotation = Quaternion.Lerp(menuCamera.rotation, gameCameraTransform.rotation, 1 * Time.deltaTime);
		}
	}
}
