/*
 * Shows a GUIText that grows by one point per fixed step, up to a twentieth of screen height,
 * while fading out, then destroys itself.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour
{
    GUIText guiTextObject;
   	public Color color;
	int Speed;
	float colorA;
	int FontSize;
	
    void Awake()
    {
        guiTextObject = GetComponent<GUIText>();
		// Lifetime in seconds equals the starting alpha; alpha 1 at a 0.02 s fixed step lasts 50
		// steps.
		colorA = color.a;
		FontSize = 0;
		guiTextObject.fontSize = FontSize;
    }

    void FixedUpdate()
    {
		if(FontSize < Screen.height / 20) {
			FontSize ++;
		}
		guiTextObject.fontSize = FontSize;
		
		
		guiTextObject.material.color = new Color(color.r, color.g, color.b, colorA);
		// Fades by one alpha a second and is destroyed once alpha reaches zero.
		colorA -= Time.deltaTime;
		if(colorA <= 0) {
			Destroy(gameObject);
		}
    }
	
	void OnApplicationQuit()
	{
		Destroy(gameObject);
	}
}
