/// <summary>
/// Flags shared across scenes. LevelEnd raises UnlockWorldAchievement when a world's last level
/// sends the player straight on.
/// </summary>
public static class GlobalControls
{
    public static bool UnlockWorldAchievement;
}
