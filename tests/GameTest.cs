using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine, with the host's scene builders, and drives it with the host's commands.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Scenes.Register(false);
        Engine.Reset();
        UnityEngine.Random.seed = 1;
        CurNumberOfBonuses.RateBoosterCount = CurNumberOfBonuses.ScoreBoosterCount = CurNumberOfBonuses.WeaponBoosterCount = CurNumberOfBonuses.HealthBoosterCount = 0;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string c in commands) Assert.Equal("", Commands.Run(c));
    }

    protected static IEnumerable<Drawn> Drawn(string kind) => Engine.ScreenList.Where(d => d.Kind == kind);
    protected static Drawn Button(string name) => Commands.Button(name);
    protected static Drawn Text(string text) => Drawn("text").LastOrDefault(d => d.Text == text);
    protected static List<T> All<T>() where T : Component => Engine.All<T>().ToList();
    protected static Transform Player => GameObject.FindWithTag("Player")?.transform;
    protected static HealthScript PlayerHealth => GameObject.FindWithTag("Player").GetComponent<HealthScript>();
    protected static weaponScript Gun(string name) => GameObject.Find(name).GetComponent<weaponScript>();
    protected static int Played(string sound) => Engine.Sounds.Count(s => s == sound);

    protected static Transform EnemyShot;

    /// <summary>Stage1 without its enemies and spawners, so that only what a test places acts.</summary>
    protected static void QuietStage()
    {
        Engine.Load("Stage1");
        EnemyShot = All<BigEnemyAI>()[0].GetComponentsInChildren<weaponScript>()[0].shotPrefab[0];
        foreach (BigEnemyAI e in All<BigEnemyAI>()) Object.Destroy(e.gameObject);
        All<AsteroidSpawn>()[0].enabled = false;
        All<BonusSpawn>()[0].enabled = false;
        Engine.Frame();
    }

    /// <summary>Loads Stage1, loses the ship, waits for the death menu, then runs the commands.</summary>
    protected static void Die(params string[] then)
    {
        Run("load Stage1", "wait 0.02");
        PlayerHealth.Damage(1000);
        Run("wait 2");
        Run(then);
    }

    protected static GameObject Place(Transform prefab, float x, float y)
    {
        var t = (Transform)Object.Instantiate(prefab);
        t.position = new Vector3(x, y, 0);
        return t.gameObject;
    }
}
