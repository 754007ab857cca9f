/*
 * Checks how balls unlock. A ball whose needs exceed the saved record points and time is drawn at
 * alpha 0.25, shows its needs, and cannot start a round by tap or drag. Once both records meet the
 * thresholds it is unlocked and starts. The thresholds are read from scr_chooseBall after start-up
 * for chosen indices.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnlockTests : Play
{
    [Fact]
    public void ALockedBallIsFadedShowsWhatItNeedsAndCannotStart()
    {
        Do("frames 120");
        var purple = GameObject.Find("obj_ballPurple");
        var needs = purple.transform.FindChild("txt_unlock").FindChild("txt_necToUnlock").GetComponent<Text>();
        Assert.Equal(0.25f, purple.GetComponent<Renderer>().material.color.a);
        Assert.Equal(1, GameObject.Find("obj_ballBlack").GetComponent<Renderer>().material.color.a);
        Assert.Null(GameObject.Find("obj_ballBlack").transform.FindChild("txt_unlock"));
        // Points and time are shown on separate lines. The text stays invisible until the ball is
        // centred by the drag below.
        Assert.Equal("28\n00:17:14", needs.text);
        Assert.Equal(0, needs.color.a);

        Drag(-1.5f);
        Assert.Equal(1, needs.color.a);
        TapNow();
        Assert.False(Controller.startingGame);
        Drag(0, 1.2f);
        Assert.False(Controller.startingGame);
    }

    [Fact]
    public void ABallIsUnlockedOnceBothRecordsReachItsNeeds()
    {
        PlayerPrefs.SetInt("BALLCH", 1);
        PlayerPrefs.SetFloat("RECORDPOINTS", 28);
        // A time of 17.15 just passes purple's 17.142857 threshold, so both needs are met.
        PlayerPrefs.SetFloat("RECORDTIME", 17.15f);
        Restart();
        Tap();
        Assert.False(GameObject.Find("obj_ballPurple").GetComponent<scr_chooseBall>().locked);
        Assert.True(Controller.startingGame);
    }

    [Theory]
    [InlineData(0, 0, 0)]
    [InlineData(1, 28, 17.142857f)]
    [InlineData(20, 528, 317.142857f)]
    [InlineData(40, 871, 522.857143f)]
    [InlineData(50, 957, 574.285714f)]
    [InlineData(55, 1000, 600)]
    public void ThresholdsRiseAcrossTheFourPiecesOfTheList(int ball, int points, float time)
    {
        PlayerPrefs.SetInt("BALLCH", ball);
        Restart();
        Do("frames 120");
        var chosen = GameObject.Find(Master.ballsOrderNames[ball]).GetComponent<scr_chooseBall>();
        Assert.Equal(points, chosen.pointsToUnlock);
        // The time thresholds are fractional, so they are compared to 3 decimals.
        Assert.Equal(time, chosen.timeToUnlock, 3);
    }
}
