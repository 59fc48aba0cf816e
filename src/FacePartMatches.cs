/// <summary>
/// Pairs one face area with a float value; [System.Serializable] lets Unity store lists of it in
/// scene and asset fields.
/// </summary>
[System.Serializable]
public class FacePartMatches {
    public FaceArea affectedFaceArea;
    public float value;
}
