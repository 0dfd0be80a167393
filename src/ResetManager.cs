/*
 * Finds the level builder, rider and gunner by tag at start, then restarts when R is released
 * while the rider is in game, resetting builder, rider, gunner and moving objects in that order.
 */
using UnityEngine;

public class ResetManager : MonoBehaviour{
	
	
	private Player playerScript;
	private PlayerTwo playerTwoScript;
	public Transform startTriggerTransform;
	public MovingObjectsManager movingObjects;
	
	private LevelBuilder builderScript; 
	// Use this for initialization
	void Start () {
		builderScript = GameObject.FindWithTag("Builder").GetComponent<LevelBuilder>();
		playerScript = GameObject.FindWithTag("Player").GetComponent<Player>();
		playerTwoScript = GameObject.FindWithTag("PlayerTwo").GetComponent<PlayerTwo>();
	}
	
	void Restart(){
		builderScript.Reset();
		playerScript.Reset();
		playerTwoScript.Reset();
		movingObjects.Reset();	
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.R) && playerScript.inGame == true){
			Restart();
		}
	}
}
