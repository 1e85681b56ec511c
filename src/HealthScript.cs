using UnityEngine;

/// <summary>
/// Health of the player, enemy ships and asteroids. Shots from the other side hurt it; at zero the
/// object explodes, gives its score and is destroyed.
/// </summary>
public class HealthScript : MonoBehaviour
{
	public float Health;
	public bool isEnemy;

	public void Damage(float damage)
	{
		bool alive = Health > 0;
		Health -= damage;
		if (alive && Health <= 0)
		{
			ScoreHandler score = GetComponent<ScoreHandler>();
			if (score != null)
			{
				ScoreManagerScript.AddScore(score.BasicScore * score.DeathFactor);
				SpecialEffectsHelper.Instance.ScoreTextEffect(score.BasicScore * score.DeathFactor, transform.position);
			}
			if (CompareTag("Asteroid"))
			{
				SpecialEffectsHelper.Instance.AsteroidExplosion(transform.position, transform.localScale.x);
			}
			else
			{
				SpecialEffectsHelper.Instance.ShipExplosion(transform.position);
			}
			SoundScript.Instance.MakeExplosionSound();
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		ShotScript shot = otherCollider.gameObject.GetComponent<ShotScript>();
		if (shot != null && shot.isEnemyShot != isEnemy)
		{
			Damage(shot.Damage);
			SpecialEffectsHelper.Instance.LaserExplosion(shot.transform.position);
			Destroy(shot.gameObject);
		}
	}
}
