/*
 * Decrements CurNumberOfBonuses.ScoreBoosterCount when this object is destroyed.
 */
using UnityEngine;

public class ScoreBooster : MonoBehaviour
{
	private void OnDestroy()
	{
		CurNumberOfBonuses.ScoreBoosterCount--;
	}
}
