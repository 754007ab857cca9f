/*
 * Covers scene-level behaviour: the ad banner, saved settings and records, objects cloned at
 * start, and the logged series. The ad tests toggle scr_ADS.ADS before frames run and read the
 * banner lines from the captured log. The preference test restarts the scene twice so that only
 * values persisted in PlayerPrefs can reach the final assertions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : Play
{
    [Fact]
    public void TheBannerIsCreatedAndLoadedOnceAtTheTop()
    {
        Tap();
        // Escape followed by 122 frames ends one round, so deadCounter is 1, and by then the
        // banner has been created and loaded exactly once.
        Do("key Escape", "frames 122");
        Assert.Equal(1, Master.deadCounter);
        Assert.Equal(new[] { "Banner created: example-banner, 320x50, Top", "Banner loaded: example-banner" }, log.Where(l => l.StartsWith("Banner")));
        Assert.False(Master.loadBanner);
    }

    [Fact]
    public void WithAdsOffNoBannerIsMade()
    {
        Get<scr_ADS>("obj_ADS").ADS = false;
        Do("frames 120");
        Assert.DoesNotContain(log, l => l.StartsWith("Banner"));
        Assert.False(Master.loadBanner);
    }

    [Theory]
    [InlineData(true, 4.9f)]
    [InlineData(false, 5.65f)]
    public void WithAdsTheCarouselsTopEdgeMakesRoomForTheBanner(bool ads, float edge)
    {
        Get<scr_ADS>("obj_ADS").ADS = ads;
        Do("frames 120", "mouse 0 3.5", "press", "frames 2");
        var top = 0f;
        // The pointer sweeps upward in quarter steps, and the highest ball y is recorded. The
        // assertion therefore allows one step of slack above the expected edge: 4.9 with ads, 5.65
        // without.
        for (var y = 3.5f; y < 7; y += 0.25f)
        {
            Do("mouse 0 " + y, "frames 1");
            top = System.Math.Max(top, Ball.transform.position.y);
        }
        Assert.InRange(top, edge, edge + 0.25f);
    }
}

public class PreferencesTests : Play
{
    [Fact]
    public void SettingsChosenBallAndRecordsSurviveARestart()
    {
        Do("frames 1");
        Assert.True(Controller.music);
        Assert.True(Controller.fx);
        PlayerPrefs.SetFloat("RECORDPOINTS", 28);
        PlayerPrefs.SetFloat("RECORDTIME", 20);
        Restart();
        // The records set above survive this round, so they come back unchanged after the restart.
        QuietRound();
        DropOnBall(8);
        // Both toggles switch off here, and the next restart must restore them as false.
        Do("click btt_music", "click btt_fx", "frames 1");
        DropOnBall(0);
        Do("frames 1");

        Restart();
        Do("frames 1");
        Assert.False(Controller.music);
        Assert.False(Controller.fx);
        Assert.Equal(10, Controller.points);
        Assert.Equal(28, Controller.recordPoints);
        Assert.Equal(20, Controller.recordTimeS);
        Assert.True(Controller.timer > 1);
    }
}

public class ObjectsMadeAtStartTests : Play
{
    [Fact]
    public void TheStartMarkAndSpawnerAreClonedWithTheirPlainNames()
    {
        Do("frames 1");
        Assert.NotNull(GameObject.Find("obj_posiciónInicial"));
        Assert.Equal(10.5f, GameObject.Find("obj_spawner").transform.position.y);
        // Clones must be renamed, so no live object still carries a "(Clone)" suffix.
        Assert.DoesNotContain(Engine.Live(), o => o.name.Contains("("));
    }
}

public class PiTests : Play
{
    [Fact]
    public void TheSeriesLogsItsDigitsOnceAtStart()
    {
        var lines = 0;
        // The log hook counts every line but keeps only the first three, so a million-line series
        // does not flood the captured log.
        Engine.log = line => { if (lines++ < 3) log.Add(line); };
        Engine.LoadScene(Scenes.Pi);
        Do("frames 2");
        Assert.Equal(1000000, lines);
        Assert.Equal(new[] { "0: 4", "1: -2", "2: 7" }, log);
    }
}
