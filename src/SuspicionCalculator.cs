/*
 * When the timer ends, this compares the player's current face-part values with the reference face
 * data for the level's winning face state. It turns the total difference into suspicion and
 * broadcasts suspicion and education through ActionManager, each as a fraction of its maximum.
 * Start waits one frame before the first broadcast and before subscribing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuspicionCalculator : MonoBehaviour
{
    /// <summary>
    /// Entries are paired by FaceState, and only entries matching the level's winning state are
    /// scored.
    /// </summary>
    [SerializeField] private List<FaceDataCheckerValues> faceDataValues;
    [SerializeField] private float maxSuspicion = 100;
    [SerializeField] private float suspicionMultiplier = 1;
    private float currentSuspicion;
    private float educationToSubtract;
    private float currentEducation;
    private float maxEducation = 100;

    private IEnumerator Start()
    {
        // Waiting one frame lets listeners that subscribe in their own Start, such as
        // SuspicionUIManager, receive this initial value.
        yield return null;
        Singleton<ActionManager>.Instance.suspicionChanged?.Invoke(currentSuspicion / maxSuspicion);
        currentEducation = maxEducation;
        
        
       Singleton<ActionManager>.Instance.TimerEnded += CalculateSuspicionToAdd;
    }

    private void CalculateSuspicionToAdd()
    {
        LevelData currentLevelData = Singleton<LevelManager>.Instance.ReturnCurrentLevelData();
        float suspicionToAdd = 0;
        List<FacePartMatches> dataValues = this.GetComponentInChildren<PlayerPortraitController>().ReturnCurrentFaceDataValues();
        
        
        foreach (var faceDataValue in faceDataValues)
        {
            if (faceDataValue.FaceState == currentLevelData.winningFaceState)
            {
                foreach (var data in faceDataValue.FaceData.facePartMatches)
                {
                    foreach (var dataSet in dataValues)
                    {
                        if (data.affectedFaceArea == dataSet.affectedFaceArea)
                        {
                            // Each area present on both sides adds the absolute difference scaled
                            // by the multiplier. For example, a target of 0.8, a player value of
                            // 0.5 and a multiplier of 10 add 3. An area that appears in several
                            // entries is counted each time.
                            suspicionToAdd += Mathf.Abs((data.value - dataSet.value) * suspicionMultiplier);
                        }
                    }
                }
            }
        }

        Debug.Log(suspicionToAdd);
        // A total of 5 or less adds nothing and is set to 0, so the education check below passes
        // for any total up to 5.
        if (suspicionToAdd>5)
        {
            currentSuspicion += suspicionToAdd;
        }
        else
        {
            suspicionToAdd = 0;
        }
        currentSuspicion = Mathf.Clamp(currentSuspicion, 0, maxSuspicion);
        Singleton<ActionManager>.Instance.suspicionChanged?.Invoke(currentSuspicion / maxSuspicion);
        
        if (currentLevelData.isEducation)
        {
            if (suspicionToAdd <= 2)
            {
                currentEducation -= 33;
            }
        }
        
        Singleton<ActionManager>.Instance.EducationDecreased?.Invoke(currentEducation/maxEducation);
    }
}

[System.Serializable]
public class FaceDataCheckerValues
{
    public FaceData FaceData;
    public FaceState FaceState;
}
