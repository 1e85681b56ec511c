using UnityEngine;

/// <summary>
/// Hurts whatever this object runs into, where it has health.
/// </summary>
public class CollisiunScript : MonoBehaviour
{
	public float damage;

	void OnCollisionEnter2D(Collision2D collision)
	{
		HealthScript health = collision.gameObject.GetComponent<HealthScript>();
		if (health != null)
		{
			health.Damage(damage);
		}
	}
}
