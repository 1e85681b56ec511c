/*
 * Sets the particle system's start lifetime to double BasicSpeed, half of it, or BasicSpeed
 * itself, so 0.5 gives 1, 0.25 or 0.5.
 */
using UnityEngine;

public class engineScrpt : MonoBehaviour {

    public float BasicSpeed = 0.5f;
	
    
    public void forceSpeed()
    {
        particleSystem.startLifetime = BasicSpeed * 2;
    }

    public void nerfSpeed()
    {
        particleSystem.startLifetime = BasicSpeed / 2;
    }

    public void rebaseSpeed()
    {
        particleSystem.startLifetime = BasicSpeed;
    }
}
