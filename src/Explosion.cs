/*
 * Plays one random clip from sounds when spawned, then removes itself two seconds later.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public AudioSource[] sounds;
	void Start () {
		PlaySound();
		Destroy(gameObject ,2);
	}

	void PlaySound(){
		int whichToPlay = Random.Range(0,sounds.Length);
		sounds[whichToPlay].Play();
	}

	void Update () {
	
	}
}
