/// <summary>
/// A platform's achievement service. GameControl holds one and unlocks through it as scenes load.
/// </summary>
public interface IAchievements
{
    void UnlockTrophy(Achievement trophy);
}
