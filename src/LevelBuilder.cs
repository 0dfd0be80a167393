/*
 * Lays down an endless track by spawning tile prefabs one after another. Once StartBuilding or
 * Reset schedules it, ChooseNewTilePiece runs every 0.4 seconds and calls one Build method, chosen
 * from builtPieces, random rolls and trackStyle. Each Build method spawns its prefab at this
 * object's position under levelContainer, moves this object to the new tile's EndPosition-tagged
 * marker, removes that marker at once and removes the tile four seconds later. trackStyle and the
 * narrow counters carry state between ticks, so a narrow section spans several calls: an entry
 * piece, straight pieces, then an exit piece.
 */
using UnityEngine;

public class LevelBuilder : MonoBehaviour {

	/// <summary>
	/// Left, middle and right mean a narrow section is in progress; each out value means the next
	/// tick builds the matching exit piece and then returns to normal.
	/// </summary>
	public enum TrackStyle {left, middle, right, normal, leftout, middleout, rightout};
	
	public int levelSize;
	public Transform levelContainer;
	

	
	public GameObject[] builderPrefabs;
	
	/// <summary>
	/// Cached transform that acts as the build cursor: its position is where the next tile spawns,
	/// and every Build method advances it to the end of the tile it just placed.
	/// </summary>
	private Transform thisTransform;
	
	/// <summary>
	/// Tiles placed since the last Reset, which sets the tile variants and blank-tile odds; blank
	/// tiles built during the tutorial do not add to it.
	/// </summary>
	public int builtPieces;
	public int tilesSinceLastAmmoBox;
	
	public GameObject[] specialTileSets;
	public GameObject blankTile;
	public GameObject[] electricTiles;
	public GameObject[] laserTiles;
	public GameObject[] pickupTiles;
	public GameObject[] bikeTiles;
	public GameObject[] doorTiles;
	public GameObject[] rotatorTiles;
	public GameObject[] barrellTiles;
	public GameObject[] oilTiles;
	
	public GameObject[] narrowTracks;
	/// <summary>
	/// Straight narrow pieces to place after the entry piece; set when a section starts and zeroed
	/// by CheckNarrowTiles. narrowTilesBuilt below counts the entry piece too, and zero makes the
	/// next lane builder place an entry piece.
	/// </summary>
	public int lengthOfNarrowTiles;
	public int narrowTilesBuilt;
	/// <summary>
	/// While this is 3 or less, normal ticks roll only 0 to 7, so no narrow section can start and a
	/// bike roll becomes a blank tile.
	/// </summary>
	public int tilesSinceLastNarrowPiece;
	public Vector3 originalStartPosition;
	
	
	public GameObject leftIn;
	public GameObject leftOut;

	
	public GameObject middleIn;
	public GameObject middleOut;
	
	public GameObject rightIn;
	public GameObject rightOut;
	
	public TrackStyle trackStyle = TrackStyle.normal;
	
	public bool showTutorial;

	void Start () {
		thisTransform = transform;
		originalStartPosition = thisTransform.position;
	}
	
	public void Reset () {
		trackStyle = TrackStyle.normal;
		// InvokeRepeating adds a new schedule on each call, so without this cancel the restart
		// below would run alongside the old schedule.
		CancelInvoke("ChooseNewTilePiece");
		builtPieces = 0;
		foreach (Transform child in levelContainer) {

			Destroy(child.gameObject);
		}
		thisTransform.position = originalStartPosition;
		tilesSinceLastAmmoBox = 0;
		// Zero delay builds the first tile straight away, then one every 0.4 seconds.
		InvokeRepeating("ChooseNewTilePiece", 0f, 0.4f);
	}
	
	public void StartBuilding() {
		InvokeRepeating("ChooseNewTilePiece", 0f, 0.4f);
	}
	
