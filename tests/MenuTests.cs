/*
 * Checks the menu and pause controls through the shell's commands: pausing and resuming, Escape at
 * each stage, the exit, settings and records buttons, and the music and effects toggles, read from
 * the controllers, the panels' animator parameters, PlayerPrefs and the audio snapshot.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static bool Bool(string name, string parameter) => Get<Animator>(name).GetBool(parameter);

    [Fact]
    public void TheConfigButtonOrEscapePausesARoundAClickBelowTheButtonsResumesAndExitEndsIt()
    {
        QuietRound();
        Do("click btt_config", "frames 30");
        Assert.True(Controller.pause);
        Assert.True(Bool("pnl_pause", "Pause"));
        Assert.True(Bool("pnl_config", "showConfig"));
        var timer = Controller.timer;
        var x = Ball.transform.position.x;
        Do("frames 30");
        Assert.Equal(timer, Controller.timer);
        Assert.Equal(x, Ball.transform.position.x);

        // A click at height 8 leaves the game paused; only the one at height 5, below the buttons,
        // resumes it.
        Do("mouse 0 8", "press", "frames 1", "release", "frames 1");
        Assert.True(Controller.pause);
        Do("mouse 0 5", "press", "frames 1", "release", "frames 1");
        Assert.False(Controller.pause);
        Assert.False(Bool("txt_pause", "Pause"));

        Do("key Escape", "frames 1");
        Assert.True(Controller.pause);
        Do("key Escape", "frames 1");
        Assert.False(Controller.pause);

        Do("key Escape", "frames 1", "click btt_exit", "frames 1");
        // Exit during a round ends it like a death, counting one, without quitting the
        // application.
        Assert.Equal(1, Master.deadCounter);
        Assert.False(Controller.runningGame);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void EscapeEndsARoundThatIsStartingAndQuitsFromTheMenu()
    {
        Tap();
        // Two frames after the tap the round is still starting; Escape ends it and counts a death
        // instead of quitting.
        Do("key Escape", "frames 2");
        Assert.Equal(1, Master.deadCounter);
        Assert.False(Engine.quit);
        Do("frames 120", "key Escape", "frames 1");
        Assert.True(Engine.quit);
        Assert.Contains("Application.Quit", log);
    }

    [Fact]
    public void TheExitButtonQuitsFromTheMenu()
    {
        Do("frames 120", "click btt_exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheConfigButtonOrMenuKeyShowsAndHidesTheSettingsAfterTheirWait()
    {
        Do("frames 120", "click btt_config", "frames 10");
        Assert.True(Controller.showConfig);
        // The controller's flag is set within 10 frames, but the panel's animator only between
        // frames 10 and 20.
        Assert.False(Bool("pnl_config", "showConfig"));
        Do("frames 10");
        Assert.True(Bool("pnl_config", "showConfig"));
        Do("key Menu", "frames 30");
        Assert.False(Controller.showConfig);
        Assert.False(Bool("pnl_config", "showConfig"));
        // Holding Menu for four frames toggles the settings once.
        Do("press Menu", "frames 4", "release Menu", "frames 1");
        Assert.True(Controller.showConfig);

        Assert.False(Bool("btt_config", "RunOrLoad"));
        TapNow();
        Assert.True(Bool("btt_config", "RunOrLoad"));
        Assert.True(Bool("btt_config", "SwapShowHide"));
        Do("frames 1");
        Assert.False(Bool("btt_config", "SwapShowHide"));
    }

    [Fact]
    public void TheMusicAndFxButtonsToggleSaveAndSwapTheirSprites()
    {
        Do("frames 120");
        Assert.Same(Master.inMenu, AudioMixerSnapshot.current);
        Do("click btt_music", "click btt_fx", "frames 1");
        // A saved 1 means muted: both buttons show their off sprites and the mixer goes to the
        // muted-music snapshot.
        Assert.Equal(1, PlayerPrefs.GetInt("MUSIC"));
        Assert.Equal(1, PlayerPrefs.GetInt("FX"));
        Assert.Equal("musicOff", Get<Image>("btt_music").sprite.name);
        Assert.Equal("fxOff", Get<Image>("btt_fx").sprite.name);
        Assert.Same(Master.mutedMusic, AudioMixerSnapshot.current);
        TapNow();
        Assert.True(Controller.startingGame);
        // With effects muted, starting the round plays nothing on the master's second audio
        // source.
        Assert.Equal(0, Master.GetComponents<AudioSource>()[1].timesPlayed);

        Do("click btt_music", "click btt_fx", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("MUSIC"));
        Assert.Equal("musicOn", Get<Image>("btt_music").sprite.name);
        Assert.Equal("fxOn", Get<Image>("btt_fx").sprite.name);
        // Unmuting during a round goes to the in-game snapshot, not the menu one.
        Assert.Same(Master.inGame, AudioMixerSnapshot.current);
    }

    [Fact]
    public void TheRecordsButtonShowsTheAdsVariantOfThePanelAndNeverDuringARound()
    {
        Do("frames 120", "click btt_records", "frames 10");
        Assert.False(Bool("pnl_records", "showRecordsAds"));
        Do("frames 10");
        // The ads variant of the records panel appears between 10 and 20 frames after the click.
        Assert.True(Bool("pnl_records", "showRecordsAds"));
        Assert.False(Bool("pnl_records", "showRecords"));
        Do("click btt_records", "frames 20");
        Assert.False(Bool("pnl_records", "showRecordsAds"));

        Do("click btt_records", "frames 20");
        TapNow();
        Do("frames 29");
        // With the panel left open, a round started by a tap keeps showRecords set but hides the
        // ads variant.
        Assert.True(Controller.showRecords);
        Assert.False(Bool("pnl_records", "showRecordsAds"));
    }
}
