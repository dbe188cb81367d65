/// <summary>
/// The game's achievements. The first eleven are indexed by (int) value, so their order is fixed;
/// the last five are the store names that AchievementsSteam.ChangeNames sends instead.
/// </summary>
public enum Achievement
{
    BeatWorld1,
    BeatWorld2,
    BeatWorld3,
    BeatWorld4,
    BeatWorld5,
    BeatGame,
    BeatNewGame,
    FoundSecret,
    Fantastic,
    SidedFantasy,
    FreezeFrame,
    GameComplete,
    GameCompletePlus,
    WrapAllEdges,
    MinTotalScreenWraps,
    MinTotalScreenLocks
}