	public void BuildPickupBox () {
				
		GameObject newTile = Instantiate(pickupTiles[0], thisTransform.position, thisTransform.rotation) as GameObject;
		// Before parenting, local position equals world position, so this repeats the spawn
		// position; assigning parent afterwards keeps the world position.
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		// Relies on the new tile's marker being the only EndPosition-tagged object, since earlier
		// markers were destroyed at once. If the prefab has none, FindWithTag returns null and the
		// next line throws.
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		// At one tile per 0.4 seconds and four seconds of life, about ten tiles exist at a time;
		// this spawn, advance and remove pattern repeats in every Build method below.
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildLaserTile () {
		
		int variant = 0;
		// Int Random.Range excludes its maximum, so this yields 0 or 1; the second laser prefab
		// can appear only after more than 30 pieces.
		if (builtPieces > 30) {
			variant = Random.Range(0, 2);
		}
				
		GameObject newTile = Instantiate(laserTiles[variant], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;
		DestroyImmediate(endPosition);		
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildBikeTile () {
		
		GameObject newTile = Instantiate(bikeTiles[0], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildDoorTile () {
		
		GameObject newTile = Instantiate(doorTiles[0], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildRotatorTile () {
		
		int variant = 0;
		if (builtPieces >= 40) {
			variant = Random.Range(0, 2);
		}
		
		GameObject newTile = Instantiate(rotatorTiles[variant], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildBlankTile () {
		
		GameObject newTile = Instantiate(blankTile, thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		// Blank tiles built in tutorial mode leave builtPieces unchanged, so the difficulty
		// thresholds start counting only after the tutorial ends.
		if (!showTutorial) {
			builtPieces++;
		}
	}
	
	public void BuildElectricTile () {
		
		// Below 40 pieces only index 0; from 40 to 79 index 0 or 1; from 80 on any of 0, 1 or 2.
		int variant = 0;
		if (builtPieces >= 40) {
			if (builtPieces >= 80) {
				variant = Random.Range(0, 3);
			} else {
				variant = Random.Range(0, 2);
			}
		}
		
		GameObject newTile = Instantiate(electricTiles[variant], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}

	
	public void BuildBarrellTile () {
		
		GameObject newTile = Instantiate(barrellTiles[0], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildOilTile () {

		int variant = 0;
		// Up to 40 pieces the last two oilTiles entries are left out, after that only the last
		// one; with four entries, for example, the choice is index 0 or 1 at first, then 0 to 2.
		if (builtPieces <= 40) {
			variant = Random.Range(0,oilTiles.Length - 2);
		} else {
			variant = Random.Range(0, oilTiles.Length - 1);
		}
		
		GameObject newTile = Instantiate(oilTiles[variant], thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}

	
	
	/****************************************************************************/
	// FUNCTIONS FOR NARROW SECTION BUILDING

	
	public void ChooseNewTilePiece () {
		// Tutorial mode overrides every other state: it builds blank tiles only and forces
		// trackStyle back to normal.
		if (showTutorial) {
			BuildBlankTile();
			trackStyle = TrackStyle.normal;
		} else if (trackStyle == TrackStyle.leftout) {
			BuildLeftOut ();
			trackStyle = TrackStyle.normal;
		} else if (trackStyle == TrackStyle.middleout) {
			BuildMiddleOut();
			trackStyle = TrackStyle.normal;
		} else if (trackStyle == TrackStyle.rightout) {
			BuildRightOut();
			trackStyle = TrackStyle.normal;
		} else if ( trackStyle == TrackStyle.normal ) {
			// Chance of a blank tile: 0..50 out of 0..99 gives 51% below 20 pieces and 0..30 gives
			// 31% from 20 to 29. From 50 to 69 it is 21%, otherwise 16%.
			int blankRoll = Random.Range (0, 100);
			// Pieces 30 to 49 match none of the bounded ranges and fall to the final branch. A
			// blank tile returns early, so it never advances tilesSinceLastNarrowPiece.
			if (builtPieces >= 0 && builtPieces < 20) {
				if (blankRoll <= 50) {
					BuildBlankTile();
					return;
				}
			} else if (builtPieces >= 20 && builtPieces < 30) {
				if (blankRoll <= 30) {
					BuildBlankTile();
					return;
				}
			} else if (builtPieces >= 50 && builtPieces < 70) {
				if (blankRoll <= 20) {
					BuildBlankTile();
					return;
				}
			} else if (blankRoll <= 15) {
				BuildBlankTile();
				return;
			}
			
			int decision;
			
			// After a narrow section ends, the counter goes 0, 1, 2, 3 to 4 over four non-blank
			// normal tiles; only the fifth such roll can reach 8 to 10 and start a new section.
			if (tilesSinceLastNarrowPiece <= 3) {
				decision = Random.Range(0, 8);
				tilesSinceLastNarrowPiece++;
			} else {
				decision = Random.Range(0, 11);
			}
			
			if ( decision == 0 ) { //Pickup box
				BuildPickupBox();
			} else if ( decision == 1 ) { //Laser
				BuildLaserTile();
			} else if ( decision == 2 ) { //Moving Bike (Obstacle)
				// Checked after the increment above, so the first three restricted bike rolls give
				// blank tiles; on the fourth the counter is already 4 and the bike is built.
				if (tilesSinceLastNarrowPiece <= 3) {
					BuildBlankTile();
				} else {
					BuildBikeTile();
				}
			} else if ( decision == 3 ) { //Out of time doors
				BuildDoorTile();
			} else if ( decision == 4 ) { //Rotator
				BuildRotatorTile();
			} else if ( decision == 5 ) { //Electricity
				BuildElectricTile();
			} else if ( decision == 6 ) { //Barrell Drop
				BuildBarrellTile();
			} else if (decision == 7) { //Oil
				BuildOilTile();
			} else if ( decision == 8 ) { //Start building narrow tiles (left)

				// The entry piece is built while narrowTilesBuilt is 0. Length and style are set
				// only afterwards, which is possible because the entry branch never calls
				// CheckNarrowTiles.
				narrowTilesBuilt = 0;
				BuildLeftTile();
				// The upper bound is exclusive, so left sections get 4 to 6 straight pieces and
				// middle and right ones 3 to 6.
				lengthOfNarrowTiles = Random.Range(4, 7);
				trackStyle = TrackStyle.left;
				tilesSinceLastNarrowPiece = 0;

			} else if ( decision == 9 ) {
				
				narrowTilesBuilt = 0;
				BuildMiddleTile();
				lengthOfNarrowTiles = Random.Range (3, 7);
				trackStyle = TrackStyle.middle;
				tilesSinceLastNarrowPiece = 0;
				
			} else if ( decision == 10 ) {
				
				narrowTilesBuilt = 0;
				BuildRightTile();
				lengthOfNarrowTiles = Random.Range (3, 7);
				trackStyle = TrackStyle.right;
				tilesSinceLastNarrowPiece = 0;
				
			}
			
		} else if ( trackStyle == TrackStyle.left ) {
			
			BuildLeftTile();
			tilesSinceLastNarrowPiece = 0;
			
		} else if ( trackStyle == TrackStyle.middle ) {
				
				BuildMiddleTile();
			tilesSinceLastNarrowPiece = 0;
				
		} else if ( trackStyle == TrackStyle.right ) {
			
			BuildRightTile();
			tilesSinceLastNarrowPiece = 0;

		}
	}	
	
	/// <summary>
	/// Exit pieces count toward builtPieces, while entry and straight narrow pieces do not.
	/// </summary>
	public void BuildLeftOut () {
		GameObject newTile  = Instantiate(leftOut, thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}

	public void BuildRightOut () {
		GameObject newTile  = Instantiate(rightOut, thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}

	public void BuildMiddleOut () {
		GameObject newTile  = Instantiate(middleOut, thisTransform.position, thisTransform.rotation) as GameObject;
		newTile.transform.localPosition = thisTransform.position;
		newTile.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (newTile, 4f);
		builtPieces++;
	}
	
	public void BuildLeftTile () {
		// The counter is only ever zeroed or incremented here, so this test and the == 0 tests of
		// the other lanes both pick the entry piece only on a section's first call.
		if (narrowTilesBuilt <= 0) {
			GameObject newTile  = Instantiate(leftIn, thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;
		} else {
			// Straight pieces index narrowTracks by lane, 0 for left, 1 for middle and 2 for
			// right, so the array needs at least three entries.
			GameObject newTile  = Instantiate(narrowTracks[0], thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;

			CheckNarrowTiles();
		}
		
	}
	
	public void BuildRightTile () {
		if (narrowTilesBuilt == 0) {
			GameObject newTile  = Instantiate(rightIn, thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;
		} else {
			GameObject newTile  = Instantiate(narrowTracks[2], thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;

			CheckNarrowTiles();
		}
		
	}
	
	public void BuildMiddleTile () {
		if (narrowTilesBuilt == 0) {
			GameObject newTile  = Instantiate(middleIn, thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;
		} else {
			GameObject newTile  = Instantiate(narrowTracks[1], thisTransform.position, thisTransform.rotation) as GameObject;
			newTile.transform.localPosition = thisTransform.position;
			newTile.transform.parent = levelContainer;
			
			GameObject endPosition = GameObject.FindWithTag("EndPosition");
			thisTransform.position = endPosition.transform.position;	
			DestroyImmediate(endPosition);
			
			Destroy (newTile, 4f);
			narrowTilesBuilt++;

			CheckNarrowTiles();
		}
		
	}
	
	public void CheckNarrowTiles () {
		// The count must exceed the length: with length 4 the entry makes 1 and straights make 2
		// to 5, so the section ends after four straights and the exit piece follows on the next
		// tick.
		if (narrowTilesBuilt > lengthOfNarrowTiles) {
			if (trackStyle == TrackStyle.left) {
				trackStyle = TrackStyle.leftout;
			} else if (trackStyle == TrackStyle.middle) {
				trackStyle = TrackStyle.middleout;
			} else if (trackStyle == TrackStyle.right) {
				trackStyle = TrackStyle.rightout;
			}
			narrowTilesBuilt = 0;
			lengthOfNarrowTiles = 0;
		}
	}
	
	/****************************************************************************/
	
	public void BuildLevel () {

		// Int Random.Range excludes its upper bound, so with Length-1 the last builderPrefabs
		// entry never comes up; with three prefabs, only index 0 or 1.
		int whichToBuild = Random.Range(0, builderPrefabs.Length-1);
		
		Debug.Log("Starting Build");
		GameObject tempLevel = Instantiate(builderPrefabs[whichToBuild], thisTransform.position, thisTransform.rotation) as GameObject;
		tempLevel.transform.localPosition = thisTransform.position;
		tempLevel.transform.parent = levelContainer;
		
		GameObject endPosition = GameObject.FindWithTag("EndPosition");
		thisTransform.position = endPosition.transform.position;	
		DestroyImmediate(endPosition);
		
		Destroy (tempLevel, 4f);
		// Only this builder advances tilesSinceLastAmmoBox; Reset zeroes it.
		tilesSinceLastAmmoBox++;
		builtPieces++;
	}
	
	void Update () {
	
	}
}
