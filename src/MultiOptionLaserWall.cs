/*
 * Turns off every laserPositions entry, then turns on one or two chosen by a roll of 0 to 9, at
 * Start and again on each Player-tagged contact.
 */
using UnityEngine;

public class MultiOptionLaserWall : MonoBehaviour {
	
	public GameObject[] laserPositions;

	void Start () {
		ChooseConfiguration();
	}
	
	/// <summary>
	/// On every player contact a new pattern is picked in place of the one shown.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.collider.gameObject.tag == "Player") {
			ChooseConfiguration();
		}
	}
	
	void ChooseConfiguration () {
		// Clearing every entry first leaves only the newly chosen pattern active.
		foreach (GameObject laser in laserPositions) {
			laser.SetActiveRecursively(false);
		}
		// Rolls 0 and 1 both give the center-only pattern, so it comes up 2 times in 10; every
		// other pattern has a 1 in 10 chance.
		int randomDecision = Random.Range(0,10);
		
		if (randomDecision == 0) {
			CenterOnly();
		} else if (randomDecision == 1) {
			CenterOnly();
		} else if (randomDecision == 2) {
			DiagonalLeft ();
		} else if (randomDecision == 3) {
			DiagonalRight();
		} else if (randomDecision == 4) {
			LeftOnly();
		} else if (randomDecision == 5) {
			RightOnly();
		} else if (randomDecision == 6) {
			MultiDiagonal();
		} else if (randomDecision == 7) {
			CenterLeft();
		} else if (randomDecision == 8) {
			CenterRight();
		} else if (randomDecision == 9) {
			LeftRight();
		}
	}
	/// <summary>
	/// The patterns use indices 0 to 4, so laserPositions needs at least five entries.
	/// </summary>
	void CenterOnly () {
		laserPositions[0].SetActiveRecursively(true);
	}
	
	//Diagnoal left
	void DiagonalLeft () {
		laserPositions[1].SetActiveRecursively(true);
	}
	
	//Diagonal right
	void DiagonalRight () {
		laserPositions[2].SetActiveRecursively(true);
	}
	
	//Left and right diagonal
	void MultiDiagonal () {
		laserPositions[1].SetActiveRecursively(true);
		laserPositions[2].SetActiveRecursively(true);
	}
	
	//Left only
	void LeftOnly () {
		laserPositions[3].SetActiveRecursively(true);
	}
	
	//Right only
	void RightOnly () {
		laserPositions[4].SetActiveRecursively(true);
	}
	
	//Center and left
	void CenterLeft () {
		laserPositions[0].SetActiveRecursively(true);
		laserPositions[3].SetActiveRecursively(true);
	}
	
	//Center and right
	void CenterRight () {
		laserPositions[0].SetActiveRecursively(true);
		laserPositions[4].SetActiveRecursively(true);
	}
	
	//Left and right
	void LeftRight () {
		laserPositions[3].SetActiveRecursively(true);
		laserPositions[4].SetActiveRecursively(true);
	}
	
	void Update () {
	
	}
}
