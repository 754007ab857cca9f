/*
 * Each test lays out the example's scene on the engine stand-in, with clean PlayerPrefs, and
 * plays it with the example's own commands. The stand-in's state is static, so tests run one at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly List<string> log = new List<string>();
    static scr_spawner spawner;

    protected Play()
    {
        Engine.prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        Engine.log = log.Add;
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Restart();
    }

    public void Dispose() => Engine.log = Console.WriteLine;

    /// <summary>A new start of the program: only PlayerPrefs' file is left.</summary>
    protected static void Restart()
    {
        Engine.Reset();
        Scenes.Install();
        Engine.LoadScene(Scenes.Game);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Shell.Run(command);
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static scr_gameController Controller => Get<scr_gameController>("obj_gameController");

    protected static scr_master Master => Get<scr_master>("obj_master");

    protected static GameObject Ball => GameObject.FindWithTag("Ball");

    /// <summary>The carousel's balls in the scene, by their place in the list.</summary>
    protected static int[] Balls() => Engine.Live().Where(o => o.tag == "Ball").Select(o => o.GetComponent<scr_chooseBall>().positionInArray).OrderBy(i => i).ToArray();

    /// <summary>The spawner, once the first frame has made it.</summary>
    protected static scr_spawner Spawner()
    {
        Do("frames 1");
        return Get<scr_spawner>("obj_spawner");
    }

    /// <summary>Starts up and taps the centred ball, at x.</summary>
    protected static void Tap(float x = 0)
    {
        Do("frames 120");
        TapNow(x);
    }

    /// <summary>Taps the centred ball at x, with no wait for start-up.</summary>
    protected static void TapNow(float x = 0) => Do("mouse " + x + " 3.5", "press", "frames 3", "release", "frames 1");

    /// <summary>Drags the centred ball to x, y and lets it go.</summary>
    protected static void Drag(float x, float y = 3.5f) => Do("mouse 0 3.5", "press", "frames 2", "mouse " + x / 2 + " " + (3.5f + y) / 2, "frames 2", "mouse " + x + " " + y, "frames 2", "release", "frames 120");

    /// <summary>Starts a round with the spawner gone, so that only what a test drops falls.</summary>
    protected static void QuietRound()
    {
        spawner = Spawner();
        UnityEngine.Object.Destroy(spawner.gameObject);
        Tap();
        Do("frames 120");
    }

    /// <summary>Drops the spawner's enemy (0) or bonus (1 to 9) onto the ball.</summary>
    protected static void DropOnBall(int which)
    {
        var prefab = which == 0 ? spawner.enemyObjectsToSpawn[0] : spawner.bonusObjectsToSpawn[which - 1];
        UnityEngine.Object.Instantiate(prefab, Ball.transform.position, Quaternion.identity);
    }
}
