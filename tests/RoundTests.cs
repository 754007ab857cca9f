/*
 * Drives the game through the Play harness to check how a round begins and runs. Each test seeds
 * PlayerPrefs, then uses Restart, Do, Drag and Tap to move the pointer, press and release it, or
 * advance frames before it asserts on Controller, Master and Ball. Assertions that come after the
 * Do("frames ...") calls depend on how many frames have passed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Play
{
    [Fact]
    public void TappingTheCentredBallStartsARoundFromTheSideAwayFromThePointer()
    {
        // A saved LASTPOINTS of 5 is shown before the round, and the round then resets points to
        // 0. Records of 28 points and 20 time are at or above purple's needs of 28 and about
        // 17.14, so purple is unlocked.
        PlayerPrefs.SetFloat("LASTPOINTS", 5);
        PlayerPrefs.SetFloat("RECORDPOINTS", 28);
        PlayerPrefs.SetFloat("RECORDTIME", 20);
        Restart();
        Do("frames 120");
        // Dragging left by 1.5 centres the next ball in the list, purple at index 1, which is why
        // BALLCH becomes 1.
        Drag(-1.5f);
        Assert.Equal(5, Controller.points);
        // Tapping right of centre at x 0.2 sends the ball to the left half with dir 1.
        TapNow(0.2f);

        Assert.True(Controller.startingGame);
        Assert.Equal(0, Controller.points);
        Assert.Equal(1, PlayerPrefs.GetInt("BALLCH"));
        Assert.Equal(1, Master.GetComponents<AudioSource>()[1].timesPlayed);
        // The round is only starting at this point, and runningGame becomes true after 60 more
        // frames.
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

public class PlayTests : Play
{
    [Fact]
    public void TheBallRunsTurnsOnAClickAndEnemiesFallAndScore()
    {
        Tap();
        Do("frames 60");
        var move = Ball.GetComponent<scr_ballMov>();
        Assert.Contains(Engine.Live(), o => o.tag == "Enemy" || o.tag == "Bonus");

        var dir = move.dir;
        // A click high up at y 9.5 leaves the direction alone, while a click at y 5 reverses it.
        Do("mouse 0 9.5", "press", "frames 1", "release", "frames 1");
        Assert.Equal(dir, move.dir);
        Do("mouse 0 5", "press", "frames 1", "release", "frames 1");
        Assert.Equal(-dir, move.dir);
        Assert.Equal(dir == 1 ? Quaternion.Euler(0, 180, 0) : Quaternion.identity, Ball.transform.localRotation);

        var turns = 0;
        // Over these 200 frames the ball must turn by itself and stay inside x ±3.1.
        for (int i = 0; i < 200; i++, dir = move.dir)
        {
            Do("frames 1");
            turns += move.dir != dir ? 1 : 0;
            Assert.InRange(Ball.transform.position.x, -3.1f, 3.1f);
        }
        Assert.True(turns > 0);
        // extraVel grows linearly with the timer, so a timer of 60 gives 0.6 + 1.1 = 1.7, compared
        // to 4 decimals.
        Assert.Equal(0.6f / 60 * Controller.timer + 1.1f, Controller.extraVel, 4);
        Assert.True(Controller.points > 0);
        Assert.Equal(Controller.points.ToString(), GameObject.Find("txt_points").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("bold", GameObject.Find("txt_points").GetComponent<UnityEngine.UI.Text>().font.name);
        Assert.False(Controller.dead);
    }
}
