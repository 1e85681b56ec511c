/*
 * Draws an in-game pause button and, once it is pressed, an animated pause menu in immediate-mode
 * GUI. The pause flag ties the methods together: OnGUI sets it through DrawPauseMenu, Update
 * drives MenuAnimation while it holds, and ResumeGame clears it. Buttons slide in from off-screen
 * edges and the menu box drops from above. The game is frozen only after the box lands. The sound
 * toggle writes both GlobalSoundScript.Sound and the SoundStatus preference, and Back loads the
 * interface level.
 */
using UnityEngine;

public class MenuScriptPause : MonoBehaviour {
	
	public float AnimationSpeed;
	GUISkin skin;
	GUISkin PauseSkin;
	GUISkin soundButSkin;
	GUISkin NosoundButSkin;
	GUISkin exitButtonGuiSkin;
	GUISkin backButtonGuiSkin;
	Rect ExitButton;
	Rect SoundButton;
	Rect BackButton;
	int buttonExitWidth;
	int buttonExitHeight;
	int buttonSoundWidth;
	int buttonSoundHeight;
	int buttonBackWidth;
	int buttonBackHeight;
	
	float ExitButpos;
	float SoundButpos;
	float BackButtonpos;
	
	public int procents = 10;
	
	public float offsetX_PauseBut = 0.9F;
	public float offsetY_PauseBut = 0.1F;
	public float offsetX_ExitBut = 0.1F;
	public float offsetY_ExitBut = 0.1F;
	public float offsetX_SoundBut = 0.9F;
	public float offsetY_SoundBut = 0.1F;
	public float offsetX_BackBut = 0.1F;
	public float offsetY_BackBut = 0.9F;
	
 	bool pause;
	int buttonPauseWidth;
	int buttonPauseHeight;
	
	float PauseMenuWidth;
	float PauseMenuHeight;
	float PauseButWidth;
	float PauseButHeight;
	
	float CurButPosition;
	float CurMenuPosition;
	
	float ButPosition;
	float MenuPosition;
	
	float CurExitButpos;
	float CurSoundButpos;
	float CurBackButtonpos;
  	public AudioClip menuSound;

	void Start () {
		// загружаем стили
		skin = Resources.Load ("GUISkinPauseBut") as GUISkin;  
		PauseSkin = Resources.Load ("PauseMenuSkin") as GUISkin;  
		exitButtonGuiSkin = Resources.Load ("GUISkinExitBut") as GUISkin; 
		soundButSkin = Resources.Load ("GUISkinSoundBut") as GUISkin; 
		NosoundButSkin = Resources.Load ("GUISkinNoSoundBut") as GUISkin; 
		backButtonGuiSkin = Resources.Load ("GUISkinBackBut") as GUISkin; 
		pause = false;
		
		// парамаметры кнопок
		buttonExitWidth = Screen.width / 20;
		buttonExitHeight = buttonExitWidth;
		
		buttonSoundWidth = Screen.width / 20;
		buttonSoundHeight = buttonSoundWidth;
		
		buttonBackWidth = Screen.width / 20;
		buttonBackHeight = buttonBackWidth;
		
		// Targets centre each button on its offset fraction of the width: at 1920 wide with
		// 96-pixel buttons, sound sits at 1920*0.9-48 = 1680, and exit and back sit at 144.
		ExitButpos = Screen.width*offsetX_ExitBut - buttonSoundWidth/2;
		SoundButpos = Screen.width*offsetX_SoundBut - buttonSoundWidth/2;
		BackButtonpos = Screen.width*offsetX_BackBut - buttonBackWidth/2;
		
		
		// Start positions lie fully off-screen: exit and back one width past the left edge, sound
		// one width past the right edge.
		CurExitButpos = -buttonExitWidth;
		CurSoundButpos = Screen.width + buttonSoundWidth;
		CurBackButtonpos = -buttonBackWidth;
		
		buttonPauseWidth = Screen.width / 20;
		buttonPauseHeight = buttonPauseWidth;
		
		// Integer division happens before conversion to float, so a 1000-pixel width gives a
		// 333-pixel menu.
		PauseMenuWidth = Screen.width/3;
		PauseMenuHeight = Screen.height/5;
		PauseButHeight = Screen.height/10;
		PauseButWidth = PauseButHeight*4;
		
		CurButPosition = -PauseMenuHeight/2;
		CurMenuPosition = -PauseMenuHeight;
		
		ButPosition =  Screen.height/2 - PauseButHeight/2;
		MenuPosition = Screen.height/2 - PauseMenuHeight/2;
	}
	
