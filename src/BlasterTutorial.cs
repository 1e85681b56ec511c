/*
 * Runs a timed tutorial step: it spawns the layout prefab three times beside the player and
 * repeats hints, and at a score of 300 it enables the bomb-planting step and replays the spawns on
 * the other side.
 */
using UnityEngine;

public class BlasterTutorial : MonoBehaviour {
	
	private bool TimeToSpawn;
	private float offset;
	public GameObject layout;
	private int i;
	private float timer, timer1;
	
	private bool completed;
	
	private GameObject player;
	
	private SpriteRenderer bombPlanter;
	
	// Use this for initialization
	void Start () {
		completed = false;
		player = GameObject.FindWithTag("Player");
		TimeToSpawn = false;
		bombPlanter = GameObject.Find("Joystick").GetComponent<SpriteRenderer>();
		offset = 20.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Each second i rises by 6 and a layout spawns at height -12+i, so spawns land at -6, 0
		// and 6 before i reaches 18 and stops.
		if(i<18)
		{
			timer +=Time.deltaTime;
			if(timer >1.0f)
			{
				TimeToSpawn = true;
				timer = 0.0f;
				i+=6;
			}
			if(TimeToSpawn)
			{
				instantiate(layout, new Vector2(player.transform.position.x+offset, -12+i));
				SpecialEffectsHelper.Instance.Message("Destroy them", new Vector3(0.8f,0.8f,1.0f));
				TimeToSpawn = false;
			}
		}
			
		if(completed!=true)
		{
			timer1 += Time.deltaTime;
			if(timer1>2.0f)
			{
			SpecialEffectsHelper.Instance.Message("touch and hold \n the screen here",new Vector3(0.8f,0.2f,1.0f));
			timer1 = 0.0f;
			}
		}
		
		if(completed!=true && ScoreManagerScript.Score()>=300)
		{
			SpecialEffectsHelper.Instance.Message("Excellent",new Vector3(0.5f,0.5f,1.0f));
			completed = true;
			bombPlanter.enabled = true;
			GetComponent<bombPlanterTutorial>().enabled = true;
			// Flipping the offset and resetting i replays the three spawns, now 20 units behind
			// the player.
			offset = -20.0f;
			i = 0;
		}
		
	}
	
	GameObject instantiate(GameObject prefab, Vector2 position){
		GameObject go = Instantiate(prefab) as GameObject;
		go.transform.position = new Vector2(position.x, position.y);
		return go;
	}
}
