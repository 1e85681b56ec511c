/*
 * Decrements CurNumberOfBonuses.HealthBoosterCount when this object is destroyed.
 */
using UnityEngine;

public class HealthBooster : MonoBehaviour
{
	private void OnDestroy()
	{
		CurNumberOfBonuses.HealthBoosterCount--;
	}
}
