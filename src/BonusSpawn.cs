/*
 * Periodically spawns a random bonus prefab just beyond the right side of the view, at a random
 * height, within per-type caps kept in CurNumberOfBonuses. The prefab index is compared with each
 * type's stored index in a fixed order. A type that has reached its cap rerolls the index. The
 * reroll can only still spawn through a check that comes later in that order, so some cycles spawn
 * nothing.
 */
using UnityEngine;

public class BonusSpawn : MonoBehaviour
{
    public Transform[] BonusPrefab;
    /// <summary>
    /// Seconds since the last spawn; the check runs before this frame's delta is added.
    /// </summary>
    private float time = 0;
    public float timeToSpawn;
    private int i;

    void Update()
    {
        if (time > timeToSpawn)
        {
            Spawn();
            time = 0;
        }
        time += Time.deltaTime;
    }

    void Spawn()
    {
        // World x of the right viewport edge, added below to this spawner's own x.
        float x = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;
        // These two world y values mark 20% and 80% of the viewport height, and the random height
        // is picked between them.
        float upperY = Camera.main.ViewportToWorldPoint(new Vector3(0, 0.2F, 0)).y;
        float lowerY = Camera.main.ViewportToWorldPoint(new Vector3(0, 0.8F, 0)).y;
        float randomY = Random.Range(lowerY, upperY);
        // The int overload gives any valid prefab index, with Length itself excluded; an index
        // that matches no stored type spawns nothing.
        i = Random.Range(0, BonusPrefab.Length);

        if (i == CurNumberOfBonuses.RateBooster)
        {
            if (CurNumberOfBonuses.RateBoosterCount >= CurNumberOfBonuses.RateBoosterMax)
            {
                i = Random.Range(0, BonusPrefab.Length);
            }
            else
            {
                Transform o = Instantiate(BonusPrefab[CurNumberOfBonuses.RateBooster]) as Transform;
                CurNumberOfBonuses.RateBoosterCount++;
                o.position = new Vector3(transform.position.x + x, randomY, -10f);
            }
        }

        if (i == CurNumberOfBonuses.ScoreBooster)
        {
            if (CurNumberOfBonuses.ScoreBoosterCount >= CurNumberOfBonuses.ScoreBoosterMax)
            {
                i = Random.Range(0, BonusPrefab.Length);
            }
            else
            {
                Transform o = Instantiate(BonusPrefab[CurNumberOfBonuses.ScoreBooster]) as Transform;
                CurNumberOfBonuses.ScoreBoosterCount++;
                o.position = new Vector3(transform.position.x + x, randomY, -10f);
            }
        }

        if (i == CurNumberOfBonuses.WeaponBooster)
        {
            if (CurNumberOfBonuses.WeaponBoosterCount >= CurNumberOfBonuses.WeaponBoosterMax)
            {
                i = Random.Range(0, BonusPrefab.Length);
            }
            else
            {
                Transform o = Instantiate(BonusPrefab[CurNumberOfBonuses.WeaponBooster]) as Transform;
                CurNumberOfBonuses.WeaponBoosterCount++;
                o.position = new Vector3(transform.position.x + x, randomY, -10f);
            }
        }

        if (i == CurNumberOfBonuses.HealthBooster)
        {
            if (CurNumberOfBonuses.HealthBoosterCount >= CurNumberOfBonuses.HealthBoosterMax)
            {
                i = Random.Range(0, BonusPrefab.Length);
            }
            else
            {
                Transform o = Instantiate(BonusPrefab[CurNumberOfBonuses.HealthBooster]) as Transform;
                CurNumberOfBonuses.HealthBoosterCount++;
                o.position = new Vector3(transform.position.x + x, randomY, -10f);
            }
        }
    }
}
