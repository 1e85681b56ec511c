/*
 * Fades this sprite in from transparent to opaque yellow over timeOfPrestart seconds, then hides
 * it again and disables itself.
 */
using UnityEngine;

public class PreShooterScript : MonoBehaviour {

    private SpriteRenderer sprite;
    private Color color;
    private float visability;
    public float timeOfPrestart;

	// Use this for initialization
	void Start () 
    {
        sprite = GetComponent<SpriteRenderer>();
        color = Color.yellow;
        visability = 0;
	}
	
	void FixedUpdate () 
    {
        // Inside FixedUpdate deltaTime is the fixed step, so timeOfPrestart 2 with a 0.02 step
        // adds 0.01 alpha per step.
        visability += Time.deltaTime/timeOfPrestart;
        sprite.color = new Color(color.r, color.g, color.b, visability);

        if(visability > 1)
        {
            visability = 0;
            sprite.color = new Color(color.r, color.g, color.b, visability);
            // visability is left at 0, so enabling the component again restarts the fade from
            // transparent.
            enabled = false;
        }

        
	}
}
