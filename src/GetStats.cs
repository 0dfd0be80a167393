/*
 * Fills textMeshes[i] from PlayerPrefs under playerPrefsString[i], so the key array must be at
 * least as long as the meshes.
 */
using UnityEngine;

public class GetStats : MonoBehaviour {

	public TextMesh[] textMeshes;
	public string[] playerPrefsString;

	void Start () {
		GetStatsNow();
	}

	void GetStatsNow(){
	var index = 0;
	foreach(TextMesh x in textMeshes)
	{
		// The first two entries are stored as floats and the rest as ints.
		if(index == 0 || index == 1)
		{
		textMeshes[index].text = PlayerPrefs.GetFloat(playerPrefsString[index]).ToString();
		}
		else{
		textMeshes[index].text = PlayerPrefs.GetInt(playerPrefsString[index]).ToString();
		}
	index++;
	}
	}
	
	void Update () {
	
	}
}
