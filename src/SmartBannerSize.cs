/*
 * Behaviour with empty Start and Update; it does nothing at runtime.
 */
using UnityEngine;

public class SmartBannerSize : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
