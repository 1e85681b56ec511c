/// <summary>
/// Bonus type indexes, in the order of BonusSpawn's prefab array, with the live count and the cap
/// of each type.
/// </summary>
public static class CurNumberOfBonuses
{
	public const int RateBooster = 0;
	public const int ScoreBooster = 1;
	public const int WeaponBooster = 2;
	public const int HealthBooster = 3;

	public static int RateBoosterCount;
	public static int ScoreBoosterCount;
	public static int WeaponBoosterCount;
	public static int HealthBoosterCount;

	public static int RateBoosterMax = 1;
	public static int ScoreBoosterMax = 1;
	public static int WeaponBoosterMax = 1;
	public static int HealthBoosterMax = 1;
}
