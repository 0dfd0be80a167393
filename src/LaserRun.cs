/*
 * Runs a laser course. Three laser sets switch off and on in repeating cycles, and a mouse click
 * toggles the test subject moving along z. LaserHit reports a loss to the GameManager found by
 * tag.
 */
using UnityEngine;

public class LaserRun : MonoBehaviour {

	public float offTime;
	private GameManager gameManager;
	public Transform testSubject;
	public float moveSpeed;
	public GameObject[] laserSet1;
	public GameObject[] laserSet2;
	public GameObject[] laserSet3;
	private bool moving;

	void Start () {
		gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		LaserSequence1();
		LaserSequence2();
		InvokeRepeating("ToggleSet3",4,4);
	}
	
	public void LaserHit(){
	gameManager.Lose();
	
	}

	void LaserSequence1 () {
	
	var offDelay = 1.0f;
		
		foreach(GameObject x in laserSet1)
		{
			// Lasers switch off one by one at 1, 1.5, 2 s and so on. The set comes back on after
			// offTime times the set length, and the cycle restarts 0.1 s later.
			x.SendMessage("TurnOff",offDelay);
			offDelay += 0.5f; 
		}
		Invoke("ResetLaserSequenceOne",offTime*laserSet1.Length);
	
	}

	void ResetLaserSequenceOne(){

	foreach(GameObject x in laserSet1)
		{
			x.active = true;
		}
	Invoke("LaserSequence1",0.1f);
	}
	
	void LaserSequence2 () {
	
	var offDelay = 1.5f;
		
		foreach(GameObject x in laserSet2)
		{
			x.SendMessage("TurnOff",offDelay);
			offDelay += 0.5f; 
		}
		// Set 2 starts at 1.5 s, is re-enabled at 7 s and restarts 3 s later, giving a 10 s cycle.
		Invoke("ResetLaserSequenceTwo",7);
	
	}
	
	void ResetLaserSequenceTwo(){
		foreach(GameObject x in laserSet2)
		{
			x.active = true;
		}

		Invoke("LaserSequence2",3);
	}
	
	void ToggleSet3(){
	// Only the first object of set 3 is toggled, together with its children, every 4 s starting 4
	// s in.
	if(laserSet3[0].active)
	{
	laserSet3[0].SetActiveRecursively(false);
	}
	else
	{
	laserSet3[0].SetActiveRecursively(true);
	}
	}
	
	void Update () {
	
	
	
	
		if(Input.GetMouseButtonUp(0))
		{
			if(moving)
			{
			moving = false;
			}
			else
			{
			moving = true;
			}
		}
		if(moving)
		{
			var updateZ = testSubject.position.z + moveSpeed*Time.deltaTime;
			testSubject.position = new Vector3(testSubject.position.x,testSubject.position.y, updateZ);
		}
	}
}
