using UnityEngine;

/// <summary>
/// Keeps the GUIText's colour at the one set here.
/// </summary>
public class GUITextWrapper : MonoBehaviour
{
	public Color color;

	void Update()
	{
		guiText.material.color = color;
	}
}
