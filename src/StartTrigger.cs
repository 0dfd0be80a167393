/*
 * When a Player-tagged object enters this trigger, StartGame tells the level builder, player,
 * second player, menu and moving-objects manager to begin, and sets the camera's near clip plane
 * to 5.
 */
using UnityEngine;

public class StartTrigger : MonoBehaviour {

	public Player playerScript;
	public PlayerTwo playerTwoScript;
	public LevelBuilder builderScript;
	public MainMenu menuController;
	public MovingObjectsManager movingObjects;
	public Camera gameCamera;
	bool gameStarted = false;
	
	public GameObject toremove;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other){
		
		Debug.Log("Entered");
		
		if(other.gameObject.tag == "Player"){
			Debug.Log("Player");
		
			StartGame();
		}
	}
	
	void StartGame(){
		
		builderScript.StartBuilding();
		playerScript.StartGame();
		playerTwoScript.Reload();
		menuController.ShowGUI();
		movingObjects.Started();
		
		gameCamera.nearClipPlane = 5;
		
		Destroy(toremove);
		// Removing this component keeps later entries from starting the game again.
		Destroy(this);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
