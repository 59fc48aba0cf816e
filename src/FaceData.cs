/*
 * An asset that holds one face as a list of values, each for one face area.
 */
using System.Collections.Generic;
using UnityEngine;

public class FaceData : ScriptableObject {
    public List<FacePartMatches> facePartMatches;
}
