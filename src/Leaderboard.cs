/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour {

	void Start () {
	
	}
	
	
	
	
	
	void Update () {
	
	}
}
