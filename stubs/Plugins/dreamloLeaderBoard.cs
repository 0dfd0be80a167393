// Stand-in for the dreamlo leaderboard web service's client: keeps the scores while the program runs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour {

	public struct Score {
		public string playerName;
		public int score;
	}

	static List<Score> board = new List<Score>();
	public Score[] scores = new Score[0];

	public void AddScore(string playerName, int totalScore){
		board.Add(new Score { playerName = playerName, score = totalScore });
	}

	public void LoadScores(){
		scores = board.OrderByDescending(s => s.score).ToArray();
		Debug.Log("Leaderboard : " + string.Join(", ", scores.Select(s => s.playerName + " " + s.score)));
	}
}
