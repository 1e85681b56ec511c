/*
 * Runs a tutorial step. It blinks the Joystick object's sprite and shows a prompt on each toggle.
 * Once the score reaches 600, it announces completion, saves TutorialCompleted and loads Stage1
 * two seconds later.
 */
using UnityEngine;

public class bombPlanterTutorial : MonoBehaviour {
	SpriteRenderer bombPlanter;
	float timer;
	public float freq;
	GameObject player;
    bool complited;
	
	void Start () {
		complited = false;
		bombPlanter = GameObject.Find("Joystick").GetComponent<SpriteRenderer>();
		player = GameObject.FindWithTag("Player");
	}
	
	void Update () {
		Blink();
		            
        // The complited flag keeps the message, the save and the Invoke from repeating every frame
        // after the threshold.
        if(!complited && ScoreManagerScript.Score() >= 600) {
            SpecialEffectsHelper.Instance.ColorLocalMessage("Tutorial completed", Color.cyan, player.transform.position);
            complited = true;                
            PlayerPrefs.SetInt("TutorialCompleted", 1);
            Invoke("loadLevel", 2);
        }
	}
    
	void Blink() {
        timer += Time.deltaTime;
        // With freq 2 the sprite toggles every half second, so one full on-off blink takes a
        // second.
        if (timer > 1.0F / freq) {
            bombPlanter.enabled =  !bombPlanter.enabled;
            timer = 0;
			SpecialEffectsHelper.Instance.Message("touch screen here" , new Vector3(0.8f, 0.2f, 1));
        }
	}
    
    void loadLevel() {
        Application.LoadLevelAsync("Stage1");
    }
}
