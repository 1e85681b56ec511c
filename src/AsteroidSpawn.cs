/*
 * Spawns asteroids just past the right edge of the camera view at random heights, with random
 * prefab, rotation, scale and mass. Update spawns one whenever the accumulated time passes
 * timeToSpawn. Every 30 seconds it re-rolls timeToSpawn to 0, 0.1 or 0.2.
 */
using UnityEngine;

public class AsteroidSpawn : MonoBehaviour
{
	public Transform[] AsteroidPrefab;

	public float timeToSpawn;

	private float time;

	private float time2;

	private int i;

	private int rotation;

	private float scale;

	private float offsetX;

	private float offsetY;

	private void Update()
	{
		if (time > timeToSpawn)
		{
			// A zero interval pauses spawning until the next 30-second re-roll.
			if (timeToSpawn != 0f)
			{
				Spawn();
			}
			time = 0f;
		}
		time += Time.deltaTime;
		time2 += Time.deltaTime;
		if (time2 > 30f)
		{
			// The integer overload excludes the max, so this gives 0, 1 or 2.
			timeToSpawn = Random.Range(0, 3);
			timeToSpawn /= 10f;
			time2 = 0f;
		}
	}

	private void Spawn()
	{
		float x = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, 0f)).x;
		float bottomY = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).y;
		float topY = Camera.main.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y;
		float randomY = Random.Range(topY, bottomY);
		i = Random.Range(0, AsteroidPrefab.Length);
		rotation = Random.Range(0, 180);
		// Scale is 0.5 to 0.9, and each axis gets an extra -0.2 to 0.1, so shapes vary slightly.
		scale = Random.Range(5, 10) / 10f;
		offsetX = Random.Range(-2, 2) / 10f;
		offsetY = Random.Range(-2, 2) / 10f;
		Transform asteroid = Instantiate(AsteroidPrefab[i]) as Transform;
		float radius = asteroid.GetComponent<CircleCollider2D>().radius;
		asteroid.localScale = new Vector3(scale + offsetX, scale + offsetY, 1f);
		// Mass scales with area, e.g. scale 0.5 gives a quarter of the prefab mass.
		asteroid.rigidbody2D.mass *= scale * scale;
		asteroid.Rotate(new Vector3(0f, 0f, rotation));
		// The radius was read before scaling, so the unscaled radius sets the off-screen margin.
		asteroid.position = new Vector3(base.transform.position.x + 2f * radius + x, randomY, -10f);
	}
}
