// Stand-in for the online portal's API client and the portal behind it, which can't be had: it checks a user and
// token against the accounts the start registers and keeps posted scores while the program runs.
using System;
using System.Collections.Generic;

public class GameJoltAPI {

	static GameJoltAPI instance;
	static Dictionary<string, string> accounts = new Dictionary<string, string>();
	public static List<Highscore> postedScores = new List<Highscore>();

	int gameId;
	string privateKey;
	bool verbose;
	User verifiedUser;

	public Action<bool> verifyUserCallback, addHighscoreCallback, removeDataStoreCallback;
	public Action<bool> sessionOpenCallback, sessionUpdateCallback, sessionCloseCallback, achieveTrophyCallback;
	public Action<List<Highscore>> highscoreCallback;
	public Action<User> getVerifyUserCallback;
	public Action<DataStore> setDataStoreCallback, getDataStoreCallback;
	public Action<List<string>> getDataStoreKeysCallback;
	public Action<List<Trophy>> getTrophiesCallback;
	public Action<Trophy> getTrophyCallback;
	public Action<int> getRankCallback;

	public static GameJoltAPI Instance {
		get {
			if(instance == null){
				instance = new GameJoltAPI();
			}
			return instance;
		}
	}

	// The portal's part: the accounts that may sign in.
	public static void RegisterAccount(string name, string token){
		accounts[name] = token;
	}

	public void Init(int gameId, string privateKey){
		this.gameId = gameId;
		this.privateKey = privateKey;
	}

	public void SetVerbose(bool verbose){
		this.verbose = verbose;
	}

	public void VerifyUser(string name, string token){
		string known;
		bool verified = name != null && accounts.TryGetValue(name, out known) && known == token;
		verifiedUser = null;
		if(verified){
			verifiedUser = new User();
			verifiedUser.setName(name);
			verifiedUser.setToken(token);
		}
		if(verifyUserCallback != null) verifyUserCallback(verified);
		if(verified && getVerifyUserCallback != null) getVerifyUserCallback(verifiedUser);
	}

	// Posts a score for the verified user; without one the portal refuses it.
	public void AddHighscore(string score, int sort){
		if(verifiedUser != null){
			postedScores.Add(new Highscore { user = verifiedUser.getName(), score = score, sort = sort });
		}
		if(addHighscoreCallback != null) addHighscoreCallback(verifiedUser != null);
	}
}

public class Highscore {
	public string user, score;
	public int sort;

	public override string ToString(){
		return "Highscore [user=" + user + ", score=" + score + "]";
	}
}

public class DataStore {
}
