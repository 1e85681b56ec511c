/*
 * Drives an enemy that moves along x at speed per second and steers vertically with physics
 * forces. Each frame Update checks in order: a blocked forward sensor, whether the player is more
 * than 3 units behind or ahead, and vertical alignment. When it is aligned it plays a warning,
 * fires after timeToFire for another timeToFire, then restores steering.
 */
using UnityEngine;

public class BigEnemyAI : MonoBehaviour
{
	private GameObject target;

	private BoxCollider2D player;

	private weaponScript weapon;

	private SensorScript[] sensors;

	private SensorScript ForwardSensor;

	private SensorScript Lowersensor;

	private SensorScript UpperSensor;

	public float speed = 100f;

	public float flexibility = 100f;

	public float timeToFire = 2f;

	private bool fireOpener;

	private float originalFlex;

	private PreShooterScript firePrestarter;

	public AudioClip preshooterSound;

	private int preshooterFreq;

	private void Start()
	{
		target = GameObject.FindWithTag("Player");
		player = target.GetComponent<BoxCollider2D>();
		weapon = GetComponentInChildren<weaponScript>();
		sensors = GetComponentsInChildren<SensorScript>();
		// Sensors are taken by position among those found, so the first three must be forward,
		// upper and lower.
		ForwardSensor = sensors[0];
		UpperSensor = sensors[1];
		Lowersensor = sensors[2];
		// Saved so CloseFire can restore steering after a charge zeroes flexibility.
		originalFlex = flexibility;
		firePrestarter = GetComponentInChildren<PreShooterScript>();
	}

	private void Update()
	{
		if (ForwardSensor.ForwardSensorSignal)
		{
			ChangeLine();
		}
		if (targetBehind())
		{
			MoveBackward();
		}
		if (targetAhead())
		{
			int wayPoint = assignDirection();
			MoveVertical(wayPoint);
		}
		if (onTheSameLine())
		{
			if (targetBehind())
			{
				ChangeLine();
				return;
			}
			// Zero flexibility freezes steering while charging; CloseFire restores it.
			// Fires timeToFire seconds after alignment, and fire lasts another timeToFire. A new
			// charge starts only once the last one has closed fire.
			if (!fireOpener && !IsInvoking("OpenFire"))
			{
				flexibility = 0f;
				firePrestarter.enabled = true;
				AudioSource.PlayClipAtPoint(preshooterSound, base.transform.position);
				Invoke("OpenFire", timeToFire);
			}
		}
		if (fireOpener)
		{
			weapon.openFire();
		}
	}

	private void FixedUpdate()
	{
		Vector3 position = base.transform.position;
		position += new Vector3(speed * Time.deltaTime, 0f, 0f);
		base.transform.position = position;
	}

	private bool onTheSameLine()
	{
		float distance = Mathf.Abs(target.transform.position.y - base.transform.position.y);
		// Aligned means within one-eighth of the player box height, e.g. a height of 2 allows
		// 0.25.
		if (distance < player.size.y / 8f)
		{
			return true;
		}
		return false;
	}

	private void MoveVertical(int Direction)
	{
		// This uses half the ChangeLine force, and a direction of 0 applies none.
		rigidbody2D.AddForce(flexibility / 2f * Time.deltaTime * Vector2.up * Direction);
	}

	/// <summary>
	/// Heads toward the player's height unless the sensor on that side signals, and then reverses.
	/// It returns 0 only on exactly equal heights.
	/// </summary>
	private int assignDirection()
	{
		if (target.transform.position.y > base.transform.position.y)
		{
			if (UpperSensor.UpperSensorSignal)
			{
				return -1;
			}
			return 1;
		}
		if (target.transform.position.y < base.transform.position.y)
		{
			if (Lowersensor.LowerSensorSignal)
			{
				return 1;
			}
			return -1;
		}
		if (target.transform.position.y == base.transform.position.y)
		{
			return 0;
		}
		return 0;
	}

	/// <summary>
	/// Pushes toward y = 0 unless a sensor overrides. The upper sensor is checked last, so it wins
	/// when both signal.
	/// </summary>
	private void ChangeLine()
	{
		int direction;
		if (base.transform.position.y < 0f)
		{
			direction = 1;
		}
		else
		{
			direction = -1;
		}
		if (Lowersensor.LowerSensorSignal)
		{
			direction = 1;
		}
		if (UpperSensor.UpperSensorSignal)
		{
			direction = -1;
		}
		rigidbody2D.AddForce(flexibility * Time.deltaTime * Vector2.up * direction);
	}

	private bool targetBehind()
	{
		// Inside the ±3 band neither this nor targetAhead holds, so horizontal and vertical
		// steering both stop.
		if (base.transform.position.x > target.transform.position.x + 3f)
		{
			return true;
		}
		return false;
	}

	private bool targetAhead()
	{
		if (base.transform.position.x < target.transform.position.x - 3f)
		{
			return true;
		}
		return false;
	}

	private void MoveBackward()
	{
		rigidbody2D.AddForce(flexibility * Time.deltaTime * -Vector2.right);
	}

	/// <summary>
	/// While fireOpener is set, each Update calls weapon.openFire until CloseFire runs.
	/// </summary>
	private void OpenFire()
	{
		fireOpener = true;
		Invoke("CloseFire", timeToFire);
	}

	private void CloseFire()
	{
		fireOpener = false;
		flexibility = originalFlex;
	}
}
