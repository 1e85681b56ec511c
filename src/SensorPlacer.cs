/*
 * Sizes and offsets this child's box collider from its parent's box collider, chosen by the
 * child's exact name; any other name leaves the collider unchanged.
 */
using UnityEngine;

public class SensorPlacer : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        string name = transform.name;

        BoxCollider2D sensor = GetComponent<BoxCollider2D>();
        BoxCollider2D body = transform.parent.GetComponent<BoxCollider2D>();

        if (name == "Forward Detection Sensor")
        {
            // With a body 2 wide, the forward sensor is 4 wide and centred 3 ahead, covering 1 to
            // 5 along local x.
            sensor.size = new Vector2(2 * body.size.x, body.size.y);
            sensor.center = new Vector2(1.5f * body.size.x, 0);
        }
        if (name == "Lower Detection Sensor")
        {
            sensor.size = new Vector2(1.5f * body.size.x, body.size.y);
            // Half again as wide as the body, shifted half a width forward and one body height
            // down; the upper sensor mirrors this upward.
            sensor.center = new Vector2(0.5f * body.size.x, -body.size.y);
        }

        if (name == "Upper Detection Sensor")
        {
            sensor.size = new Vector2(1.5f * body.size.x, body.size.y);
            sensor.center = new Vector2(0.5f * body.size.x, body.size.y);
        }
	}
	
}
