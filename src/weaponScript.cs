/*
 * Fires projectiles with a cooldown. openFire checks that the cooldown has run out, plays a sound
 * chosen by shooter type and level, and instantiates that level's prefab at the weapon. It then
 * gives the shot its owner, damage and direction. Update counts the cooldown down and reloads when
 * Ammo is zero.
 */
using UnityEngine;

public class weaponScript : MonoBehaviour
{	
	public float Damage;
	private float Cooldown;
	public Transform[] shotPrefab;
	public bool isEnemy;
	public int levelOfWeapon;	
	public AudioClip sound;
   	public AudioClip sound2;
	public AudioClip sound3;
	public int Ammo = 1;
	public float shootingRate = 0.25f;
	public bool notBombPlant;
	public bool bigEnemy;
	private int bigEnemyFreqSound;
	
    void Start()
    {							
        Cooldown = 0.0f;
    }

    void Update()
    {
        if (Cooldown > 0)
        {
            Cooldown -= Time.deltaTime;
        }
		
		if (Ammo==0)
		{
			reload();
		}
    }
	
	bool CanAttack
	{
    	get
    	{
        	return Cooldown <= 0f;
    	}
	}
	
	public void openFire()
	{
		if(CanAttack)
		{
			if (isEnemy && notBombPlant) {																								
				AudioSource.PlayClipAtPoint(sound, transform.position);
			}
			// Big enemies play the sound only on every seventh shot, for example shots 7 and 14.
			if (bigEnemy) {
				bigEnemyFreqSound++;
				if (bigEnemyFreqSound == 7) {
					bigEnemyFreqSound = 0; 
					AudioSource.PlayClipAtPoint(sound, transform.position);
				}
			}
			if (!isEnemy && notBombPlant) {	
				if(levelOfWeapon == 0) {
		   			AudioSource.PlayClipAtPoint(sound, transform.position);
				}
				if (levelOfWeapon == 1) {
					AudioSource.PlayClipAtPoint(sound2, transform.position);
				}
				if (levelOfWeapon == 2) {
					AudioSource.PlayClipAtPoint(sound3, transform.position);
				}
			}
			Cooldown = shootingRate;
			// Both clamps follow the prefab array: with three prefabs, level 5 becomes 2 and
			// damage 4 becomes 3.
			if (levelOfWeapon > shotPrefab.Length-1) {
				levelOfWeapon = shotPrefab.Length-1;
			}
			if (Damage > shotPrefab.Length) {Damage = shotPrefab.Length;}
			var shotTransform = Instantiate(shotPrefab[levelOfWeapon]) as Transform;			
			shotTransform.position = transform.position;
			ShotScript shot = shotTransform.gameObject.GetComponent<ShotScript>();
			if (shot != null)
			{
				shot.isEnemyShot = isEnemy;
				shot.Damage = Damage;
				// Direction carries only the x component of the weapon's right axis.
				shot.Direction = transform.right.x;
			}
		}
	}
	private void reload()
	{
		Cooldown = shootingRate;
		Ammo=1;
	}
}
