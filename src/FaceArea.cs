/// <summary>
/// Names the three face regions; ExampleScene.Face turns a list index into one of these by cast, so
/// the order Eyebrows, Eyes, Mouth is what maps indices 0 to 2.
/// </summary>
public enum FaceArea {
    Eyebrows,
    Eyes,
    Mouth
}
