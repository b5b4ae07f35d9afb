/// <summary>
/// Classifies an animation event: the first member means none, the second means music.
/// </summary>
public enum AnimationEventType
{
    无,
    音乐,
}
