/*
 * Draws the pause overlay with a Resume button and exit and sound icons, recomputing every size
 * from the screen width on each GUI call. Resume restores normal time flow and disables this
 * component, which stops Unity from calling its OnGUI, so the overlay disappears. The sound icon
 * toggles the global flag and stores it under "SoundStatus".
 */
using UnityEngine;

public class MenuScriptGamePaused : MonoBehaviour {
	private GUISkin skin; //обычная кнопка
	private GUISkin exitButtonGuiSkin; //кноаки выхода
	private GUISkin soundButSkin; //кнопка со ВКЛОЧЕННЫМ звуком
	private GUISkin NosoundButSkin; //ккнопка со ВЫКЛЮЧЕННЫМ звуком
	
	public int procents = 10;
	//положение КНОПКИ EXIT
	public float offsetX_ExitBut = 0.1f;
	public float offsetY_ExitBut = 0.1f;
	//положение кНОПКИ СОУНД
	public float offsetX_SoundBut = 0.9f;
	public float offsetY_SoundBut = 0.1f;
	
	// Use this for initialization
	void Start ()
	{
		skin = Resources.Load("GUISkin") as GUISkin;
		exitButtonGuiSkin = Resources.Load("GUISkinExitBut") as GUISkin;
		soundButSkin = Resources.Load("GUISkinSoundBut") as GUISkin;
		NosoundButSkin = Resources.Load("GUISkinNoSoundBut") as GUISkin;
	}
	
	void OnGUI ()
	{
		// The button is half as tall as it is wide. A 1920-wide screen gives 160 by 80 pixels.
		int buttonWidth = Screen.width / 12;
		int buttonHeight = buttonWidth/2;

		int buttonExitWidth = Screen.width / 20;
		int buttonExitHeight = buttonExitWidth;

		int buttonSoundWidth = Screen.width / 20;
		int buttonSoundHeight = buttonSoundWidth;

		GUI.skin = skin;
		// The vertical formula matches the main menu's Start button: half the screen height plus
		// an eighteenth of it, minus half the button height.
		if (GUI.Button (new Rect (Screen.width / 2 - buttonWidth/2,Screen.height/18+Screen.height/2 - buttonHeight/2, buttonWidth, buttonHeight), "Resume"))
		{
			// Resetting timeScale to 1 resumes the game. Disabling the component hides the overlay
			// until something enables it again.
			Time.timeScale = 1F;
			enabled = false;
		}
		//кнопка выхода
		
		GUI.skin = exitButtonGuiSkin;
		if (GUI.Button (new Rect (Screen.width * offsetX_ExitBut - buttonExitWidth / 2, 
		                          Screen.height * offsetY_ExitBut - buttonExitHeight / 2,
		                          buttonExitWidth, buttonExitHeight), string.Empty))
		{
			Application.Quit ();
		}
		
		//включить выклить звук
		if (GlobalSoundScript.Sound)
		{
			GUI.skin = soundButSkin;
			if (GUI.Button(new Rect(Screen.width * offsetX_SoundBut - buttonSoundWidth / 2,
			                        Screen.height * offsetY_SoundBut - buttonSoundHeight / 2,
			                        buttonExitWidth, buttonExitHeight), string.Empty)) 
			{
				GlobalSoundScript.Sound = false;
				PlayerPrefs.SetInt("SoundStatus", 0);
			}
		}
		else
		{
			GUI.skin = NosoundButSkin;
			if (GUI.Button(new Rect(Screen.width * offsetX_SoundBut - buttonSoundWidth / 2,
			                        Screen.height * offsetY_SoundBut - buttonSoundHeight / 2,
			                        buttonExitWidth, buttonExitHeight), string.Empty)) 
			{
				GlobalSoundScript.Sound = true;
				PlayerPrefs.SetInt("SoundStatus", 1);
			}
		}
		
	}
}
