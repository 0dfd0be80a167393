using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts the test subject on a random tile, electrifies a random set of tiles after startDelay, then
/// wins or loses on the tile under the subject.
/// </summary>
public class ElectricFloorChamber : MonoBehaviour {

	private GameManager gameManager;
	public bool getTiles;
	public float startDelay = 3f;
	public int chargeDelayLength = 2;
	public GameObject littleMan;
	private bool moveLittleMan;
	private Vector3 moveToPosition;
	public float moveSpeed = 3f;
	// have to add all these tiles to the list before the scene begins
	public List <GameObject> floorTiles = new List<GameObject> ();
	
	// easier ot put them in a list and choose that way than raycast
	private List <GameObject> electrifiedFloorTiles = new List<GameObject> ();
	
	// Use this for initialization
	void Start () {
		
		gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		// Registers this chamber as the GameManager's current test chamber.
		gameManager.currentTestChamber = gameObject;
		ChooseStartPosition();
		
		Invoke("ChargeUpElectricTiles",startDelay);
	}
	
	void ChooseStartPosition()
	{
		// The int upper bound is exclusive, so with 30 tiles the start index is 0 to 29. The
		// subject's height is kept.
		int start = Random.Range(0, floorTiles.Count);
		littleMan.transform.position = new Vector3(floorTiles[start].transform.position.x, littleMan.transform.position.y, floorTiles[start].transform.position.z);
	}
	
	void ChargeUpElectricTiles()
	{
		// With 30 tiles this charges 10 to 24 tiles.
		int tilesToCharge = Random.Range(floorTiles.Count - 20, floorTiles.Count - 5);
		for(var i =0; i < tilesToCharge; i++)
		{
			int currentTile = Random.Range(0, floorTiles.Count);
			electrifiedFloorTiles.Add(floorTiles[currentTile]);
			// Removing each chosen tile from floorTiles means no tile can be picked twice.
			floorTiles.Remove(floorTiles[currentTile]);
			
		}
		
		foreach(GameObject tile in electrifiedFloorTiles)
		{
			tile.SendMessage("StartCharging");
		}
		
		// The subject's tile is checked chargeDelayLength seconds after charging begins.
		Invoke("CheckLittleManPosition",chargeDelayLength);
	}
	
	void CheckLittleManPosition()
	{
		
		RaycastHit hit;
		// Casts 100 units straight down from the subject. Only ElectricTile hits decide the
		// outcome, and an electric one loses and is destroyed. A tile whose script was shot
		// away is off.
		if(Physics.Raycast(littleMan.transform.position, -Vector3.up, out hit, 100))
		{
			if(hit.collider.gameObject.tag == "ElectricTile")
			{
				print ("hit electric tile");
				ElectricFloorTile tile = hit.collider.gameObject.GetComponent<ElectricFloorTile>();
				if(tile != null && tile.isElectric)
				{
					print ("dead");
					gameManager.Lose();
					Destroy (hit.collider.gameObject);
				}
				else
				{
					gameManager.Win();
					print ("win");
				}			
			}
			print (hit.collider.gameObject);
		}
	}
	void GetAllTiles()
	{
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("ElectricTile");
		foreach(GameObject tile in tiles)
		{
		if(!floorTiles.Contains(tile))
		{
		floorTiles.Add (tile);
		}
		}
	}
	
	// Update is called once per frame
	void Update () {		
	if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit,100))
			{
				if(hit.collider.gameObject.tag == "ElectricTile")
				{
					moveLittleMan = true;
					moveToPosition = hit.point;
					// Keeps the subject's current height and moves it linearly at moveSpeed units
					// per second.
					moveToPosition = new Vector3(moveToPosition.x, littleMan.transform.position.y, moveToPosition.z);
					iTween.MoveTo(littleMan, iTween.Hash("position", moveToPosition, "speed", moveSpeed, "easetype", "linear"));
				}
			}
		}
		
		// Toggling getTiles in the Inspector collects every ElectricTile once. Toggling it again
		// adds only tiles not yet listed.
		if(getTiles)
		{
			getTiles = false;
			GetAllTiles();
		}
	}
}
