/*
 * Keeps the ordered level list and an index into it, starting at 0, which ReturnCurrentLevelData
 * reads. Each lever pull moves the index forward one level and announces the new level through
 * ActionManager's NewLevelLoaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : Singleton<LevelManager>
{
    [SerializeField] private List<LevelData> levels;
    private int currentLevelIndex;

    private void Start()
    {
        Singleton<ActionManager>.Instance.NextLevelLeverPulled += LoadNextLevel;
    }

    public LevelData ReturnCurrentLevelData()
    {
        return levels[currentLevelIndex];
    }

    private void LoadNextLevel()
    {
        // At the last level a pull is ignored, so neither the index changes nor the event fires.
        if (currentLevelIndex + 1 < levels.Count)
        {
            currentLevelIndex++;
            Singleton<ActionManager>.Instance.NewLevelLoaded?.Invoke(levels[currentLevelIndex]);
        }
    }
}
