/*
 * Controls a planted bomb. On start it takes one ammo from the BombPlanter weapon and hides its
 * collider. It then waits for the bomb button from the keyboard controller or the mobile joystick.
 * Detonating enables the trigger collider for the 0.1 s before destruction, which pushes and
 * damages nearby bodies. OnDestroy restores the button position and the planter.
 */
using UnityEngine;

public class BombScript : MonoBehaviour
{
	private GameObject BombPlanter;

	private weaponScript bombPlanter;

	private GameObject Controller;

	private controllerScript controller;

	private MobileJoystic joystick;

	public int power;

	public float damage;

	public float lethalZone;

	private bool mobilePlatform;

	public AudioClip bombSound;

	private GameObject BombButton;

	private void Start()
	{
		BombPlanter = GameObject.Find("BombPlanter");
		bombPlanter = BombPlanter.GetComponent<weaponScript>();
		mobilePlatform = BombPlanter.transform.parent.gameObject.GetComponent<PlayerScript>().mobilePlatform;
		Controller = GameObject.Find("Controller");
		controller = Controller.GetComponent<controllerScript>();
		joystick = Controller.GetComponent<MobileJoystic>();
		// At 1 ammo this bomb is the last, so planting stays off until it detonates or is
		// destroyed.
		if (bombPlanter.Ammo == 1)
		{
			disableBombPlanter();
		}
		bombPlanter.Ammo--;
		// This keeps the blast trigger from hitting anything before detonation.
		base.collider2D.enabled = false;
		BombButton = GameObject.FindWithTag("Button");
		BombButton.transform.localPosition = new Vector3(0f, 0f, 1f);
	}

	private void Update()
	{
		if (!mobilePlatform)
		{
			// Ammo is 0 only once the last bomb is planted, so only then can the button detonate.
			if (controller.isBombPlanterButtonPressed() && bombPlanter.Ammo == 0)
			{
				detonateBomb();
				EnableBombPlanter();
			}
		}
		else if (joystick.isBombPlanterButtonPressed() && bombPlanter.Ammo == 0)
		{
			detonateBomb();
			EnableBombPlanter();
		}
	}

	private void disableBombPlanter()
	{
		bombPlanter.enabled = false;
	}

	private void EnableBombPlanter()
	{
		bombPlanter.enabled = true;
	}

	private void detonateBomb()
	{
		SpecialEffectsHelper.Instance.BombExplosion(base.transform.position);
		base.collider2D.enabled = true;
		EnableBombPlanter();
		Object.Destroy(base.gameObject, 0.1f);
		AudioSource.PlayClipAtPoint(bombSound, base.transform.position);
	}

	private void OnDestroy()
	{
		BombButton.transform.localPosition = new Vector3(0f, 0f, -1f);
		EnableBombPlanter();
	}

	public float Damage
	{
		get
		{
			return damage;
		}
		set
		{
			damage = value;
		}
	}

	private void OnTriggerEnter2D(Collider2D otherCollider)
	{
		Rigidbody2D body = otherCollider.gameObject.rigidbody2D;
		if (body != null)
		{
			float sqrDistance = (-base.transform.position + body.transform.position).sqrMagnitude;
			Vector2 direction = -base.transform.position + body.transform.position;
			direction.Normalize();
			if (sqrDistance != 0f)
			{
				// Force falls with squared distance, e.g. power 100 at 2 units gives 25. A zero
				// distance divides by 0.001 instead.
				body.AddForce(power * direction / sqrDistance);
			}
			else
			{
				body.AddForce(power * direction / 0.001f);
			}
			if (!otherCollider.CompareTag("Asteroid"))
			{
				HealthScript health = otherCollider.gameObject.GetComponent<HealthScript>();
				if (health != null)
				{
					// Damage falls the same way, e.g. damage 50 at 2 units gives 12.5.
					health.Damage(damage / sqrDistance);
				}
			}
		}
	}
}
