using System.Collections;

public class GameManager : Singleton<GameManager>
{
    public bool isLevelStarted;

    private IEnumerator Start()
    {
        Singleton<ActionManager>.Instance.NewLevelLoaded += StartLevel;
        Singleton<ActionManager>.Instance.TimerEnded += EndLevel;
        // Waits a frame, so that listeners subscribing in their own Start hear the first level.
        yield return null;
        StartLevel(Singleton<LevelManager>.Instance.ReturnCurrentLevelData());
    }

    private void StartLevel(LevelData levelData)
    {
        isLevelStarted = true;
        Singleton<ActionManager>.Instance.LevelStarted?.Invoke(levelData.levelTime);
    }

    private void EndLevel()
    {
        isLevelStarted = false;
    }
}
