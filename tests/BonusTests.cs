/*
 * Drops each of the nine bonuses on the ball in a round with no spawner, then follows its score,
 * sound, effect and icon from the catch, through the icon's blinking near the end, to the reset
 * when its duration is up. Effect reads the one value a bonus changes, so it gives both the
 * boosted and the normal value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BonusTests : Play
{
    static float Effect(int bonus)
    {
        var move = Ball.GetComponent<scr_ballMov>();
        // Bonuses come in pairs by the value they touch: 1 and 2 read bonus1, 3 and 4 bonusVel, 5
        // and 6 the ball's size, 7 and 8 the points multiplier, and 9 gives 1 while a shield is
        // up, otherwise 0.
        return bonus <= 2 ? Controller.bonus1 : bonus <= 4 ? Controller.bonusVel : bonus <= 6 ? move.ballSize.x : bonus <= 8 ? Controller.bonusForPoints : move.shield > 0 ? 1 : 0;
    }

    /// <summary>
    /// Rounds to the nearest frame at 60 a second: for bonus 1, 8 less 1.25 is 6.75 s, or 405
    /// frames.
    /// </summary>
    static void Frames(float seconds) => Do("frames " + Mathf.Floor(seconds * 60 + 0.5f));

    [Theory]
    [InlineData(1, 8, 1.65f, 1)]
    [InlineData(2, 7, 0.65f, 1)]
    [InlineData(3, 3.25f, 0.6f, 1)]
    [InlineData(4, 5, 1.65f, 1)]
    [InlineData(5, 6, 0.17f, 0.1f)]
    [InlineData(6, 7, 0.05f, 0.1f)]
    [InlineData(7, 10, 2, 1)]
    [InlineData(8, 8, 3, 1)]
    [InlineData(9, 5, 1, 0)]
    public void ACaughtBonusShowsItsIconWorksForItsDurationBlinksAtTheEndThenResets(int bonus, float duration, float effect, float normal)
    {
        QuietRound();
        DropOnBall(bonus);
        Do("frames 1");
        var icon = GameObject.Find("img_bonus");
        Assert.Equal(bonus, Controller.bonus);
        Assert.Equal(10, Controller.points);
        Assert.Equal(1, Master.GetComponents<AudioSource>()[2].timesPlayed);
        Assert.Equal(effect, Effect(bonus), 3);
        Do("frames 1");
        Assert.True(icon.GetComponent<Animator>().GetBool("activeBonus"));
        Assert.Equal("logoBonus" + bonus, icon.GetComponent<Image>().sprite.name);
        Assert.Equal(icon.GetComponent<scr_iconBonus>().position[bonus - 1].x, icon.GetComponent<RectTransform>().offsetMin.x);

        // Two frames have passed since the drop, so with the 60 blinking frames and the 15 below,
        // bonus 1 is checked at 2 + 405 + 60 + 15 = 482 frames, against a duration of 480.
        Frames(duration - 1.2f - 0.05f);
        Assert.False(Controller.iconBonusParpadeo);
        Assert.True(icon.GetComponent<Image>().enabled);
        var shown = 0;
        for (int i = 0; i < 60; i++, Do("frames 1"))
            shown += icon.GetComponent<Image>().enabled ? 1 : 0;
        Assert.True(Controller.iconBonusParpadeo);
        Assert.InRange(shown, 10, 50);
        Assert.Equal(bonus, Controller.bonus);

        Frames(0.25f);
        Assert.Equal(0, Controller.bonus);
        Assert.Equal(normal, Effect(bonus), 3);
        Assert.False(icon.GetComponent<Animator>().GetBool("activeBonus"));
        Do("frames 10");
        Assert.False(icon.GetComponent<Image>().enabled);
    }

    [Fact]
    public void ANewCatchScoresTenTimesTheMultiplierAndUndoesTheLastEffect()
    {
        QuietRound();
        DropOnBall(7);
        Do("frames 30");
        DropOnBall(3);
        Do("frames 1");
        // The second catch scores 10 times bonus 7's multiplier of 2 before that effect is undone.
        Assert.Equal(10 + 20, Controller.points);
        Assert.Equal(3, Controller.bonus);
        Assert.Equal(1, Controller.bonusForPoints);
        Assert.Equal(0.6f, Controller.bonusVel);
    }
}
