using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Update also runs in the editor, so ticking getTiles fills the list without entering play mode.
/// </summary>
[ExecuteInEditMode()]
public class RisingFloorTiles : MonoBehaviour {
	public bool getTiles;
	public List<GameObject> floorTiles = new List<GameObject>();
	List<GameObject> risingFloortiles = new List<GameObject>();
	public float riseHeight;
	public GameObject[] columns;

	// if a collider is hit, this value represents the column to be raised
	private int columnsToRaise;

	// the delay  before the first tile begins to rise
	public float startDelay = 3;

	// the delay between a tile being charged and it actually rising
	public int chargeDelayLength = 2;

	//  speed at which tiles travel
	public float moveSpeed = 3;

	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			print ("Player");
			RaiseFloorTiles();
		}
	}

	// get a random column in the array and raise it
	void RaiseFloorTiles(){

		// The int overload of Random.Range leaves out Length, so any column can be picked and the
		// index always stays in range.
		columnsToRaise = Random.Range(0, columns.Length);


		// The shake and the rise start together; RaiseNow only logs when the shake ends.
		iTween.ShakePosition(columns[columnsToRaise], iTween.Hash("amount", new Vector3(0.2f, 0, 0.2f), "time", .5f, "oncomplete", "RaiseNow"));
		iTween.MoveAdd(columns[columnsToRaise], iTween.Hash("y", riseHeight, "time", moveSpeed));
	}
	
	public void RaiseNow (){
		Debug.Log ("raising");
	}

	// gets all tiles in the scene so that they can be updated
	void GetAllTiles(){
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("RisingFloorTile");

		foreach(GameObject tile in tiles){
			// A tile already listed is not added again, so running this twice leaves no duplicates.
			if(!floorTiles.Contains(tile)){
				floorTiles.Add(tile);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	//gets the floor tiles
		if(getTiles == true){
			 getTiles =false;
			 GetAllTiles();
		}

	}
}
