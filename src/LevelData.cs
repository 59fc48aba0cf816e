/*
 * Stores one level's settings as a Unity asset made from the asset menu, with a preview image,
 * display text, a time value, a winning face state and an education flag.
 */
using NaughtyAttributes;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "LevelData", menuName = "ScriptableObjects/NewLevel", order = 1)]
public class LevelData : ScriptableObject {
    /// <summary>
    /// Shows a 64 by 64 sprite preview in the inspector.
    /// </summary>
    [ShowAssetPreview(64, 64)]
    public Sprite levelImage;

    [TextArea]
    public string levelName;

    [TextArea]
    public string levelDescription;

    public float levelTime;
    public FaceState winningFaceState;
    public bool isEducation;
}
