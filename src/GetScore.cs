using UnityEngine;

public class GetScore : MonoBehaviour {

	public TextMesh[] texts;
	public string[] playerPrefs;
	/// <summary>
	/// The index is never reset, so a second call reads past the first set of keys.
	/// </summary>
	private int currentIndex;
	
	void Start () {
		GetScores();
	}
	
	
	/// <summary>
	/// texts and playerPrefs are paired by position.
	/// </summary>
	public void GetScores(){
	foreach(TextMesh x in texts){

		var score = PlayerPrefs.GetFloat(playerPrefs[currentIndex]);
        x.text = score.ToString();
        currentIndex +=1;
    }
	}
	
	void Update () {
	}
}
