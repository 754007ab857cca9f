/*
 * Checks the ball carousel after start-up and that the master object is kept, as one single
 * instance, across a scene restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartUpTests : Play
{
    [Fact]
    public void TheSavedBallGlidesToTheCentreAmongItsNeighbours()
    {
        PlayerPrefs.SetInt("BALLCH", 5);
        Restart();
        Do("frames 120");

        var master = Master;
        Assert.Equal(56, master.ballsOrderNames.Length);
        Assert.Equal(new[] { "obj_ballBlack", "obj_ballPurple", "obj_ballPink" }, master.ballsOrderNames.Take(3));
        Assert.Equal("obj_ballquestionMark", master.ballsOrderNames[55]);
        // With BALLCH 5, seven balls are shown, from index 5−3 to 5+3.
        Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8 }, Balls());
        // The saved ball has glided to within 0.025 of x 0.
        Assert.True(Mathf.Abs(GameObject.Find("obj_ballGreen").transform.position.x) < 0.025f);
        Assert.False(Controller.loadingGame);

        Controller.restartCurrentScene();
        Do("frames 120");
        // After a restart the same master instance is reused, with no duplicate.
        Assert.Same(master, Master);
        Assert.Single(Engine.Live(), o => o.name == "obj_master");
    }
}
