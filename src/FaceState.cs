/// <summary>
/// The moods that a level can require as its winning state and that a checker entry can name.
/// </summary>
public enum FaceState {
    Happy,
    Sad,
    Angry
}
