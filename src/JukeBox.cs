/*
 * Plays a random track at start, fades the global listener volume up from zero, and chains tracks
 * with Invoke after trackLength seconds. Each new track's title is shown from songInfo. music,
 * songInfo and trackLength are read at the same index. Slow and Normal flip a flag that Update
 * uses to drag the current track's pitch down or let it return to 1.
 */
using UnityEngine;

public class JukeBox : MonoBehaviour {
	
	public AudioSource[] music;
	public string[] songInfo;
	public TextMesh displayText;
	private int currentSong;
	private bool fadeInAudio;
	public int[] trackLength;
	public bool slow;
	
	void Start () {
		ChooseFirstSong();
		FadeInAudio();
	}

	public void Slow(){
		slow = true;
	}

	public void Normal(){
	slow = false;
	}
	
	void FadeInAudio(){
		AudioListener.volume = 0;
		fadeInAudio = true;
	}
	
	void ChooseFirstSong(){
		int whichToPlay = Random.Range(0,music.Length);
		currentSong = whichToPlay;
		music[whichToPlay].Play();
		displayText.text = "Now Playing : " + songInfo[whichToPlay];
		Invoke("NextTrack",trackLength[whichToPlay]);
		
	}
	
	void NextTrack(){
		int whichToPlay = Random.Range(0,music.Length);
		
									// Drawing the same song again makes it redraw; a single
									// track plays again.
									if(whichToPlay == currentSong && music.Length > 1)
									{
									NextTrack();
									
									}
									else{
									currentSong = whichToPlay;
									music[whichToPlay].Play();
									displayText.text = "Now Playing : " + songInfo[whichToPlay];
									Invoke("NextTrack",trackLength[whichToPlay]);
									}
	
	}
	
	void Update () {
		if(AudioListener.volume < 1)
		{
		// At 3 per second the fade takes about a third of a second.
		AudioListener.volume += 3* Time.deltaTime;
		}

		// While slow, pitch falls 2 per second until it is at or below 0.1. There the else branch
		// pushes it back up, so it hovers near 0.1. Otherwise it climbs 5 per second and is capped
		// at 1.
		if(slow && music[currentSong].pitch > 0.1f)
		{
			music[currentSong].pitch -= 2* Time.deltaTime;
		}
		else if(music[currentSong].pitch < 1)
		{
		music[currentSong].pitch += 5* Time.deltaTime;
				
		}
		if(music[currentSong].pitch > 1)
		{
		music[currentSong].pitch = 1;
				
		}
	}
}