	void Update () {
		if(pause) {
			MenuAnimation();
		}
		// Vertical positions are reset here while unpaused; horizontal ones are reset in
		// ResumeGame instead.
		if(!pause) {
			CurButPosition = -PauseMenuHeight/2;
			CurMenuPosition = -PauseMenuHeight;
		}
	}

	void OnGUI() {
		// отображаем интерфейс
		if(pause) {
			GUI.skin = null;
			// The overlay boxes and the fixed centred box use the default skin and are drawn
			// first, so the sliding menu and buttons render over them.
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "");
			GUI.Box (new Rect (0, 0, Screen.width, Screen.height), "");
			GUI.Box(new Rect (Screen.width/2 - PauseMenuWidth/2, Screen.height/2 - PauseMenuHeight/2, PauseMenuWidth, PauseMenuHeight), "");
			GUI.skin = PauseSkin;
			GUI.Box(new Rect (Screen.width/2 - PauseMenuWidth/2, CurMenuPosition, PauseMenuWidth, PauseMenuHeight), "");
			var newStyle = new GUIStyle(PauseSkin.button);
      		// Font size follows screen height, for example 54 on a 1080-pixel screen.
      		newStyle.fontSize = Screen.height / 20;
			if(GUI.Button(new Rect (Screen.width/2 - PauseButWidth/2, CurButPosition, PauseButWidth, PauseButHeight), "Resume", newStyle)) {
				ResumeGame();
				AudioSource.PlayClipAtPoint(menuSound, transform.position);
			}
			// The skin shows the current sound state. The click sound plays before muting and
			// after unmuting, and the preference stores 0 or 1 to match.
			if (GlobalSoundScript.Sound) {
				GUI.skin = soundButSkin;				
				// The row's y is the pause button's centre line moved down by a fixed 50 pixels,
				// whatever the resolution.
				if(GUI.Button(new Rect(CurSoundButpos,Screen.height*offsetY_PauseBut - buttonPauseHeight/2 + 50, buttonPauseWidth, buttonPauseHeight),"")){                                       				                                          
					AudioSource.PlayClipAtPoint(menuSound, transform.position);
					GlobalSoundScript.Sound = false;
					PlayerPrefs.SetInt("SoundStatus",0);
				}
			} else {
				GUI.skin = NosoundButSkin;
				if(GUI.Button(new Rect(CurSoundButpos,Screen.height*offsetY_PauseBut - buttonPauseHeight/2 + 50, buttonPauseWidth, buttonPauseHeight),"")){                   
					GlobalSoundScript.Sound = true;
					AudioSource.PlayClipAtPoint(menuSound, transform.position);
					PlayerPrefs.SetInt("SoundStatus",1);
				}
			}
			
			GUI.skin = exitButtonGuiSkin;
			if(GUI.Button(new Rect(CurExitButpos,Screen.height*offsetY_PauseBut - buttonPauseHeight/2 + 50, buttonPauseWidth, buttonPauseHeight),"")){                   
				Application.Quit();
				playMenuSound();
			}
			
			GUI.skin = backButtonGuiSkin;
			if(GUI.Button(new Rect(CurBackButtonpos,Screen.height*(1-offsetY_PauseBut) - buttonPauseHeight/2, buttonPauseWidth, buttonPauseHeight),"")){                   
				playMenuSound();
				// Time scale is global and survives a level load, so it is set back to 1 here
				// after playMenuSound has left it at 0.
				Time.timeScale = 1F;
				Application.LoadLevel("interface");
			}
		}
		
