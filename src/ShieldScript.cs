/*
 * Drives a shield whose collider absorbs enemy shots, with sprite alpha showing the power left.
 * Each hit lowers power and restarts a recovery delay. After recoveryTime seconds without a hit,
 * power regenerates and the collider comes back.
 */
using UnityEngine;

public class ShieldScript : MonoBehaviour 
{
	public float power;
	public float recoveryTime;
	public float recoverySpeed;
	
	BoxCollider2D Shield;
	SpriteRenderer ShieldPower;
	float currentPower;
	
	bool isAtacked;
	float timer;
	
	void Start()
	{
		Shield=GetComponent<BoxCollider2D>();
		currentPower = power;
		isAtacked = false;
		ShieldPower = GetComponent<SpriteRenderer>();
		
		// GetInt returns 0 for a missing key, so the shield stays off and zeroed until
		// ShieldStatus is set to 1.
		if (PlayerPrefs.GetInt("ShieldStatus") != 1) {
			
			Shield.enabled=false;
			ShieldPower.enabled=false;
			currentPower =0;
			power = 0;
			recoverySpeed = 0;
		}
		else {
			Shield.enabled=true;
			ShieldPower.enabled=true;
			currentPower = power;
		}
	}	
	void Update()
	{
		ShieldPower.color = new Color(1,1,1,currentPower/(power));
		
		UpdatePower();
	}
	
	void UpdatePower()
	{
		timer += Time.deltaTime;
		// Example: with recoveryTime 2 and recoverySpeed 5, power starts regaining 5 per second
		// two seconds after the last hit.
		if (timer > recoveryTime)
		{	
			RecoverShield();
		}
		if (currentPower <0) {
			currentPower = 0;
		}
		if (currentPower> power) {
			currentPower = power;
		}
	}
	
	void RecoverShield()
	{
		if (currentPower < power)
		{
			currentPower += recoverySpeed * Time.deltaTime;
		}
		else 
		{
			currentPower = power;			
		}
		if (currentPower>0){
		Shield.enabled=true;
		}
	}
	void Damage(float damage)
	{					
		timer = 0;							
					
		currentPower -= damage;
		if (currentPower <0)
		{
			currentPower = 0;
			Shield.enabled=false;
		}
	}				
	
	void OnTriggerEnter2D(Collider2D otherCollider)
	{			
		ShotScript shot = otherCollider.gameObject.GetComponent<ShotScript>();
		if (shot != null && shot.isEnemyShot)
		{			
			Damage (shot.Damage);			
			Destroy(shot.gameObject);
		}
	}
}
