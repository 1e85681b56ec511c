// The scenes, built in code as Unity would load them: the objects, names, tags, children and
// components that the scripts look up, with blank placeholders (textures, sprites, clips) for art.
using System;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.Load. Objects made by Obj join the scene, and those passed to
/// Engine.Prefab leave it again with their children, to serve as templates for Instantiate. No
/// component wakes until the builder returns, so every field set here is in place before Awake and
/// Start.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shared by the player, each enemy and the camera's BackgroundScript, whose Distance comes to
    /// -50 / 10 = -5.
    /// </summary>
    public const float Speed = 10;
    /// <summary>
    /// Set once by Register from the --mobile flag and read when a stage builds its player.
    /// </summary>
    static bool mobile;

    public static void Register(bool mobilePlatform)
    {
        mobile = mobilePlatform;
        Engine.Scenes["intro"] = Intro;
        Engine.Scenes["interface"] = Interface;
        Engine.Scenes["credits"] = () => { Sound(); With<MenuScriptCredits>(Obj("Credits"), m => { m.offsetX_CreditsBox = 1.4f; m.offsetY_CreditsBox = 1.2f; }); };
        Engine.Scenes["paused"] = () => { Sound(); Obj("Paused").AddComponent<MenuScriptGamePaused>(); };
        Engine.Scenes["Stage1"] = () => Stage(false);
        // Both stage names share one builder: "Stage" gets the tutorial objects, and "Stage1" gets
        // two enemies instead.
        Engine.Scenes["Stage"] = () => Stage(true);
    }

    /// <summary>
    /// Position is set after parenting, so x and y are relative to the parent when there is one.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Returns the component, so callers can change more fields after the setter, as Weapon's
    /// callers do.
    /// </summary>
    static T With<T>(GameObject go, Action<T> set) where T : Component, new()
    {
        T c = go.AddComponent<T>();
        set(c);
        return c;
    }

    static AudioClip Clip(string name, float length = 0.5f) => new AudioClip { name = name, length = length };
    static Texture2D Texture(string name) => new Texture2D(1, 1) { name = name };
    static Sprite Blank(float width = 1, float height = 1) => new Sprite { name = "blank", size = new Vector2(width, height) };
    /// <summary>
    /// Every scene registered here except the intro gets this GlobalSoundScript object.
    /// </summary>
    static void Sound() => Obj("Sound").AddComponent<GlobalSoundScript>();

    static void Intro()
    {
        GameObject audio = Obj("Audio");
        audio.AddComponent<AudioScript>();
        With<AudioSource>(Obj("Intro sound 1", audio.transform), s => s.clip = Clip("intro1", 1));
        With<AudioSource>(Obj("Intro sound 2", audio.transform), s => s.clip = Clip("intro2", 2));
        GameObject logo = Obj("Logo");
        // The logo starts at scale 1.25, above the MinSize of 1 given to its size animation.
        logo.transform.localScale = new Vector3(1.25f, 1.25f, 1);
        With<LogoSizeAnimationScript>(logo, l => { l.MinSize = 1; l.AnimationSpeed = 0.1f; });
        // One side piece at x = -4 and one at 4 relative to the logo, finishing at -2 and 2, with
        // the sign of the speed flipped for each side; both start disabled.
        foreach (int side in new[] { -1, 1 })
            With<LogoSideAnimation>(Obj("Logo side", logo.transform, 4 * side), l => { l.FinishPosition = 2 * side; l.AnimationSpeed = -0.1f * side; l.enabled = false; });
    }

    static void Interface()
    {
        Sound();
        GameObject logo = Obj("logo");
        logo.AddComponent<SpriteRenderer>().sprite = Blank();
        With<LogoScript>(logo, l => l.AnimationSpeed = 1);
        With<MenuScript>(Obj("Menu"), m => { m.AnimationSpeed = 1; m.offsetX_CreditsBox = 1.5f; m.offsetY_CreditsBox = 1.5f; m.menuSound = Clip("menu"); });
    }

    /// <summary>
    /// A shot template. Its trigger collider lets HealthScript's OnTriggerEnter2D see it, and
    /// isEnemyShot picks the side it hurts, because HealthScript only takes damage from shots whose
    /// flag differs from its own isEnemy.
    /// </summary>
    static Transform Shot(string name, bool enemy)
    {
        GameObject shot = Obj(name);
        With<ShotScript>(shot, s => { s.speed = 1000; s.isEnemyShot = enemy; });
        shot.AddComponent<Rigidbody2D>();
        With<BoxCollider2D>(shot, c => { c.size = new Vector2(0.3f, 0.1f); c.isTrigger = true; });
        // Returned as a Transform because weaponScript.shotPrefab is an array of them.
        return Engine.Prefab(shot).transform;
    }

    static ParticleSystem Particles(string name)
    {
        ParticleSystem p = With<ParticleSystem>(Obj(name), s => s.startLifetime = 0.5f);
        Engine.Prefab(p.gameObject);
        return p;
    }

    /// <summary>
    /// A GUIText template of font size 30, kept out of the scene; the Message text also gets the
    /// Message tag.
    /// </summary>
    static GameObject Text(string name, string tag = "Untagged")
    {
        GameObject text = Obj(name, tag: tag);
        text.AddComponent<GUIText>().fontSize = 30;
        return Engine.Prefab(text);
    }

    /// <summary>
    /// Shared weapon settings: three laser clips, a rate of 0.25 and notBombPlant set. Callers
    /// change fields on the returned component afterwards, and this still comes before its Awake.
    /// </summary>
    static weaponScript Weapon(GameObject go, float damage, params Transform[] shots) => With<weaponScript>(go, w =>
    {
        w.shotPrefab = shots; w.Damage = damage; w.shootingRate = 0.25f; w.notBombPlant = true;
        w.sound = Clip("laser0"); w.sound2 = Clip("laser1"); w.sound3 = Clip("laser2");
    });

    /// <summary>An enemy ship: charges and fires backward at the player, with three sensors.</summary>
    public static GameObject Enemy(float x, float y)
    {
        // Builds a complete ship in the scene; the tutorial turns one of them into a template with
        // Engine.Prefab.
        GameObject enemy = Obj("Enemy", null, x, y);
        With<BigEnemyAI>(enemy, a => { a.speed = Speed; a.timeToFire = 0.5f; a.preshooterSound = Clip("preshooter"); });
        enemy.AddComponent<Rigidbody2D>();
        With<BoxCollider2D>(enemy, c => c.size = new Vector2(1.5f, 1));
        With<HealthScript>(enemy, h => { h.Health = 3; h.isEnemy = true; });
        With<ScoreHandler>(enemy, s => s.BasicScore = 100);
        With<CollisiunScript>(enemy, c => c.damage = 20);
        enemy.AddComponent<forAI>();
        // Three trigger boxes with SensorPlacer and SensorScript that differ only in their names.
        foreach (string sensor in new[] { "Forward Detection Sensor", "Upper Detection Sensor", "Lower Detection Sensor" })
        {
            GameObject s = Obj(sensor, enemy.transform);
            With<BoxCollider2D>(s, c => c.isTrigger = true);
            s.AddComponent<SensorPlacer>();
            s.AddComponent<SensorScript>();
        }
        GameObject gun = Obj("Enemy weapon", enemy.transform);
        // This gun is the only object given an angle here: 180 degrees.
        gun.transform.angle = 180;
        weaponScript w = Weapon(gun, 5, Shot("Enemy shot", true));
        // Overrides of Weapon's defaults: the enemy side, a doubled shootingRate of 0.5 and
        // notBombPlant cleared. Its shots do 5 damage and use the enemy shot template.
        w.isEnemy = true; w.bigEnemy = true; w.notBombPlant = false; w.shootingRate = 0.5f;
        GameObject glow = Obj("Preshooter", enemy.transform);
        glow.AddComponent<SpriteRenderer>().sprite = Blank();
        With<PreShooterScript>(glow, p => { p.timeOfPrestart = 0.5f; p.enabled = false; });
        return enemy;
    }

    /// <summary>
    /// A bonus template tagged with its own name, such as "RateBooster", that carries the booster
    /// component T, a collider and BonusTrigger.
    /// </summary>
    static Transform Booster<T>(string tag) where T : Component, new()
    {
        GameObject bonus = Obj(tag, tag: tag);
        bonus.AddComponent<T>();
        bonus.AddComponent<BoxCollider2D>();
        bonus.AddComponent<BonusTrigger>();
        return Engine.Prefab(bonus).transform;
    }

    static void Stage(bool tutorial)
    {
        Sound();
        GameObject camera = Obj("Main Camera", tag: "MainCamera");
        // The camera sits at z = -20, in front of the z = 0 plane that Obj puts everything on.
        camera.transform.localPosition = new Vector3(0, 0, -20);
        With<Camera>(camera, c => c.orthographicSize = 6);
        With<BackgroundScript>(camera, b => b.Distance = -50 / Speed);

        GameObject controller = Obj("Controller");
        controller.AddComponent<controllerScript>();
        controller.AddComponent<MobileJoystic>();

        GameObject bomb = Obj("Bomb");
        With<BombScript>(bomb, b => { b.power = 200; b.damage = 40; b.bombSound = Clip("bomb"); });
        With<CircleCollider2D>(bomb, c => { c.radius = 3; c.isTrigger = true; });
        // The bomb becomes a template; BombPlanter holds it with an Ammo of 1.
        Engine.Prefab(bomb);

        GameObject player = Obj("Player", tag: "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        With<PlayerScript>(player, p => { p.mobilePlatform = mobile; p.Controller = controller.transform; p.speed = Speed; p.flexibility = 600; });
        // HelthBar takes this 100 as the full bar in its Start, so the bar's filled share is
        // Health / 100.
        With<HealthScript>(player, h => h.Health = 100);
        With<BonusScript>(player, b => b.takeBonus = Clip("bonus"));
        With<BorderScript>(player, b => { b.PercentWidth = 90; b.PercentHeight = 90; });
        With<weaponScript>(Obj("BombPlanter", player.transform), w => { w.shotPrefab = new[] { bomb.transform }; w.Ammo = 1; });
        Transform[] shots = { Shot("Shot 1", false), Shot("Shot 2", false), Shot("Shot 3", false) };
        Weapon(Obj("Weapon1", player.transform), 1, shots);
        Weapon(Obj("Weapon2", player.transform), 1, shots).enabled = false;
        GameObject engine = Obj("Engine", player.transform);
        engine.AddComponent<ParticleSystem>();
        engine.AddComponent<engineScrpt>();
        GameObject shield = Obj("Shield", player.transform);
        With<BoxCollider2D>(shield, c => { c.size = new Vector2(2, 2); c.isTrigger = true; });
        shield.AddComponent<SpriteRenderer>().sprite = Blank(2, 2);
        With<ShieldScript>(shield, s => { s.power = 10; s.recoveryTime = 2; s.recoverySpeed = 5; });

        GameObject scripts = Obj("Scripts");
        With<DeathMenuScript>(scripts, d =>
        {
            d.ScoreToUpdate = new[] { 200f, 400f }; d.AnimationSpeed = 1; d.menuSound = Clip("menu");
            d.background = Texture("progress background"); d.foreground = Texture("progress"); d.Statbar = Texture("stat bar");
        });
        With<MenuScriptPause>(scripts, m => { m.AnimationSpeed = 1; m.menuSound = Clip("menu"); });
        scripts.AddComponent<update>();
        With<SpecialEffectsHelper>(scripts, s =>
        {
            // Text and Particles both make templates, so these fields point at objects outside the
            // scene.
            s.ScoreText = Text("ScoreText");
            s.ScoreText.AddComponent<GUITextWrapper>();
            s.MessageText = Text("Message", "Message");
            s.TimerText = Text("TimerText");
            With<TimerScript>(s.TimerText, t => t.color = Color.white);
            s.AsteroidPartiesEffect = Particles("Asteroid parts");
            s.AsteroidExplosionEffect = Particles("Asteroid explosion");
            s.ShipExplosionEffect = Particles("Ship explosion");
            s.BombExplosionEffect = Particles("Bomb explosion");
            s.LaserExplosionEffect = Particles("Laser explosion");
        });
        With<SoundScript>(scripts, s => s.explosionSound = Clip("explosion"));

        With<HelthBar>(Obj("HealthBar"), h => { h.background = Texture("health background"); h.foreground = Texture("health"); });
        GameObject joystick = Obj("Joystick");
        // The joystick sprite is hidden in the tutorial stage and shown in Stage1.
        joystick.AddComponent<SpriteRenderer>().enabled = !tutorial;
        Obj("BombButton", joystick.transform, tag: "Button");
        // GUIText positions are screen fractions: with no pixel offset, the engine draws this at
        // 0.5 × 1280 = 640 px across and (1 − 0.95) × 720 = 36 px from the top.
        GameObject score = Obj("ScoreManager", null, 0.5f, 0.95f);
        score.AddComponent<GUIText>();
        With<ScoreManagerScript>(score, s => s.color = Color.white);
        With<GoogleAdsScript>(Obj("GoogleAdsObject"), g => g.adUnitId = "interstitial-test-unit");

        GameObject asteroid = Obj("Asteroid", tag: "Asteroid");
        asteroid.AddComponent<CircleCollider2D>();
        asteroid.AddComponent<Rigidbody2D>();
        With<HealthScript>(asteroid, h => { h.Health = 2; h.isEnemy = true; });
        With<RotationScript>(asteroid, r => r.AngleVelocity = 90);
        With<CollisiunScript>(asteroid, c => c.damage = 10);
        asteroid.AddComponent<forAI>();
        With<AsteroidSpawn>(Obj("AsteroidSpawn"), a => { a.AsteroidPrefab = new[] { Engine.Prefab(asteroid).transform }; a.timeToSpawn = 1.5f; });
        With<BonusSpawn>(Obj("BonusSpawn"), b =>
        {
            b.timeToSpawn = 3;
            // The order must match CurNumberOfBonuses' indexes: Rate 0, Score 1, Weapon 2, Health
            // 3.
            b.BonusPrefab = new[] { Booster<RateBooster>("RateBooster"), Booster<ScoreBooster>("ScoreBooster"), Booster<WeaponBooster>("WeaponBooster"), Booster<HealthBooster>("HealthBooster") };
        });

        // Thirteen blank sprites 51.1 wide; the three tiles are placed one sprite width apart, at
        // x = -51.1, 0 and 51.1.
        Sprite[] backgrounds = new Sprite[13];
        for (int i = 0; i < 13; i++) backgrounds[i] = Blank(51.1f, 20);
        for (int i = 0; i < 3; i++)
        {
            GameObject tile = Obj("Background", null, 51.1f * (i - 1));
            tile.AddComponent<SpriteRenderer>().sprite = backgrounds[i];
            // Each tile gets the whole array and its own starting index. With runs this lambda at
            // once, so the lambda reads i's value for this tile.
            With<ScrollScript>(tile, s => { s.background = backgrounds; s.NumberOfFirstBackElement = i; });
            tile.AddComponent<SizeUpdater>();
        }

        if (!tutorial)
        {
            // Stage1 gets two enemies, at (2.5, 0) and (12, 3), and none of the tutorial objects
            // below.
            Enemy(2.5f, 0);
            Enemy(12, 3);
            return;
        }
        GameObject stick = Obj("RightJoystick");
        Obj("Stick", stick.transform).AddComponent<SpriteRenderer>();
        Obj("Stick base", stick.transform).AddComponent<SpriteRenderer>();
        GameObject lesson = Obj("Tutorial");
        With<JoystickTutorial>(lesson, j => j.freq = 2);
        // The lesson's enemy is built in the scene and then made a template together with its
        // sensors, gun and glow. Of the three lessons, only the joystick one starts enabled.
        With<BlasterTutorial>(lesson, b => { b.layout = Engine.Prefab(Enemy(0, 0)); b.enabled = false; });
        With<bombPlanterTutorial>(lesson, b => { b.freq = 2; b.enabled = false; });
        lesson.AddComponent<SkipTutorialScript>();
        lesson.AddComponent<SceneCleaner>();
    }
}
