/*
 * Holds shared delegate fields that other scripts subscribe to and invoke, so events such as
 * player death, damage, panel selection, level start and timer end pass through one Singleton
 * instance.
 */
using System;
using NaughtyAttributes;

public class ActionManager : Singleton<ActionManager> {
    public Action PlayerDeath;
    public Action<int> PlayerDamage;
    public Action EyesTotallyClosed;
    public Action<PanelInteractable> PanelSelected;
    public Action<PanelInteractable> PanelDeselected;
    public Action<PanelInteractable> PanelMouseAction;
    public Action<float> suspicionChanged;
    public Action<float> LevelStarted;
    public Action TimerEnded;
    public Action NextLevelLeverPulled;
    public Action<float> EducationDecreased;
    public Action<LevelData> NewLevelLoaded;
}
