// The start, in Unity's place: builds the scene, fills [SerializeField] fields as a scene file would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each new instance replaces the whole previous scene, and its public fields are the objects that
/// the components write to and the callers read back.
/// </summary>
public class ExampleScene
{
    public TextMeshProUGUI timeText = new();
    public Image timeBar = new(), suspicionBar = new();
    /// <summary>
    /// Holds three values in FaceArea order, all 0, and Play overwrites them in place so the
    /// controller sees each change.
    /// </summary>
    public List<FacePartMatches> portrait = Face(0, 0, 0);
    /// <summary>
    /// Level one lasts 3 s, is not an education level and wants Happy. Level two lasts 2 s, is an
    /// education level and wants Sad.
    /// </summary>
    public List<LevelData> levels = new() { Level(3, FaceState.Happy, false), Level(2, FaceState.Sad, true) };
    /// <summary>
    /// These hold the last ratios that the ActionManager events passed on.
    /// </summary>
    public float suspicion, education;
    public Action show;
    public static bool Started => Singleton<GameManager>.Instance.isLevelStarted;

    public ExampleScene()
    {
        // Clears the previous scene's components and coroutines, so a second ExampleScene does not
        // run alongside the first.
        PlayerLoop.NewScene();
        // Add calls Awake at once, so components wake in this order, and the stub loop also runs
        // their Start and Update in this order.
        Add<ActionManager>(new());
        Add<LevelManager>(new(), "levels", levels);
        Add<TimeCounter>(new(), "timeText", timeText, "timeBar", timeBar);
        // Goes from green at 0 to red at 1, so a ratio of 0.21 gives the colour (0.21, 0.79, 0).
        Gradient gradient = new() { colorKeys = new GradientColorKey[] { new(new(0, 1, 0), 0), new(new(1, 0, 0), 1) } };
        Add<SuspicionUIManager>(new(), "suspicionGradient", gradient, "suspicionBar", suspicionBar);
        SuspicionCalculator calculator = Add<SuspicionCalculator>(new(), "suspicionMultiplier", 10f, "faceDataValues", new List<FaceDataCheckerValues>
            { Checker(FaceState.Happy, 0.5f, 0.6f, 1), Checker(FaceState.Sad, 0.2f, 0.4f, 0) });
        // Placed on the calculator's GameObject instead of a new one of its own.
        Add<PlayerPortraitController>(calculator.gameObject, "currentFaceDataValues", portrait);
        Add<GameManager>(new());
        Add<SoundManager>(new());
        // Subscribes after every Awake has run.
        Singleton<ActionManager>.Instance.suspicionChanged += ratio => suspicion = ratio;
        Singleton<ActionManager>.Instance.EducationDecreased += ratio => education = ratio;
    }

    // Runs frames of 1/16 s until the level has ended and the suspicion bar has eased.
    public void Play(bool lever, params float[] values)
    {
        // Extra values past the third throw an exception, and missing ones leave the earlier
        // values as they were.
        for (int i = 0; i < values.Length; i++) portrait[i].value = values[i];
        if (lever) Singleton<ActionManager>.Instance.NextLevelLeverPulled?.Invoke();
        show?.Invoke();
        // Runs at least one frame so that a level can start, then runs until the timer ends, then
        // runs eight more frames, which is 8 × 1/16 = 0.5 s.
        do Frame(); while (!Started);
        while (Started) Frame();
        for (int i = 0; i < 8; i++) Frame();
    }

    public void Frame()
    {
        PlayerLoop.RunFrame(1 / 16f);
        show?.Invoke();
    }

    /// <summary>
    /// Takes fields as name and value pairs and finds each non-public instance field on T. A wrong
    /// name makes GetField return null, and the SetValue call on it then throws.
    /// </summary>
    private static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
    {
        T component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        return component;
    }

    /// <summary>
    /// The position in the list becomes the area, for example index 2 becomes Mouth.
    /// </summary>
    private static List<FacePartMatches> Face(params float[] values) =>
        values.Select((value, area) => new FacePartMatches { affectedFaceArea = (FaceArea)area, value = value }).ToList();

    private static FaceDataCheckerValues Checker(FaceState state, params float[] face)
    {
        FaceData data = ScriptableObject.CreateInstance<FaceData>();
        data.facePartMatches = Face(face);
        return new() { FaceState = state, FaceData = data };
    }

    private static LevelData Level(float time, FaceState state, bool isEducation)
    {
        LevelData level = ScriptableObject.CreateInstance<LevelData>();
        (level.levelTime, level.winningFaceState, level.isEducation) = (time, state, isEducation);
        return level;
    }
}

public static class Program
{
    // One argument per level: the portrait's values in FaceArea order.
    public static void Main(string[] args)
    {
        ExampleScene scene = new();
        string shown = null;
        // Once per second of game time.
        scene.show = () =>
        {
            // Prints only text that changed and ends in ".00", which means whole seconds such as
            // "2.00".
            if (scene.timeText.text == shown || !scene.timeText.text.EndsWith(".00")) return;
            Console.WriteLine($"  time {shown = scene.timeText.text}, bar {scene.timeBar.fillAmount:F2}; " +
                $"suspicion bar {scene.suspicionBar.fillAmount:F2}, {scene.suspicionBar.color}");
        };
        // Plays as many levels as there are arguments, up to the number of levels.
        for (int level = 0; level < Math.Min(args.Length, scene.levels.Count); level++)
        {
            Console.WriteLine($"Level {level + 1}");
            // Every level after the first is reached by pulling the lever, and each argument is
            // split on commas into the portrait's values.
            scene.Play(level > 0, args[level].Split(',').Select(float.Parse).ToArray());
            Console.WriteLine($"  eased to {scene.suspicionBar.fillAmount:F2}; suspicion {scene.suspicion:F2}, education {scene.education:F2}");
        }
    }
}