		GUI.skin = skin;
		// This button shows only while unpaused. Pressing it sets the flag but leaves time running
		// until MenuAnimation lands the box.
		if(!pause)if (GUI.Button (new Rect (Screen.width*offsetX_PauseBut - buttonPauseWidth/2 , Screen.height*offsetY_PauseBut - buttonPauseHeight/2 ,buttonPauseWidth,buttonPauseHeight), "")) {	
			DrawPauseMenu();
			AudioSource.PlayClipAtPoint(menuSound, transform.position);
		}
	}

// <<<<<<<<<<<<<<<<<<   BUTTONS    >>>>>>>>>>>>>>>>>>>>

void DrawPauseMenu() {
		pause = true;
	}
	
	/// <summary>
	/// Sets time scale to 1 while the clip starts, then always leaves it at 0, whatever it was
	/// before.
	/// </summary>
	void playMenuSound() {
      	Time.timeScale = 1F;
	   	AudioSource.PlayClipAtPoint(menuSound, transform.position);
		Time.timeScale = 0F;
   	}
	
	void ApplicationPause() {
		Time.timeScale = 0F;
	}
	
	/// <summary>
	/// Returns the horizontal slide positions to off-screen so the next pause animates the buttons
	/// in again.
	/// </summary>
	void ResumeGame() {
		pause = false;
		Time.timeScale = 1F;
		CurExitButpos = -buttonExitWidth;
		CurSoundButpos = Screen.width + buttonSoundWidth;
		CurBackButtonpos = -buttonBackWidth;
	}
	
	/// <summary>
	/// Each element moves Screen.width*AnimationSpeed pixels per second, passes its target by a
	/// margin, then snaps back, which gives an overshoot. Example: sound at target 1680 with
	/// 96-pixel buttons keeps moving left until it is at or below 1584, then jumps to 1680. The !=
	/// tests stop any movement once an element has snapped.
	/// </summary>
	void MenuAnimation() {
		
		if(CurSoundButpos != SoundButpos) {
			if(CurSoundButpos >SoundButpos-buttonSoundWidth) {
				CurSoundButpos -= Screen.width*AnimationSpeed*Time.deltaTime;
			}
			else {
				CurSoundButpos = SoundButpos;
			}
		}
		
		if(CurExitButpos != ExitButpos) {
			if(CurExitButpos < ExitButpos + buttonExitWidth) {
				CurExitButpos += Screen.width*AnimationSpeed*Time.deltaTime;
			}
			else {
				CurExitButpos = ExitButpos;
			}
		}
		
		if(CurBackButtonpos != BackButtonpos) {
			if(CurBackButtonpos < BackButtonpos + buttonBackWidth) {
				CurBackButtonpos += Screen.width*AnimationSpeed*Time.deltaTime;
			}
			else {
				CurBackButtonpos =BackButtonpos;
			}
		}
		
		if(CurMenuPosition != MenuPosition) {
			// The box overshoots by a quarter of its height before snapping. Freezing comes only
			// at landing: once time scale is zero, deltaTime is zero and none of these steps moves
			// anything.
			if(CurMenuPosition < MenuPosition+PauseMenuHeight/4) {
				CurMenuPosition += Screen.width*AnimationSpeed*Time.deltaTime;
			}
			else {
				CurMenuPosition = MenuPosition;
				ApplicationPause();
			}
		}
		
		if(CurButPosition != ButPosition) {
			if(CurButPosition < ButPosition+PauseButHeight/4) {
				CurButPosition += Screen.width*AnimationSpeed*Time.deltaTime;
			}
			else {
				CurButPosition = ButPosition;
			}
		}
		
	}
}
