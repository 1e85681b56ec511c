/*
 * Drifts the object left by 50/Distance units per second, e.g. Distance 100 gives 0.5.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
	public float Distance = 1000000f;

	private void FixedUpdate()
	{
		Vector3 position = base.transform.position;
		position += new Vector3(-50f / Distance * Time.deltaTime, 0f, 0f);
		base.transform.position = position;
	}
}
