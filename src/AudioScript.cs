using UnityEngine;

public class AudioScript : MonoBehaviour {
	
	private AudioSource[] sound;
	// Use this for initialization
	void Start () {
		sound = GetComponentsInChildren<AudioSource>();
		PlayerPrefs.SetInt("SoundStatus", 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Needs at least two child AudioSources; the menu opens once both have stopped.
		if(sound[0].audio.isPlaying==false && sound[1].audio.isPlaying==false)
		{
				Application.LoadLevel("interface");
		}
	
	}
}
