/*
 * Checks how a round ends: touching an enemy reloads the scene with the counters and records kept,
 * a shield bonus destroys the enemy instead, and a round below the records leaves both the saved
 * records and their texts as they were.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeathTests : Play
{
    static string Text(string name) => Get<Text>(name).text;

    [Fact]
    public void TouchingAnEnemyEndsTheRoundKeepsTheRecordsAndReloads()
    {
        QuietRound();
        var controller = Controller;
        DropOnBall(7);
        Do("frames 60");
        DropOnBall(0);
        Do("frames 1");

        // The reload happens within the frame, so the controller found now is a new object.
        Assert.NotSame(controller, Controller);
        Assert.Equal(1, Master.GetComponents<AudioSource>()[3].timesPlayed);
        Assert.Equal(1, Master.deadCounter);
        Assert.Equal(-1, Master.movedBall);
        Assert.Equal(10, Controller.recordPoints);
        // QuietRound's 120 frames after the tap and the 60 here make three seconds of play.
        Assert.True(Controller.recordTimeS > 2);
        Do("frames 120");
        Assert.Equal("10", Text("txt_lastPoints"));
        Assert.Equal("10", Text("txt_recordPoints"));
        Assert.Equal(Text("txt_recordTime"), Text("txt_lastTime"));
        Assert.StartsWith("00:0", Text("txt_lastTime"));
        Assert.False(Controller.loadingGame);
        Assert.Equal(0, Master.ballOnScreen);
    }

    [Fact]
    public void AShieldDestroysTheEnemyInstead()
    {
        QuietRound();
        DropOnBall(9);
        Do("frames 2");
        DropOnBall(0);
        Do("frames 1");
        Assert.False(Controller.dead);
        Assert.DoesNotContain(Engine.Live(), o => o.tag == "Enemy");
        Assert.Equal(0, Master.deadCounter);
    }

    [Fact]
    public void AWorseRoundLeavesTheRecordsAndTheirTextsNormal()
    {
        PlayerPrefs.SetFloat("RECORDPOINTS", 30);
        PlayerPrefs.SetFloat("RECORDTIME", 754.25f);
        Restart();
        Do("frames 1");
        Assert.Equal("", Text("txt_lastPoints"));
        Assert.Equal("", Text("txt_lastTime"));
        // 754.25 seconds is 12 minutes, 34 seconds and 25 hundredths.
        Assert.Equal("12:34:25", Text("txt_recordTime"));

        QuietRound();
        DropOnBall(1);
        Do("frames 1");
        // A round below the records keeps the normal font on the points and the timer.
        Assert.Equal("normal", Get<Text>("txt_points").font.name);
        Assert.Equal("normal", Get<Text>("txt_timer").font.name);
        Assert.Matches("^00:0[0-9]:[0-9][0-9]$", Text("txt_timer"));
        DropOnBall(0);
        Do("frames 1");
        Assert.Equal(30, Controller.recordPoints);
        Assert.Equal(754.25f, Controller.recordTimeS);
        Assert.Equal(10, Controller.points);
    }
}
