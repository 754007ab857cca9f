/*
 * Checks the ball-choosing carousel on the menu: a drag aside moves the choice by one and changes
 * which balls are in the scene, the first and last choices stop at the ends, and a middle click
 * logs the neighbours.
 */
using UnityEngine;
using Xunit;

public class CarouselTests : Play
{
    static float X(string name) => GameObject.Find(name).transform.position.x;

    [Fact]
    public void DraggingABallAsideBringsInTheNextAndDropsTheFarthest()
    {
        PlayerPrefs.SetInt("BALLCH", 3);
        Restart();
        Do("frames 120");
        Drag(-1.5f);

        // One drag left from the saved 3 centres ball 4, cyan, with its neighbours 3 units either
        // side, and a second drag centres 5.
        Assert.Equal(4, Master.ballOnScreen);
        Assert.Equal(0, X("obj_ballCyan"), 2);
        Assert.Equal(-3, X("obj_ballBlue"), 2);
        Assert.Equal(3, X("obj_ballGreen"), 2);
        Assert.Equal(0.3f, GameObject.Find("obj_ballCyan").transform.localScale.x, 3);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Balls());

        Drag(-1.5f);
        Assert.Equal(5, Master.ballOnScreen);
        Assert.Equal(new[] { 2, 3, 4, 5, 6, 7 }, Balls());
        Assert.Equal(6, X("obj_ballYellow"), 2);
    }

    [Theory]
    [InlineData(0, 1.5f, new[] { 0, 1, 2, 3 })]
    [InlineData(55, -1.5f, new[] { 52, 53, 54, 55 })]
    public void TheFirstAndLastBallsStopAtTheEnds(int saved, float drag, int[] spawned)
    {
        PlayerPrefs.SetInt("BALLCH", saved);
        Restart();
        Do("frames 120");
        Assert.Equal(spawned, Balls());

        Drag(drag);
        Assert.Equal(saved, Master.ballOnScreen);
        Assert.Equal(0, X(Master.ballsOrderNames[saved]), 1);
    }

    [Fact]
    public void AMiddleClickOverABallLogsItsNeighbours()
    {
        PlayerPrefs.SetInt("BALLCH", 5);
        Restart();
        // Button 2 is the middle button, pressed over the centred ball 5, so the log names balls 4
        // and 6.
        Do("frames 120", "mouse 0 3.5", "press 2", "frames 1", "release 2", "frames 1");

        Assert.Contains(log, line => line.StartsWith("Before: obj_ballCyan"));
        Assert.Contains(log, line => line.StartsWith("After: obj_ballLightGreen"));
    }
}
