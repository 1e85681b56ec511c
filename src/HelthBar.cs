using UnityEngine;

/// <summary>
/// Draws the player's health near the top left, as a share of the health it had at start.
/// </summary>
public class HelthBar : MonoBehaviour
{
	public Texture2D background;
	public Texture2D foreground;

	private HealthScript player;
	private float MaxHealth;

	void Start()
	{
		player = GameObject.FindWithTag("Player").GetComponent<HealthScript>();
		MaxHealth = player.Health;
	}

	void OnGUI()
	{
		if (player == null)
		{
			return;
		}
		Rect box = new Rect(Screen.width / 40, Screen.height / 40, Screen.width / 4, Screen.height / 30);
		GUI.BeginGroup(box);
		GUI.DrawTexture(new Rect(0, 0, box.width, box.height), background, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, 0, box.width * player.Health / MaxHealth, box.height), foreground, ScaleMode.StretchToFill);
		GUI.EndGroup();
	}
}
