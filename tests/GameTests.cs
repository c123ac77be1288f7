/*
 * Covers the tutorial's step order and panels, the hidden tutorial in the normal level, the sound
 * effects and never-ending music, and the menu's load and quit messages.
 */
using UnityEngine;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void TheTutorialPanelsFollowThePlayerFromStepOneToFive()
    {
        Build(tutorial: true);
        TutorialManager tutorial = Get<TutorialManager>("Tutorial");
        Assert.Equal(1, tutorial.tutoStep);
        Assert.Equal(1, Get<CanvasGroup>("TutorialPresentation").alpha);

        // Each click or move here advances the tutorial by exactly one step, from 1 to 5.
        Click("Soldier1");
        Assert.Equal(2, tutorial.tutoStep);
        Click("Mine2");
        Assert.Equal(3, tutorial.tutoStep);
        Move("Soldier2", "Rift3");
        Assert.Equal(4, tutorial.tutoStep);
        Move("Soldier2", "Rest");
        Assert.Equal(5, tutorial.tutoStep);

        // At step 5 only the research panel is visible.
        Assert.Equal(1, Get<CanvasGroup>("TutorialResearch").alpha);
        foreach (string hidden in new[] { "TutorialPresentation", "TutorialMoveToMine", "TutorialDefense", "TutorialCure" })
            Assert.Equal(0, Get<CanvasGroup>(hidden).alpha);
    }

    [Fact]
    public void InTheNormalLevelTheTutorialStaysHidden()
    {
        Move("Soldier1", "Rift3");
        Assert.Equal(0, Get<TutorialManager>("Tutorial").tutoStep);
        Assert.Equal(0, Get<CanvasGroup>("TutorialPanel").alpha);
    }

    [Fact]
    public void EffectsPlayAClipOfTheKindAskedAndTheMusicStartsANewTrackWhenOneEnds()
    {
        AudioSource effects = Get<AudioSource>("AudioManager");
        Click("Soldier1");
        // The clip's name is the SFXManager field name that Level.Fill gave it.
        Assert.Equal("select", effects.clip.name);
        Assert.True(effects.isPlaying);
        Click("Mine1");
        Assert.Equal("move", effects.clip.name);
        Engine.Run(1);
        Assert.Equal("mine", effects.clip.name);

        AudioSource music = Get<AudioSource>("Music");
        // Tracks last 3 to 5 seconds, so 15 seconds of frames pass several track ends, and music
        // must be playing on every single frame.
        for (int frame = 0; frame < 15 * Engine.FramesPerSecond; frame++)
        {
            Engine.Step();
            Assert.True(music.isPlaying);
        }
    }

    [Fact]
    public void TheMenuLoadsTheLevelGivenAndQuits()
    {
        Send("Menu", "LoadScene", 2);
        Assert.Equal(2, Application.loadedLevel);

        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Get("Menu").SendMessage("Quit");
        // The handler is removed at once so it cannot outlive this test.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
