/*
 * Records which of a door's buttons have been shot and shrinks the door away once all of them are
 * down.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour {
	
	public int buttonsRqd;
	private int buttonsShot;
	public GameObject door;
	private bool doorOpen;
	
	public bool[] doorButtonsHit;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void DoorButtonShot(int doorNumber)
	{
		// doorNumber must be 0 to Length - 1. Shooting the same button again just sets its entry
		// true again.
		doorButtonsHit[doorNumber] = true;
		if(!doorOpen)
		{
			// Only arrays of length 1, 2 or 3 are checked, so with any other length the door never
			// opens.
			if(doorButtonsHit.Length ==1)
			{
				if(doorButtonsHit[0])
				{
					OpenDoor();
				}
			}
			else
			if(doorButtonsHit.Length ==2)
			{
				if(doorButtonsHit[0] && doorButtonsHit[1])
				{
					OpenDoor();
				}
			}
			else
			if(doorButtonsHit.Length ==3)
			{
				if(doorButtonsHit[0] && doorButtonsHit[1] && doorButtonsHit[2])
				{
					OpenDoor();
				}
			}
		}
	}
	
	private void OpenDoor()
	{
		
		doorOpen = true;
		// Scaling to zero over 0.3 seconds hides the door without destroying it. Destroy(this)
		// then removes only this component, not its GameObject.
		iTween.ScaleTo(door, iTween.Hash("scale",new Vector3(0,0,0),"time",0.3f));
		Destroy(this);		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
