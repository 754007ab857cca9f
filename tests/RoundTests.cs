using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
    [Fact]
    public void TappingTheCentredBallStartsARoundFromTheSideAwayFromThePointer()
    {
        PlayerPrefs.SetFloat("LASTPOINTS", 5);
        PlayerPrefs.SetFloat("RECORDPOINTS", 28);
        PlayerPrefs.SetFloat("RECORDTIME", 20);
        Restart();
        Do("frames 120");
        Drag(-1.5f);
        Assert.Equal(5, Controller.points);
        Do("mouse 0.2 3.5", "press", "frames 3", "release", "frames 1");

        Assert.True(Controller.startingGame);
        Assert.Equal(0, Controller.points);
        Assert.Equal(1, PlayerPrefs.GetInt("BALLCH"));
        Assert.Equal(1, Master.GetComponents<AudioSource>()[1].timesPlayed);
        Assert.False(Controller.runningGame);

        Do("frames 60");
        Assert.True(Controller.runningGame);
        Assert.Equal("obj_ballPurple", Engine.Live().Single(o => o.tag == "Ball").name);
        Assert.True(Ball.transform.position.x < 0 && Ball.transform.position.y < 3);
        Assert.Equal(1, Ball.GetComponent<scr_ballMov>().dir);
        Do("frames 90");
        Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), Ball.transform.localScale);
    }

    [Fact]
    public void DraggingTheCentredBallBelowTheEdgeStartsARound()
    {
        Do("frames 120");
        Drag(0, 1.2f);
        Assert.True(Controller.startingGame);
        Assert.True(Controller.runningGame);
    }
}
