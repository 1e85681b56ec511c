/*
 * Animates a sprite logo in: it grows until its x scale reaches 2 and fades up to full opacity,
 * then fades out at triple speed once CreditsButtonPressed is set.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour {	
	public float AnimationSpeed;
 	public bool CreditsButtonPressed;
	
	SpriteRenderer logo;
	Color color;
	float colorA;

	void Start () {
		logo = GetComponent<SpriteRenderer>();
		color = logo.color;
		colorA = 0;
	}
	
	void Update () {
		if(transform.localScale.x < 2) {
			transform.localScale = new Vector2(transform.localScale.x + 6 * AnimationSpeed * Time.deltaTime, 
				transform.localScale.y + 6 * AnimationSpeed * Time.deltaTime);
		}
		
		// Alpha climbs by AnimationSpeed per second, so with AnimationSpeed 0.5 it reaches 1 after
		// about two seconds.
		if (!CreditsButtonPressed && colorA < 1) {
			colorA += AnimationSpeed * Time.deltaTime;
			logo.color = new Color(color.r, color.g, color.b, colorA);
		}
		if(CreditsButtonPressed) {
			unbring();
		}
	}
	
	void unbring() {
		if(colorA > 0) {
			colorA -= 3 * AnimationSpeed * Time.deltaTime;
			logo.color = new Color(color.r, color.g, color.b, colorA);
		}
	}
}
