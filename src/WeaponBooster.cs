/*
 * Decrements CurNumberOfBonuses.WeaponBoosterCount when this object is destroyed.
 */
using UnityEngine;

public class WeaponBooster : MonoBehaviour
{
	private void OnDestroy()
	{
		CurNumberOfBonuses.WeaponBoosterCount--;
	}
}
