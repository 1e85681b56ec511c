/*
 * Decrements CurNumberOfBonuses.RateBoosterCount when this object is destroyed.
 */
using UnityEngine;

public class RateBooster : MonoBehaviour
{
	private void OnDestroy()
	{
		CurNumberOfBonuses.RateBoosterCount--;
	}
}
