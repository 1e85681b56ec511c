/*
 * Checks single game rules by loading a stage, changing component fields or PlayerPrefs, driving
 * time and input through Run command strings, then asserting on health, spawned objects, saved
 * prefs, played sounds or drawn text. Each test sets up its own stage through QuietStage, Die or
 * Engine.Load before acting on it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void HealIsCappedAtTheStartingHealthAndANegativeHealIsIgnored()
    {
        QuietStage();
        BonusScript bonus = Player.GetComponent<BonusScript>();
        // 90 + 25 would give 115, so the expected 100 shows the heal is clamped.
        PlayerHealth.Health = 90;
        bonus.Hill(25);
        Assert.Equal(100, PlayerHealth.Health);
        PlayerHealth.Health = 40;
        // A negative amount leaves the 40 unchanged, so it cannot be used to deal damage.
        bonus.Hill(-5);
        Assert.Equal(40, PlayerHealth.Health);
    }

    [Fact]
    public void ABonusTypeAtItsCapIsNotSpawnedAgainUntilOneIsGone()
    {
        QuietStage();
        Player.GetComponent<BoxCollider2D>().enabled = false;
        All<BonusSpawn>()[0].enabled = true;
        // With these three types set to 1, the health booster is the only type expected below its
        // cap, so the first wait yields exactly one HealthBooster.
        CurNumberOfBonuses.RateBoosterCount = CurNumberOfBonuses.ScoreBoosterCount = CurNumberOfBonuses.WeaponBoosterCount = 1;
        Run("wait 12.2");
        Assert.Equal(new[] { "HealthBooster" }, All<BonusTrigger>().Select(b => b.tag));
        // Dropping the score booster count to 0 frees that type, so the next wait adds a
        // ScoreBooster next to the existing HealthBooster; the tags are sorted because spawn order
        // is not asserted.
        CurNumberOfBonuses.ScoreBoosterCount = 0;
        Run("wait 12.2");
        Assert.Equal(new[] { "HealthBooster", "ScoreBooster" }, All<BonusTrigger>().Select(b => b.tag).OrderBy(t => t));
    }

    [Fact]
    public void ABombDetonatesOnlyWhenThePlanterHasNoAmmoLeft()
    {
        QuietStage();
        Gun("BombPlanter").Ammo = 2;
        // With ammo 2, the two presses plant two bombs and empty the planter; 0.3 s after the
        // second press no "bomb" sound has played and the planter is disabled.
        Run("press Fire2", "wait 0.5", "press Fire2", "wait 0.3");
        Assert.Equal(2, All<BombScript>().Count);
        Assert.Equal(0, Played("bomb"));
        Assert.False(Gun("BombPlanter").enabled);
    }

    [Fact]
    public void TheShieldIsOffUntilBoughtAndComesBackAfterRecoveryTime()
    {
        QuietStage();
        GameObject shield = GameObject.Find("Shield");
        Assert.False(shield.GetComponent<BoxCollider2D>().enabled);
        Assert.False(shield.GetComponent<SpriteRenderer>().enabled);
        // Before the shield is bought, a 4-damage shot takes health from 100 to 96.
        Place(EnemyShot, Player.position.x + 0.95f, 0).GetComponent<ShotScript>().Damage = 4;
        Run("wait 0.2");
        Assert.Equal(96, PlayerHealth.Health);

        // The flag is set before QuietStage reloads the stage, so the new stage starts with the
        // shield active.
        PlayerPrefs.SetInt("ShieldStatus", 1);
        QuietStage();
        shield = GameObject.Find("Shield");
        Place(EnemyShot, Player.position.x + 0.95f, 0).GetComponent<ShotScript>().Damage = 20;
        // A 20-damage shot leaves health at 100. The shield's collider is off 1.5 s later and back
        // on after one more second.
        Run("wait 1.5");
        Assert.Equal(100, PlayerHealth.Health);
        Assert.False(shield.GetComponent<BoxCollider2D>().enabled);
        Run("wait 1");
        Assert.True(shield.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void AGunsLevelAndDamageAreCappedByItsShotPrefabs()
    {
        QuietStage();
        weaponScript gun = Gun("Weapon1");
        gun.levelOfWeapon = 7;
        gun.Damage = 9;
        // One shot is enough for level 7 to drop to 2 and damage 9 to drop to 3. The fired clone
        // carries the same damage of 3.
        Run("press Fire1");
        Assert.Equal(2, gun.levelOfWeapon);
        Assert.Equal(3, gun.Damage);
        Assert.Equal(3, GameObject.Find("Shot 3(Clone)").GetComponent<ShotScript>().Damage);
    }

    [Fact]
    public void UpgradesUnlockTheShieldFirstThenTheSecondGunAndTheTotalRestartsOnce()
    {
        // A total of 250 buys only the shield, and the restart then sets the total to 0.
        PlayerPrefs.SetFloat("TotalScore", 250);
        Die();
        Assert.Equal(1, PlayerPrefs.GetInt("ShieldStatus"));
        Assert.Equal(0, PlayerPrefs.GetInt("2weapons"));
        Run("click Restart", "wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetFloat("TotalScore"));
        Assert.True(GameObject.Find("Shield").GetComponent<BoxCollider2D>().enabled);
        Assert.False(Gun("Weapon2").enabled);
        // 450 unlocks the second gun. This time the total stays at 450 after death.
        PlayerPrefs.SetFloat("TotalScore", 450);
        Die();
        Assert.Equal(450, PlayerPrefs.GetFloat("TotalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("2weapons"));
        Run("click Restart", "wait 0.02");
        Assert.True(Gun("Weapon2").enabled);
    }

    [Fact]
    public void AnInterstitialIsShownOnEveryThirdRestartOnly()
    {
        for (int restart = 1; restart <= 4; restart++)
        {
            Die();
            Run("click Restart");
            // The log count is cumulative. It stays 0 after restarts 1 and 2, and is 1 after both
            // restart 3 and restart 4.
            Assert.Equal(restart >= 3 ? 1 : 0, Engine.Log.Count(l => l == "Interstitial shown: interstitial-test-unit"));
        }
    }

    [Fact]
    public void TheBestScoreIsSavedOnlyWhenBeaten()
    {
        PlayerPrefs.SetFloat("MaxScore", 500);
        Engine.Load("Stage1");
        Run("wait 0.02");
        // A score of 100 does not beat the saved 500. Adding 450 brings it to 550, which is then
        // saved.
        ScoreManagerScript.AddScore(100);
        Assert.Equal(500, PlayerPrefs.GetFloat("MaxScore"));
        ScoreManagerScript.AddScore(450);
        Assert.Equal(550, PlayerPrefs.GetFloat("MaxScore"));
    }

    [Fact]
    public void TheStickDirectionIsCappedAtOneAndZeroAfterTheFingerLifts()
    {
        Scenes.Register(true);
        QuietStage();
        MobileJoystic stick = All<MobileJoystic>()[0];
        Run("touch 150 100", "wait 0.02");
        Assert.Equal(0.5f, stick.direction.x, 3);
        Run("touch 600 500", "wait 0.02");
        // A touch far from the stick still yields a direction of length 1.
        Assert.Equal(1f, stick.direction.magnitude, 3);
        Run("lift", "wait 0.02");
        Assert.Equal(0f, stick.direction.magnitude);
    }

    [Fact]
    public void AShotFromTheSameSideDoesNoHarm()
    {
        QuietStage();
        // The shot comes from the player's own gun and the other from an enemy prefab. Each lands
        // beside a unit of its own side, and neither does damage.
        GameObject own = Place(Gun("Weapon1").shotPrefab[0], Player.position.x + 0.5f, 0);
        own.GetComponent<ShotScript>().Damage = 5;
        GameObject enemy = Scenes.Enemy(Player.position.x - 8, 4);
        Place(EnemyShot, enemy.transform.position.x, 4).GetComponent<ShotScript>().Damage = 5;
        Run("wait 0.1");
        Assert.Equal(100, PlayerHealth.Health);
        Assert.Equal(3, enemy.GetComponent<HealthScript>().Health);
        Assert.False(own == null);
    }

    [Fact]
    public void AnEnemyHitByTwoShotsInOneStepDiesOnce()
    {
        QuietStage();
        GameObject enemy = Scenes.Enemy(Player.position.x + 6, 4);
        // Both 5-damage shots reach the enemy in the same step. The score, the "+100" text and the
        // explosion sound must each happen only once.
        for (int i = 0; i < 2; i++) Place(Gun("Weapon1").shotPrefab[0], enemy.transform.position.x, 4).GetComponent<ShotScript>().Damage = 5;
        Run("wait 0.1");
        Assert.True(enemy == null);
        Assert.Equal(100, ScoreManagerScript.Score());
        Assert.Single(Drawn("text"), d => d.Text == "+100");
        Assert.Equal(1, Played("explosion"));
    }
}
