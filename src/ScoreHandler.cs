/*
 * Holds a base score and a DeathFactor that is reset to 1 on start, and exposes two fixed kill
 * label strings read-only.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

    public int BasicScore;
    public int DeathFactor;
    private string NiceKill = "NiceKill";
    private string SniperKill = "SniperKill";

	// Use this for initialization
	void Start () 
    {
        DeathFactor = 1;
	}

    public string niceKill
    {
        get { return NiceKill; }
    }

    public string sniperKill
    {
        get { return SniperKill; }
    }
}
