/*
 * On start, if the 2weapons preference is 1, enables Weapon2's weaponScript at level zero.
 */
using UnityEngine;

public class update : MonoBehaviour {
	void Start()
	{
		if(PlayerPrefs.GetInt("2weapons") == 1) {
			GameObject.Find("Weapon2").GetComponent<weaponScript>().enabled = true;
			GameObject.Find("Weapon2").GetComponent<weaponScript>().levelOfWeapon = 0;
		}
	}
	
	void Update () {
	}
}
