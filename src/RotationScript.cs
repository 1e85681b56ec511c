using UnityEngine;

public class RotationScript : MonoBehaviour {

    private float RotAngle;
    public float AngleVelocity;

	// Use this for initialization
	void Start () 
    {
        RotAngle = 0;
	}
	
	// Update is called once per frame
	void Update()
    {
        // This is the turn for one frame, not a running total; AngleVelocity 90 turns 90 degrees
        // per second.
        RotAngle = AngleVelocity * Time.deltaTime;
        transform.Rotate(new Vector3(0, 0, RotAngle));
	}
}
