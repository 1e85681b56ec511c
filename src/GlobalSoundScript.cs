/*
 * Keeps the global listener volume on or muted each frame from the saved SoundStatus value, which
 * DeathMenuScript's sound toggle writes.
 */
using UnityEngine;
public class GlobalSoundScript : MonoBehaviour {
 static AudioListener Audio;
	public static bool Sound;
	void Awake()
	{
		if(PlayerPrefs.GetInt("SoundStatus")==1)
		{
			Sound = true;
		}
		else
		{
			Sound = false;
		}
		
		if(Sound == true)
		{AudioListener.volume = 100.0f;}
		else
		{AudioListener.volume = 0.0f;}
		
	}
	
	void Update () {
	if(PlayerPrefs.GetInt("SoundStatus")==1)
	{AudioListener.volume = 100.0f;}
	else
	{AudioListener.volume = 0.0f;}
	
	}


}
