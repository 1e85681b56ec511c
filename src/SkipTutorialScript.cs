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
		// Skip appears only after 15 seconds; OnGUI may run several times per frame, so the timer
		// counts only on the repaint.
		if(Event.current.type == EventType.Repaint) timer += Time.deltaTime;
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
