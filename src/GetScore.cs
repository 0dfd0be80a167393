/*
 * Writes the float saved in PlayerPrefs under playerPrefs[i] into texts[i], so playerPrefs needs
 * at least as many keys as there are texts.
 */
using UnityEngine;

public class GetScore : MonoBehaviour {

	public TextMesh[] texts;
	public string[] playerPrefs;
	private int currentIndex;
	
	void Start () {
		GetScores();
	}
	
	
	public void GetScores(){
	currentIndex = 0;
	foreach(TextMesh x in texts){

		var score = PlayerPrefs.GetFloat(playerPrefs[currentIndex]);
        x.text = score.ToString();
        currentIndex +=1;
    }
	}
	
	void Update () {
	}
}
