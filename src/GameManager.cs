/*
 * Runs the round loop. LoadNewChamber spawns a random chamber prefab at the start point and tweens
 * it on screen. Win or Lose ends the round, and RemoveCurrentChamber drops the chamber away and
 * schedules the next load after newChamberDelay.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public Transform chamberStartPosition;
	public Transform chamberOnScreenPosition;
	public GameObject[] testChambers;
	public GameObject currentTestChamber;
	public GameObject currentDeathChamber;
	public float newChamberDelay;
	// Set by the first Win or Lose of a round; until the next chamber loads, a later one changes nothing.
	private bool roundOver;

	void Start () {
	
	}

	public void LoadNewChamber(){
		int whichToLoad = Random.Range(0, testChambers.Length);
		currentTestChamber =	Instantiate(testChambers[whichToLoad]) as GameObject;
		currentTestChamber.transform.position = chamberStartPosition.position;
		roundOver = false;
		AnimateInNewChamber();
	}

	public void Win(){
	if(roundOver) return;
	roundOver = true;
	RemoveCurrentChamber();
	}

	public void Lose(){
	if(roundOver) return;
	roundOver = true;
	
		if(currentDeathChamber != null)
		{
			currentDeathChamber.SendMessage("StartKilling");
		}
		// Removal waits newChamberDelay, and the load waits again, so with a delay of 3 a loss
		// brings the next chamber after 6 s and a win after 3 s.
		Invoke("RemoveCurrentChamber",newChamberDelay);
	}

	void AnimateInNewChamber(){
	
		iTween.MoveTo(currentTestChamber,iTween.Hash("position",chamberOnScreenPosition,"time",2f));
	
	}

	void RemoveCurrentChamber(){
	// The 2.2 s delay lets the 2 s drop tween finish before destruction.
	Destroy(currentTestChamber,2.2f);
	iTween.MoveBy(currentTestChamber,iTween.Hash("y",-50f,"time",2f));
	Invoke("LoadNewChamber",newChamberDelay);
	}
	
	void Update () {
	
	

	
	}
}
