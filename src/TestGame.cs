/*
 * Connects the game to GameJoltAPI in a web build. Start asks the hosting page, through
 * Application.ExternalCall, to authenticate and reply to AuthorisedFromWeb on this object's name.
 * It then initialises the API singleton and subscribes every callback. AuthorisedFromWeb splits
 * the reply into a name and a token and asks the API to verify them, and PostScore submits a
 * distance. Most callbacks only log; GetVerifiedUserCallback also shows the user's name in
 * guitext.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestGame : MonoBehaviour 
{
	
	private const int GAME_ID = 0; 
	private const string GAME_KEY = "YOUR_GAME_PRIVATE_KEY"; 

	private GameJoltAPI gj;

	public GUIText guitext;
	/// <summary>
	/// These are filled only by AuthorisedFromWeb, and Start clears them again.
	/// </summary>
	private string USER_NAME = string.Empty; 
	private string USER_TOKEN = string.Empty;
	private int score = 100;
	
	// Use this for initialization
	void Start ()
	{
		//Call javascript function
		Application.ExternalCall("GJAPI_AuthUser",gameObject.name, "AuthorisedFromWeb");

		guitext.text="Trying to get user";

		GameJoltAPI.Instance.Init (GAME_ID, GAME_KEY);
		GameJoltAPI.Instance.SetVerbose (true);
		USER_NAME=string.Empty;
		USER_TOKEN=string.Empty;
		
		/* Subscribe to the callbacks. */
		GameJoltAPI.Instance.verifyUserCallback=VerifyUserCallback;
		GameJoltAPI.Instance.highscoreCallback=HighscoresCallback;
		GameJoltAPI.Instance.getVerifyUserCallback=GetVerifiedUserCallback;
		GameJoltAPI.Instance.addHighscoreCallback=AddHighscoreCallback;
		GameJoltAPI.Instance.setDataStoreCallback=SetDataStoreCallback;
		GameJoltAPI.Instance.getDataStoreCallback=GetDataStoreCallback;
		GameJoltAPI.Instance.removeDataStoreCallback=RemoveDataStoreCallback;
		GameJoltAPI.Instance.getDataStoreKeysCallback=GetDataStoreKeysCallback;
		GameJoltAPI.Instance.sessionOpenCallback=SessionOpenCallback;
		GameJoltAPI.Instance.sessionUpdateCallback=SessionUpdateCallback;
		GameJoltAPI.Instance.sessionCloseCallback=SessionCloseCallback;
		GameJoltAPI.Instance.achieveTrophyCallback=AchieveTrophyCallback;
		GameJoltAPI.Instance.getTrophiesCallback=GetTrophiesCallback;
		GameJoltAPI.Instance.getTrophyCallback=GetTrophyCallback;
		GameJoltAPI.Instance.getRankCallback=GetRankCallback;
	}
	void AuthorisedFromWeb(string response)
	{
		guitext.text="Getting UserNAme";
		// The reply is read as "name:token". A reply without a colon leaves one token, so
		// tokens[1] throws IndexOutOfRangeException. With "a:b:c" the token becomes "b" and "c" is
		// dropped.
		string[] tokens=response.Split (':');
		USER_NAME=tokens[0];
		USER_TOKEN=tokens[1];
		/* Attempt to authenticate the user. */
		GameJoltAPI.Instance.VerifyUser(USER_NAME,USER_TOKEN);
	}
	public void PostScore(float distance)
	{
		// The distance goes in as text and as a truncated int. For example, 123.9 is sent as
		// "123.9" and 123.
		GameJoltAPI.Instance.AddHighscore(distance + "", (int)distance);
	}

	void Update ()
	{
		if(Input.GetKeyUp("p"))
		{
		}
	}
	void OnGUI ()
	{
		
	}


	// Callback functions
	public void VerifyUserCallback (bool verified)
	{
		Debug.Log ("VerifyUserCallback : " + verified);
	}
	public void HighscoresCallback (List<Highscore> highscores)
	{
		Debug.Log ("HighscoresCallback :");
		// A null list logs only the header line.
		if (highscores != null) {
			for (int i = 0; i < highscores.Count; ++i) {
				Debug.Log (highscores [i]);
			}
		}
	}
	public void GetVerifiedUserCallback (User user)
	{
		// getName indexes the user's dictionary directly, so a user without a username property
		// throws here.
		Debug.Log ("GetVerifiedUserCallback : " + user.getName ());
		guitext.text="GetVerifiedUserCallback : " + user.getName ();
	}
	public void AddHighscoreCallback (bool success)
	{
		Debug.Log ("AddHighscoreCallback : Success = " + success);
	}
	public void SetDataStoreCallback (DataStore dataStore)
	{
		Debug.Log ("SetDataStoreCallback : dataStore = " + dataStore);
	}
	public void GetDataStoreCallback (DataStore dataStore)
	{
		Debug.Log ("GetDataStoreCallback : dataStore = " + dataStore);
	}
	public void RemoveDataStoreCallback (bool success)
	{
		Debug.Log ("RemoveDataStoreCallback : Success = " + success);
	}
	public void GetDataStoreKeysCallback (List<string> keys)
	{
		// Concatenating a List gives its type name, not its items.
		Debug.Log ("GetDataStoreKeysCallback : keys = " + keys);
	}
	public void SessionOpenCallback (bool success)
	{
		Debug.Log ("SessionOpenCallback : success = " + success);
	}
	public void SessionUpdateCallback (bool success)
	{
		Debug.Log ("SessionUpdateCallback : success = " + success);
	}
	public void SessionCloseCallback (bool success)
	{
		Debug.Log ("SessionCloseCallback : success = " + success);
	}
	public void AchieveTrophyCallback (bool success)
	{
		Debug.Log ("AchieveTrophyCallback : success = " + success);
	}
	public void GetTrophiesCallback (List<Trophy> trophies)
	{
		Debug.Log ("GetTrophiesCallback : Trophies = " + trophies);
	}
	public void GetTrophyCallback (Trophy trophy)
	{
		Debug.Log ("GetTrophyCallback : Trophy = " + trophy);
	}
	public void GetRankCallback (int rank)
	{
		Debug.Log ("GetRankCallback : Rank = " + rank);
	} 
}
