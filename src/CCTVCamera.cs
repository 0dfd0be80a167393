/*
 * Sweeps a camera back and forth between cameraPositions[0] and [1] indefinitely with iTween,
 * moving triggerArea to the same point the camera faces. Start snaps both to [1] at once, and
 * RotateLeft and RotateRight then hand control to each other through oncomplete. cameraPositions
 * needs at least two entries.
 */
using UnityEngine;

public class CCTVCamera : MonoBehaviour {

	public bool rotates;
	public Transform triggerArea;
	
	private float startRotation;
	private float leftRotation;
	private float rightRotation;
	
	public Transform[] cameraPositions;
	public float rotationAmount = 45;
	public float time = 3f, delay = 3f;
	
	// Use this for initialization
	void Start () {
		
		// A time of 0 applies the look and the move at once.
		iTween.LookTo(gameObject, iTween.Hash("looktarget", cameraPositions[1], "time", 0f, "easetype","linear"));
		iTween.MoveTo(triggerArea.gameObject, iTween.Hash("position", cameraPositions[1], "time", 0f, "easetype","linear"));
		
		RotateLeft();
	}
	
	void RotateLeft()
	{
		// Each leg waits delay seconds and then turns over time seconds. Only the LookTo carries
		// oncomplete, which calls the other method by name, so renaming either method breaks the
		// loop.
		iTween.LookTo(gameObject, iTween.Hash("looktarget", cameraPositions[0], "time", time, "delay", delay, "easetype","linear", "oncomplete","RotateRight"));
		iTween.MoveTo(triggerArea.gameObject, iTween.Hash("position", cameraPositions[0], "time", time, "delay", delay, "easetype","linear"));
	}
	
	void RotateRight()
	{
		iTween.LookTo(gameObject, iTween.Hash("looktarget", cameraPositions[1], "time", time, "delay", delay, "easetype","linear", "oncomplete","RotateLeft"));
		iTween.MoveTo(triggerArea.gameObject, iTween.Hash("position", cameraPositions[1], "time", time, "delay", delay, "easetype","linear"));
	}
}
