/*
 * Runs the movement step of a tutorial. While the player is still, the right joystick's sprites
 * blink and "Move your ship" repeats every 2 s. Once the player is moving they stay visible. The
 * first time speed exceeds 10, it shows PERFECT and enables BlasterTutorial.
 */
using UnityEngine;

public class JoystickTutorial : MonoBehaviour
{
	public float freq;

	private GameObject player;

	private SpriteRenderer[] Stick;

	private float timer;

	private float timer1;

	private bool isTouched;

	private BlasterTutorial blasterTutorial;

	private GameObject Label;

	private bool completed;

	private void Start()
	{
		isTouched = false;
		Stick = GameObject.Find("RightJoystick").GetComponentsInChildren<SpriteRenderer>();
		player = GameObject.FindWithTag("Player");
		blasterTutorial = GetComponent<BlasterTutorial>();
	}

	private void Update()
	{
		if (player.rigidbody2D.velocity.sqrMagnitude != 0f)
		{
			isTouched = true;
			Stick[0].enabled = true;
			Stick[1].enabled = true;
		}
		// A squared speed of 100 means a speed of 10. The completed flag makes this fire once.
		if (player.rigidbody2D.velocity.sqrMagnitude > 100f && !completed)
		{
			SpecialEffectsHelper.Instance.Message("PERFECT", new Vector3(0.5f, 0.5f, 1f));
			completed = true;
			blasterTutorial.enabled = true;
		}
		if (player.rigidbody2D.velocity.sqrMagnitude == 0f)
		{
			isTouched = false;
		}
		if (!isTouched)
		{
			Blink();
		}
		if (!isTouched)
		{
			timer1 += Time.deltaTime;
			if (timer1 > 2f)
			{
				SpecialEffectsHelper.Instance.Message("Move your ship", new Vector3(0.2f, 0.2f, 1f));
				timer1 = 0f;
			}
		}
	}

	private void Blink()
	{
		timer += Time.deltaTime;
		// Sprites toggle every 1/freq seconds, e.g. freq 2 toggles twice a second.
		if (timer > 1f / freq)
		{
			Stick[0].enabled = !Stick[0].enabled;
			Stick[1].enabled = !Stick[1].enabled;
			timer = 0f;
		}
	}
}
