/*
 * Moves a shot horizontally each physics step from the direction and speed set on it, and removes
 * it after ten seconds.
 */
using UnityEngine;

public class ShotScript : MonoBehaviour {

    private float damage;
    private float direction;
    public float speed;
    public bool isEnemyShot;
    // Use this for initialization
	void Start () 
    {
	    Destroy(gameObject, 10); //if something go wrong
	}
	
	void FixedUpdate () 
    {
        MoveShot();
	}

    public float Damage
    {
        get{return damage;}
        set{damage = value;}
    }

    public float Direction
    {
        set{direction = value;}
    }

    void MoveShot()
    {
        // deltaTime here is the fixed step, so speed 500, direction 1 and a 0.02 step give 10
        // units per second; direction defaults to 0, which leaves the shot still until it is set.
        transform.rigidbody2D.velocity = new Vector2(direction * speed * Time.deltaTime, 0);
    }
}
