using UnityEngine;

public class GameJoltLeaderboards : MonoBehaviour {

	// Replace with your Game ID and Private Key
	const int GAME_ID = 0; 
	const string GAME_KEY = "YOUR_PRIVATE_KEY"; 
	
	GameJoltAPI gj;
	string USER_NAME = string.Empty;
	string USER_TOKEN = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		// Init must run before the callbacks are assigned, because they hang off the same
		// instance.
		GameJoltAPI.Instance.Init(GAME_ID, GAME_KEY);
		GameJoltAPI.Instance.SetVerbose(true);
		
		// callbacks
		GameJoltAPI.Instance.verifyUserCallback = VerifyUserCallback;
		// Both handlers only log, printing the user's name or the verify result.
		GameJoltAPI.Instance.getVerifyUserCallback = GetVerifiedUserCallback;
	}

	public void GetUser()
	{

	}
	
	public void GetVerifiedUserCallback(User user)
	{
		Debug.Log ("GetVerifiedUserCallback : " + user.getName ());
	}

	public void VerifyUserCallback(bool verified)
	{
		Debug.Log ("VerifyUserCallback : " + verified);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
