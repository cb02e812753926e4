/// <summary>
/// The kind of goal a level sets; LevelInfo checks it and GameManager.LoadLevel sets the level up by it.
/// </summary>
public enum LevelType
{
    Collectable,
    Kill,
    Survival,
    TimeTrial,
    Parking,
    KillTarget
}
