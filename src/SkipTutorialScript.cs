using UnityEngine;

public class SkipTutorialScript : MonoBehaviour {
	GUISkin skin;
	
	float PauseMenuWidth;
	float PauseButHeight;
	float timer;

	void Start () {
		timer = 0;
		skin = Resources.Load ("PauseMenuSkin") as GUISkin;
	
		PauseMenuWidth = Screen.width/5;
		PauseButHeight = Screen.height/10;
	}

	void OnGUI () {
		timer += Time.deltaTime;
		// Skip appears only after 15 seconds; the timer counts once per OnGUI call, which may run
		// several times per frame.
		if(timer > 15) {
			var newStyle = new GUIStyle(skin.button);
     		newStyle.fontSize = Screen.height / 20;
			if(GUI.Button(new Rect (Screen.width/2 - PauseMenuWidth/2, 0, 
			PauseMenuWidth, PauseButHeight), "Skip", newStyle)) {
          Application.LoadLevel("Stage1");
        }
		}
    }
}
