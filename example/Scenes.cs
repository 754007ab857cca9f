/*
 * The example's scenes, as the editor would hold them: the objects the scripts look up by name,
 * with their components and inspector values, the prefabs, and the assets Resources answers.
 * Art is a blank placeholder: sprites, fonts and clips are named objects with nothing in them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    public const string Game = "scn_game";
    public const string Pi = "scn_pi";

    static readonly Font normalFont = new Font { name = "normal" }, boldFont = new Font { name = "bold" };

    /// <summary>Gives the engine the scenes and the Resources assets.</summary>
    public static void Install()
    {
        var assets = new Dictionary<string, Object>();
        Engine.resources = path => assets.TryGetValue(path, out var asset) ? asset : assets[path] = Ball(path.Substring(path.LastIndexOf('/') + 1));
        Engine.AddScene(Game, LayOutGame);
        Engine.AddScene(Pi, () => new GameObject("obj_pi").AddComponent<scr_pi>());
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        var obj = new GameObject(name);
        if (parent != null)
            obj.transform.parent = parent;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static void LayOutGame()
    {
        // Portrait, 6.1 wide, seeing y from -1.1 to 9.7.
        var camera = Make("Main Camera", 0, 4.3f).AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 4.3f, -10);
        camera.orthographicSize = 5.4f;

        var controllerObject = Make("obj_gameController", 0, 0);
        var controller = controllerObject.AddComponent<scr_gameController>();
        controllerObject.AddComponent<scr_load>();
        controllerObject.AddComponent<scr_save>();
        controller.createObjMaster = Master();
        controller.limitUnlockPoints = 1000;
        controller.limitUnlockTime = 600;
        controller.velocityIncrementPerMinute = 0.6f;
        controller.ballVel = 10;
        controller.bottomEdgeToStartGame = 1.5f;

        var ads = Make("obj_ADS", 0, 0).AddComponent<scr_ADS>();
        ads.ADS = true;
        ads.bannerId = "example-banner";

        Make("obj_createBalls", 0, 0).AddComponent<scr_createBalls>();

        var startMark = Engine.Prefab("obj_posiciónInicial");
        startMark.transform.position = new Vector3(3.5f, 1, 0);
        startMark.AddComponent<scr_iniPos>();
        Make("obj_objToCreate", 0, 0).AddComponent<scr_objToCreate>().objectsToCreate = new[] { startMark, Spawner() };

        var config = Make("btt_config", 2.6f, 9.6f);
        config.AddComponent<Animator>();
        config.AddComponent<scr_bttConfig>();
        config.AddComponent<scr_animIfGameRunning>();
        var music = Make("btt_music", -2.6f, 9.6f);
        music.AddComponent<Image>();
        var musicButton = music.AddComponent<scr_bttMusic>();
        musicButton.musicOn = new Sprite { name = "musicOn" };
        musicButton.musicOff = new Sprite { name = "musicOff" };
        var fx = Make("btt_fx", -1.8f, 9.6f);
        fx.AddComponent<Image>();
        var fxButton = fx.AddComponent<scr_bttFx>();
        fxButton.fxOn = new Sprite { name = "fxOn" };
        fxButton.fxOff = new Sprite { name = "fxOff" };
        Make("btt_records", 1.8f, 9.6f).AddComponent<scr_buttonRecords>();
        Make("btt_exit", 0, 9.6f).AddComponent<scr_bttExit>();

        var pause = Make("pnl_pause", 0, 5);
        pause.AddComponent<Animator>();
        pause.AddComponent<scr_panelPause>();
        var pauseText = Make("txt_pause", 0, 5, pause.transform);
        pauseText.AddComponent<Animator>();
        pauseText.AddComponent<scr_sameOpacityAsParent>();
        var settings = Make("pnl_config", 0, 8.5f);
        settings.AddComponent<Animator>();
        var settingsAnim = settings.AddComponent<scr_animConfig>();
        settingsAnim.waitSecondsShow = 0.3f;
        settingsAnim.waitSecondsHide = 0.3f;
        var records = Make("pnl_records", 0, 7);
        records.AddComponent<Animator>();
        var recordsAnim = records.AddComponent<scr_animRecords>();
        recordsAnim.waitSecondsShow = 0.3f;
        recordsAnim.waitSecondsHide = 0.3f;
        Label("txt_recordPoints", 0, 7.3f, records.transform).AddComponent<scr_recordPoints>();
        Label("txt_recordTime", 0, 6.7f, records.transform).AddComponent<scr_recordTime>();

        foreach (var name in new[] { "txt_points", "txt_lastPoints" })
        {
            var points = Label(name, -2, name == "txt_points" ? 9 : 8.5f).AddComponent<scr_txtPoints>();
            points.normalFont = normalFont;
            points.boldFont = boldFont;
        }
        foreach (var name in new[] { "txt_timer", "txt_lastTime" })
        {
            var timer = Label(name, 2, name == "txt_timer" ? 9 : 8.5f).AddComponent<scr_timer>();
            timer.normalFont = normalFont;
            timer.boldFont = boldFont;
        }

        var icon = Make("img_bonus", 0, 9);
        icon.AddComponent<Image>();
        icon.AddComponent<Animator>();
        icon.AddComponent<RectTransform>();
        var iconBonus = icon.AddComponent<scr_iconBonus>();
        iconBonus.logos = new Sprite[9];
        iconBonus.position = new Vector3[9];
        for (int i = 0; i < 9; i++)
        {
            iconBonus.logos[i] = new Sprite { name = "logoBonus" + (i + 1) };
            iconBonus.position[i] = new Vector3(-40 + 10 * i, 0, 0);
        }
        icon.AddComponent<scr_iconBonusBlinking>().interval = 0.15f;
    }

    static GameObject Label(string name, float x, float y, Transform parent = null)
    {
        var label = Make(name, x, y, parent);
        label.AddComponent<Text>().font = normalFont;
        return label;
    }

    static GameObject Master()
    {
        var master = Engine.Prefab("obj_master");
        var script = master.AddComponent<scr_master>();
        foreach (var sound in new[] { "music", "select", "bonus", "death" })
            master.AddComponent<AudioSource>().clip = new AudioClip { name = sound };
        script.inGame = new AudioMixerSnapshot { name = "inGame" };
        script.inMenu = new AudioMixerSnapshot { name = "inMenu" };
        script.mutedMusic = new AudioMixerSnapshot { name = "mutedMusic" };
        script.bufferBalls = 3;
        return master;
    }

    static GameObject Spawner()
    {
        var spawner = Engine.Prefab("obj_spawner");
        spawner.transform.position = new Vector3(0, 10.5f, 0);
        var script = spawner.AddComponent<scr_spawner>();
        script.enemyObjectProbability = 80;
        script.bonusObjectProbability = 20;
        script.timeBetweenSpawns = 1.2f;
        script.enemyObjectsToSpawn = new[] { Falling("obj_enemy", "Enemy", 0.3f, 0.5f, 0.8f) };
        script.enemyIndividualProbability = new[] { 1 };
        script.bonusObjectsToSpawn = new GameObject[9];
        script.bonusIndividualProbability = new int[9];
        for (int i = 0; i < 9; i++)
        {
            script.bonusObjectsToSpawn[i] = Falling("obj_bonus" + (i + 1), "Bonus", 0.4f, 0.4f, 0.4f);
            script.bonusObjectsToSpawn[i].AddComponent<scr_bonus>().number = i + 1;
            script.bonusIndividualProbability[i] = 1;
        }
        return spawner;
    }

    static GameObject Falling(string name, string tag, float minSize, float normalSize, float maxSize)
    {
        var falling = Engine.Prefab(name);
        falling.tag = tag;
        falling.AddComponent<Collider2D>();
        var enemy = falling.AddComponent<scr_enemy>();
        enemy.porbToBeSmaller = 25;
        enemy.probToBeBigger = 50;
        enemy.minSize = minSize;
        enemy.normalSize = normalSize;
        enemy.maxSize = maxSize;
        enemy.probToBeSlower = 25;
        enemy.probToBeFaster = 50;
        enemy.minVel = 0.6f;
        enemy.normalVel = 1;
        enemy.maxVel = 1.5f;
        return falling;
    }

    /// <summary>A ball prefab as Resources holds it, named after its path.</summary>
    static GameObject Ball(string name)
    {
        var ball = Engine.Prefab(name);
        ball.tag = "Ball";
        ball.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        ball.AddComponent<Renderer>();
        ball.AddComponent<Collider2D>().size = new Vector2(5, 5);
        ball.AddComponent<scr_chooseBall>();
        ball.AddComponent<scr_ballMov>();
        ball.AddComponent<scr_startGame>();
        ball.AddComponent<scr_flipSprite>();
        var unlock = Make("txt_unlock", 0, 0, ball.transform);
        unlock.AddComponent<scr_txtUnlock>();
        // Above the ball, where scr_txtNecToUnlock shows it in full (y 5.5 at rest).
        var needed = Make("txt_necToUnlock", 0, 2, unlock.transform);
        needed.AddComponent<Text>();
        needed.AddComponent<scr_txtNecToUnlock>();
        return ball;
    }
}
