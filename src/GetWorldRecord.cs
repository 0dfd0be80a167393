/*
 * On start, submits a fixed name with a score of 4444 to leaderboardController, then asks it to
 * load the scores.
 */
using UnityEngine;

public class GetWorldRecord : MonoBehaviour {
	
	public dreamloLeaderBoard leaderboardController;
	public TextMesh displayText;
	
	void Start ()
	{
		GetWorldRecordScore();
	}
	
	void GetWorldRecordScore()
	{
		leaderboardController.AddScore ("Jordan", 4444);
		leaderboardController.LoadScores ();
	}
	
	void Update ()
	{
	}
}
