/*
 * Runs one scenario per game feature on a freshly reset engine. Each scenario drives the scenes
 * with the host's text commands or with direct calls on the game's scripts. Results are read back
 * from the frame's screen list, PlayerPrefs, Time, the played sound names and the live components.
 * Preferences are set before a scene loads so they are in place when it starts. Vectors and rects
 * are compared through ToString, whose 0.## or 0 format hides small float error.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of ../shared/JOBS.md, through the host's scenes.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Five frames show the logo scale at 1.15, 1.05 and then 1. The values are rounded to three
    /// places so float error cannot fail the match. A second later the sides stand at x -2 and 2,
    /// and after another second the menu loads.
    /// </summary>
    [Fact]
    public void J1_IntroShrinksTheLogoSlidesItsSidesAndOpensTheMenu()
    {
        Engine.Load("intro");
        Transform logo = GameObject.Find("Logo").transform;
        var sizes = new List<float>();
        for (int i = 0; i < 5; i++) { Engine.Frame(); sizes.Add(logo.localScale.x); }
        Assert.Equal(new[] { 1.15f, 1.05f, 1f, 1f, 1f }, sizes.Select(s => (float)System.Math.Round(s, 3)));
        Run("wait 1");
        Assert.Equal(new[] { -2f, 2f }, All<LogoSideAnimation>().Select(s => s.transform.position.x));
        Assert.Equal("intro", Application.loadedLevelName);
        Run("wait 1");
        Assert.Equal("interface", Application.loadedLevelName);
    }

    /// <summary>
    /// Before TutorialCompleted is 1, Start opens the tutorial scene Stage; afterwards it opens
    /// Stage1. Exit only raises Engine.QuitRequested.
    /// </summary>
    [Fact]
    public void J2_MainMenuStartsTheTutorialThenStage1ShowsTheRecordAndExits()
    {
        PlayerPrefs.SetFloat("MaxScore", 250);
        Engine.Load("interface");
        Run("wait 1");
        Assert.Equal(520, Button("Start").Rect.x);
        Assert.Equal(520, Button("Credits").Rect.x);
        Assert.NotNull(Drawn("box").Single(d => d.Text == "Personal Record: 250"));
        Run("click Start");
        Assert.Equal("Stage", Application.loadedLevelName);
        PlayerPrefs.SetInt("TutorialCompleted", 1);
        Run("load interface", "wait 1", "click Start");
        Assert.Equal("Stage1", Application.loadedLevelName);
        Run("load interface", "wait 1", "click GUISkinExitBut");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// Credits slides Start to x at or past the screen width and fades the logo to alpha 0. Back,
    /// then 1.5 s, returns Start to x 520 and alpha to 1.
    /// </summary>
    [Fact]
    public void J3_CreditsSlideTheMenuOutShowTheTextFadeTheLogoAndBackReturns()
    {
        Engine.Load("interface");
        Run("wait 1", "click Credits", "wait 1");
        Assert.True(Button("Start").Rect.x >= Screen.width);
        Assert.Contains(Drawn("label"), d => d.Text.Contains("Sounds:"));
        Assert.Equal("[320, 180, 640x360]", Drawn("box").Single(d => d.Skin == "GUISkinCredits").Rect.ToString());
        Assert.True(GameObject.Find("logo").GetComponent<SpriteRenderer>().color.a <= 0);
        Assert.Equal(96, Button("GUISkinBackBut").Rect.x);
        Run("click GUISkinBackBut", "wait 1.5");
        Assert.Equal(520, Button("Start").Rect.x);
        Assert.DoesNotContain(Drawn("label"), d => d.Text.Contains("Sounds:"));
        Assert.True(GameObject.Find("logo").GetComponent<SpriteRenderer>().color.a >= 1);
    }

    /// <summary>
    /// Five places show the sound button: three scenes, the in-game pause menu and the death menu.
    /// Each pass resets SoundStatus to 1, so the first click gives status 0 and volume 0, and the
    /// second gives status 1 and volume 100.
    /// </summary>
    [Fact]
    public void J4_EverySoundButtonTogglesAndSavesTheSettingAndTheVolumeFollows()
    {
        foreach (System.Action open in new System.Action[]
        {
            () => Run("load interface"), () => Run("load credits"), () => Run("load paused"),
            () => Run("load Stage1", "wait 0.1", "click GUISkinPauseBut"), () => Die(),
        })
        {
            PlayerPrefs.SetInt("SoundStatus", 1);
            open();
            Run("wait 1.5", "click GUISkinSoundBut", "wait 0.1");
            Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
            Assert.Equal(0, AudioListener.volume);
            Run("click GUISkinNoSoundBut", "wait 0.1");
            Assert.Equal(1, PlayerPrefs.GetInt("SoundStatus"));
            Assert.Equal(100, AudioListener.volume);
        }
    }

    /// <summary>
    /// GUI.Draw already adds the enclosing group's offset, so the first group's rect [296, 232,
    /// 600x200] is in screen coordinates.
    /// </summary>
    [Fact]
    public void J5_CreditsScreenScrollsItsTextAndGoesBackOrExits()
    {
        Engine.Load("credits");
        Run("wait 0.1");
        Drawn area = Drawn("group").First();
        Assert.Equal("[296, 232, 600x200]", area.Rect.ToString());
        Assert.Contains(Drawn("label"), d => d.Text.StartsWith("Lorem ipsum"));
        Run("click GUISkinBackBut");
        Assert.Equal("interface", Application.loadedLevelName);
        Run("load credits", "wait 0.1", "click GUISkinExitBut");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// The final assert holds x half a unit inside the viewport's 0.9 line. Horizontal is still 1
    /// then, because only Vertical was reset.
    /// </summary>
    [Fact]
    public void J6_KeyboardFlightMovesTheShipForwardWithTheTrailInsideTheBorder()
    {
        QuietStage();
        Run("axis Vertical 1", "wait 1");
        Assert.Equal(4.3f, Player.position.y, 2);
        Assert.Equal(Camera.main.transform.position.x, Player.position.x, 1);
        ParticleSystem trail = Player.GetComponentInChildren<ParticleSystem>();
        Run("axis Vertical 0", "axis Horizontal -1", "wait 0.1");
        Assert.Equal(0.25f, trail.startLifetime);
        Assert.True(Player.position.x < Camera.main.transform.position.x);
        Run("axis Horizontal 1", "wait 0.1");
        Assert.Equal(1f, trail.startLifetime);
        Run("axis Vertical -1", "wait 0.02");
        Assert.Equal(new Vector2(12, -12).ToString(), Player.GetComponent<Rigidbody2D>().velocity.ToString());
        Run("axis Vertical 0");
        Run("wait 2");
        Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0, 0)).x - 0.5f, Player.position.x, 1);
    }

    /// <summary>
    /// Re-registers the scene builders with true, in place of the false every test starts with,
    /// before QuietStage loads Stage1.
    /// </summary>
    [Fact]
    public void J7_TouchStickMovesTheShipAndTheOtherSideFiresAndPlantsBombs()
    {
        Scenes.Register(true);
        QuietStage();
        Run("touch 300 100", "wait 0.2");
        Assert.Equal(new Vector2(12, 0).ToString(), Player.GetComponent<Rigidbody2D>().velocity.ToString());
        Run("lift", "wait 0.1");
        int shots = Played("laser0");
        Run("touch 1000 400", "wait 0.6");
        Assert.True(Played("laser0") - shots >= 3);
        Assert.Single(All<BombScript>());
    }

    /// <summary>
    /// With 2weapons set, 0.6 s of Fire1 plays laser0 six times and plants no bomb. Raising
    /// levelOfWeapon to 1 then switches the sound to laser1.
    /// </summary>
    [Fact]
    public void J8_Fire1FiresEveryGunAfterThePlanterWithCooldownAndLevelSound()
    {
        PlayerPrefs.SetInt("2weapons", 1);
        QuietStage();
        Run("hold Fire1", "wait 0.6");
        Assert.Equal(6, Played("laser0"));
        Assert.Empty(All<BombScript>());
        Assert.All(All<ShotScript>(), s => Assert.Equal(20, s.GetComponent<Rigidbody2D>().velocity.x));
        Gun("Weapon1").levelOfWeapon = 1;
        Run("wait 0.3");
        Assert.Equal(1, Played("laser1"));
    }

    /// <summary>
    /// Uses the full stage with its enemies: one second of fire leaves one BigEnemyAI and a score
    /// of 100.
    /// </summary>
    [Fact]
    public void J9_ShotsKillAnEnemyThatExplodesAndGivesItsScore()
    {
        Engine.Load("Stage1");
        Run("hold Fire1", "wait 1");
        Assert.Single(All<BigEnemyAI>());
        Assert.Equal(100, ScoreManagerScript.Score());
        Assert.Equal(Color.yellow, Text("+100").Color);
        Assert.Equal(1, Played("explosion"));
        Assert.NotNull(GameObject.Find("Ship explosion(Clone)"));
    }

    /// <summary>
    /// An asteroid placed one unit right of the ship costs it 10 health within 0.1 s.
    /// </summary>
    [Fact]
    public void J10_AnAsteroidThatHitsTheShipHurtsIt()
    {
        QuietStage();
        Place(All<AsteroidSpawn>()[0].AsteroidPrefab[0], Player.position.x + 1, 0);
        Run("wait 0.1");
        Assert.Equal(90, PlayerHealth.Health);
    }

    /// <summary>
    /// The targets stand 1 and 2 units from the bomb and lose 40 and 10 health. The bomb then
    /// compares equal to null because Object's == treats destroyed objects as null.
    /// </summary>
    [Fact]
    public void J11_BombIsPlantedThenDetonatedPushingAndHurtingByDistance()
    {
        QuietStage();
        Run("press Fire2", "wait 0.1");
        BombScript bomb = All<BombScript>().Single();
        Assert.False(Gun("BombPlanter").enabled);
        Run("wait 1");
        Vector3 at = bomb.transform.position;
        HealthScript near = Target(at.x + 1), far = Target(at.x + 2);
        GameObject rock = Place(All<AsteroidSpawn>()[0].AsteroidPrefab[0], at.x, at.y - 1);
        Run("press Fire2", "wait 0.2");
        Assert.Equal(60, near.Health, 3);
        Assert.Equal(90, far.Health, 3);
        Assert.Equal(2, rock.GetComponent<HealthScript>().Health);
        Assert.True(rock.GetComponent<Rigidbody2D>().velocity.y < 0);
        Assert.True(bomb == null);
        Assert.Equal(1, Played("bomb"));
        Assert.True(Gun("BombPlanter").enabled);
        Assert.Equal(1, Gun("BombPlanter").Ammo);
    }

    /// <summary>
    /// The target needs its own Rigidbody2D because Physics.Step skips pairs in which neither
    /// collider has a body. Its components are awoken as soon as they are added, since new
    /// GameObject registers the object with the engine.
    /// </summary>
    static HealthScript Target(float x)
    {
        var target = new GameObject("Target");
        target.transform.position = new Vector3(x, 0, 0);
        target.AddComponent<Rigidbody2D>();
        target.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        HealthScript health = target.AddComponent<HealthScript>();
        health.Health = 100;
        return health;
    }

    /// <summary>
    /// The first background tile must stand at 2 × 51.1 = 102.2. The loop runs 160 steps of 0.1 s,
    /// 16 s in all, and at each step at least one tile must pass Renderer.isVisible.
    /// </summary>
    [Fact]
    public void J12_AsteroidsSpawnPastTheRightEdgeAndBackgroundTilesJumpAhead()
    {
        QuietStage();
        All<AsteroidSpawn>()[0].enabled = true;
        Run("wait 1.6");
        Transform rock = All<RotationScript>().Single().transform;
        Assert.True(rock.position.x > Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x);
        Assert.InRange(rock.localScale.x, 0.3f, 1f);
        Assert.InRange(rock.GetComponent<Rigidbody2D>().mass, 0.25f, 0.81f);
        float turn = rock.angle;
        Run("wait 2.5");
        Assert.NotEqual(turn, rock.angle);
        ScrollScript first = All<ScrollScript>()[0];
        Assert.Equal(2 * 51.1f, first.transform.position.x, 2);
        Assert.Same(first.background[3], first.GetComponent<SpriteRenderer>().sprite);
        for (int step = 0; step < 160; step++)
        {
            Run("wait 0.1");
            Assert.Contains(All<ScrollScript>(), s => s.renderer.isVisible);
        }
    }

    /// <summary>
    /// The asteroid is placed 3 units to the right of the second enemy, at its height, and must set
    /// that enemy's forward sensor within 0.1 s.
    /// </summary>
    [Fact]
    public void J13_EnemyFollowsTheLineSidestepsObstaclesChargesAndFires()
    {
        Engine.Load("Stage1");
        GameObject chaser = Scenes.Enemy(-6, 3);
        Run("wait 0.3");
        Assert.True(chaser.GetComponent<Rigidbody2D>().velocity.y < 0);
        GameObject front = All<BigEnemyAI>()[0].gameObject;
        Assert.True(front.GetComponentsInChildren<PreShooterScript>()[0].enabled);
        Assert.Equal(1, Played("preshooter"));
        Run("wait 0.6");
        Assert.True(PlayerHealth.Health < 100);
        GameObject ahead = All<BigEnemyAI>()[1].gameObject;
        Place(All<AsteroidSpawn>()[0].AsteroidPrefab[0], ahead.transform.position.x + 3, ahead.transform.position.y);
        Run("wait 0.1");
        Assert.True(ahead.GetComponentsInChildren<SensorScript>()[0].ForwardSensorSignal);
    }

    /// <summary>
    /// The shot is placed 0.95 units right of the ship and must vanish without harm. The shield's
    /// alpha drops to 0.6 and is back at 1 after 3 s.
    /// </summary>
    [Fact]
    public void J14_BoughtShieldAbsorbsEnemyShotsFadesAndRegenerates()
    {
        PlayerPrefs.SetInt("ShieldStatus", 1);
        QuietStage();
        GameObject shot = Place(EnemyShot, Player.position.x + 0.95f, 0);
        shot.GetComponent<ShotScript>().Damage = 4;
        Run("wait 0.1");
        Assert.True(shot == null);
        Assert.Equal(100, PlayerHealth.Health);
        SpriteRenderer shield = GameObject.Find("Shield").GetComponent<SpriteRenderer>();
        Assert.Equal(0.6f, shield.color.a, 2);
        Run("wait 3");
        Assert.Equal(1f, shield.color.a, 2);
    }

    /// <summary>
    /// The spawned bonus is removed, so the four placed by hand at 9.5, 12, 14.5 and 17 units ahead
    /// are the only ones. Health 50 must end in 60 to 79, and the counters must sum to 4 less.
    /// </summary>
    [Fact]
    public void J15_BonusesSpawnAndEachPickupDoesItsWork()
    {
        QuietStage();
        All<BonusSpawn>()[0].enabled = true;
        Run("wait 3.1");
        Assert.Single(All<BonusTrigger>());
        foreach (BonusTrigger b in All<BonusTrigger>()) Object.Destroy(b.gameObject);
        Run("wait 0.02");
        PlayerHealth.Health = 50;
        int before = CurNumberOfBonuses.RateBoosterCount + CurNumberOfBonuses.ScoreBoosterCount + CurNumberOfBonuses.WeaponBoosterCount + CurNumberOfBonuses.HealthBoosterCount;
        Transform[] bonuses = All<BonusSpawn>()[0].BonusPrefab;
        for (int i = 0; i < 4; i++) Place(bonuses[i], Player.position.x + 9.5f + 2.5f * i, 0);
        Run("wait 2.5");
        Assert.InRange(PlayerHealth.Health, 60, 79);
        Assert.Equal(0.25f / 1.5f, Gun("Weapon1").shootingRate, 4);
        Assert.Equal(1, Gun("Weapon1").levelOfWeapon);
        Assert.Equal(2, Gun("Weapon1").Damage);
        Assert.Equal(100, ScoreManagerScript.Score());
        Assert.Empty(All<BonusTrigger>());
        Assert.Equal(before - 4, CurNumberOfBonuses.RateBoosterCount + CurNumberOfBonuses.ScoreBoosterCount + CurNumberOfBonuses.WeaponBoosterCount + CurNumberOfBonuses.HealthBoosterCount);
    }

    /// <summary>
    /// The health bar is 320 wide at full health and 240 after 25 damage, that is 320 × 0.75.
    /// </summary>
    [Fact]
    public void J16_HudShowsTheScoreSavesTheBestAndTheHealthBar()
    {
        Engine.Load("Stage1");
        Run("wait 0.1");
        Assert.NotNull(Text("Score: 0"));
        Assert.Equal(320, Drawn("texture").Single(d => d.Text == "health").Rect.width);
        PlayerHealth.Damage(25);
        ScoreManagerScript.AddScore(70);
        Run("wait 0.1");
        Assert.NotNull(Text("Score: 70"));
        Assert.Equal(70, PlayerPrefs.GetFloat("MaxScore"));
        Assert.Equal(240, Drawn("texture").Single(d => d.Text == "health").Rect.width);
    }

    /// <summary>
    /// Back and Exit are both reached from a fresh pause. Back must also return timeScale to 1.
    /// </summary>
    [Fact]
    public void J17_PauseMenuStopsTimeResumesGoesBackAndExits()
    {
        QuietStage();
        Run("click GUISkinPauseBut", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Button("GUISkinPauseBut"));
        Run("click Resume", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Button("Resume"));
        Run("click GUISkinPauseBut", "wait 1", "click GUISkinBackBut");
        Assert.Equal("interface", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Run("load Stage1", "wait 0.1", "click GUISkinPauseBut", "wait 1", "click GUISkinExitBut");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// A TotalScore of 100 plus the 100 scored before the loss gives 200. Die then checks each
    /// remaining button from a fresh stage.
    /// </summary>
    [Fact]
    public void J18_LosingTheShipOpensTheDeathMenuThatCountsTheScoreAndRestarts()
    {
        PlayerPrefs.SetFloat("TotalScore", 100);
        Engine.Load("Stage1");
        Run("wait 0.02");
        ScoreManagerScript.AddScore(100);
        PlayerHealth.Damage(1000);
        Run("wait 2");
        Assert.Contains(Drawn("box"), d => d.Text.StartsWith("Your Score"));
        Assert.Equal(200, PlayerPrefs.GetFloat("TotalScore"));
        Assert.Null(GameObject.Find("ScoreManager"));
        Assert.Contains(Drawn("texture"), d => d.Text == "progress" && d.Rect.width == Screen.width / 2);
        Assert.Contains(Drawn("box"), d => d.Text == "Updated");
        Assert.Equal(1, PlayerPrefs.GetInt("ShieldStatus"));
        Run("click Restart");
        Assert.Equal("Stage1", Application.loadedLevelName);
        Assert.NotNull(Player);
        Die("click Start Tutorial");
        Assert.Equal("Stage", Application.loadedLevelName);
        Die("click GUISkinBackBut");
        Assert.Equal("interface", Application.loadedLevelName);
        Die("click GUISkinExitBut");
        Assert.True(Engine.QuitRequested);
    }

    /// <summary>
    /// On a second run the Skip button is absent at 14.9 s and can be clicked 0.2 s later.
    /// </summary>
    [Fact]
    public void J19_TutorialTeachesMovingShootingAndBombsThenOpensStage1()
    {
        Engine.Load("Stage");
        Run("wait 2.1");
        Assert.NotNull(Text("Move your ship"));
        Run("axis Vertical 1", "wait 0.1", "axis Vertical 0");
        Assert.NotNull(Text("PERFECT"));
        Run("wait 3.1");
        List<BigEnemyAI> wave = All<BigEnemyAI>();
        Assert.Equal(3, wave.Count);
        foreach (BigEnemyAI e in wave) e.GetComponent<HealthScript>().Damage(100);
        Run("wait 0.1");
        Assert.NotNull(Text("Excellent"));
        Assert.True(All<bombPlanterTutorial>().Single().enabled);
        ScoreManagerScript.AddScore(300);
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCompleted"));
        Run("wait 2");
        Assert.Equal("Stage1", Application.loadedLevelName);
        Run("load Stage", "wait 14.9");
        Assert.Null(Button("Skip"));
        Run("wait 0.2", "click Skip");
        Assert.Equal("Stage1", Application.loadedLevelName);
    }

    /// <summary>
    /// The first message is gone once a second one replaces it. The default message point is (640,
    /// 43), viewport (0.25, 0.75) maps to (320, 180), and the timer sits at (640, 360).
    /// </summary>
    [Fact]
    public void J20_MessagesTimerAndColouredTexts()
    {
        QuietStage();
        SpecialEffectsHelper fx = SpecialEffectsHelper.Instance;
        fx.Message("first");
        Run("wait 0.02");
        fx.Message("second");
        fx.Message("there", new Vector3(0.25f, 0.75f, 0));
        fx.TimerMessage("3");
        fx.ScoreTextEffect(50, Player.position);
        fx.ColorLocalMessage("UP", Color.red, Player.position);
        Run("wait 0.2");
        Assert.Null(Text("first"));
        Assert.Equal(new Rect(640, 43, 0, 0).ToString(), Text("second").Rect.ToString());
        Assert.Equal(new Rect(320, 180, 0, 0).ToString(), Text("there").Rect.ToString());
        Drawn timer = Text("3");
        Assert.Equal(new Rect(640, 360, 0, 0).ToString(), timer.Rect.ToString());
        Assert.InRange(timer.FontSize, 9, 11);
        Assert.Equal(Color.yellow, Text("+50").Color);
        Assert.Equal(Color.red, Text("UP").Color);
    }

    /// <summary>
    /// timeScale is set to 0 before loading, as the pause in J17 leaves it; Resume must restore 1.
    /// </summary>
    [Fact]
    public void J21_PausedOverlayResumesAndExits()
    {
        Time.timeScale = 0;
        Engine.Load("paused");
        Run("wait 0.1", "click Resume", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Button("Resume"));
        Run("load paused", "wait 0.1", "click GUISkinExitBut");
        Assert.True(Engine.QuitRequested);
    }
}
