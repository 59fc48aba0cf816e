/*
 * Hands out the portrait list it was given, which is the same list object, so later edits to its
 * values show through.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerPortraitController : MonoBehaviour
{
    [SerializeField] private List<FacePartMatches> currentFaceDataValues;

    public List<FacePartMatches> ReturnCurrentFaceDataValues()
    {
        return currentFaceDataValues;
    }
}
