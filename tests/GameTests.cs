/*
 * These xUnit tests drive the example scene frame by frame through the event bus. They check the
 * timer text, the bar fills and colour, and the suspicion and education ratios the game reports.
 * xUnit builds a new class instance for each test, so each test starts from a new scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the tests share a static scene.
public class GameTests
{
    private readonly ExampleScene scene = new();
    private static ActionManager Bus => Singleton<ActionManager>.Instance;
    /// <summary>
    /// Rounds to two places so that float results can be compared with literals.
    /// </summary>
    private (float, float) Scores => (MathF.Round(scene.suspicion, 2), MathF.Round(scene.education, 2));

    [Fact]
    public void Job1_Singletons()
    {
        ActionManager first = Bus;
        GameObject copy = new();
        SoundManager sound = copy.AddComponent<SoundManager>();
        copy.AddComponent<ActionManager>();
        // Expects the duplicate SoundManager to end up destroyed, so it reads as false, while the
        // first ActionManager stays in place.
        Assert.True(first && !sound);
        Assert.Same(first, Bus);
        StringWriter log = new();
        // Captures console output, which is where Debug.Log goes in this setup.
        Console.SetOut(log);
        Assert.True(Singleton<PanelInteractable>.Request() == null);
        Assert.Contains("no instance of PanelInteractable", log.ToString());
        Assert.Same(Singleton<PanelInteractable>.ForceRequest(), Singleton<PanelInteractable>.Request());
    }

    [Fact]
    public void Job2_EventBus()
    {
        // Frame one runs Start, and GameManager's coroutine pauses at its yield. Frame two resumes
        // it and starts the first level.
        scene.Frame();
        scene.Frame();
        UnityEngine.Object.FindObjectOfType<TimeCounter>().Endlevel();
        scene.Frame();
        Assert.Equal((false, (0.21f, 1f)), (ExampleScene.Started, Scores));
    }

    [Fact]
    public void Job3_Countdown()
    {
        int ended = 0;
        Bus.TimerEnded += () => ended++;
        for (int i = 0; i < 3; i++) scene.Frame();
        // Two frames start the level and the third counts down 1/16 s, leaving 2.9375, which shows
        // as "2.94".
        Assert.Equal(("2.94", 2.9375f / 3), (scene.timeText.text, scene.timeBar.fillAmount));
        scene.Play(false);
        // The timer stops at zero and TimerEnded fires exactly once.
        Assert.Equal(("0.00", 0f, 1), (scene.timeText.text, scene.timeBar.fillAmount, ended));
    }

    [Fact]
    public void Job4_Scoring()
    {
        scene.Play(false);
        Assert.Equal((0.21f, 1f), Scores);
        scene.Play(true, 0.2f, 0.4f, 0.1f);
        // Only education drops in the second level, which is an education level.
        Assert.Equal((0.21f, 0.67f), Scores);
    }

    [Fact]
    public void Job5_SuspicionBar()
    {
        while (scene.suspicion == 0) scene.Frame();
        // The colour has already changed, but the fill has not yet moved.
        Assert.Equal((new Color(0.21f, 0.79f, 0), 0f), (scene.suspicionBar.color, scene.suspicionBar.fillAmount));
        scene.Frame();
        // One frame of an OutSine ease gives sin(π/16), which is t = 1/8 of a 0.5 s tween.
        Assert.Equal(0.21f * MathF.Sin(MathF.PI / 16), scene.suspicionBar.fillAmount, 4);
        for (int i = 0; i < 7; i++) scene.Frame();
        // After eight frames, which is the full 0.5 s, the fill reaches the target.
        Assert.Equal(0.21f, scene.suspicionBar.fillAmount, 4);
    }

    [Fact]
    public void Job6_NextLevel()
    {
        LevelData loaded = null;
        Bus.NewLevelLoaded += level => loaded = level;
        scene.Play(false);
        Bus.NextLevelLeverPulled();
        // The lever loads level two, and its 2-second timer is already showing.
        Assert.Equal((scene.levels[1], "2.00", true), (loaded, scene.timeText.text, ExampleScene.Started));
        scene.Play(false);
        // At the last level the pull changes nothing, so the loaded level stays the same and no
        // level starts.
        Bus.NextLevelLeverPulled();
        Assert.Equal((scene.levels[1], false, 0.27f), (loaded, ExampleScene.Started, Scores.Item1));
    }

    [Fact]
    public void ScoringRules()
    {
        scene.Play(false, 0.5f, 0.6f, 0.5f);
        // A portrait that exactly matches the Happy face gives 0 suspicion.
        Assert.Equal((0f, 1f), Scores);
        scene.Play(true, 20, 20, 20);
        // Very large values are expected to cap suspicion at 1.
        Assert.Equal((1f, 1f), Scores);
    }
}
