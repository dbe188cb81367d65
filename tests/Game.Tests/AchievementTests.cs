/*
 * Plays through the title and scene loads and checks what reaches the stubbed achievement back
 * ends: names recorded by SteamUserStats, or trophy ids recorded by Sony.NP.Trophies. Each test
 * first clears the stub it reads, so the exact-list assertions see only that test's unlocks. The
 * PS4 tests attach TrophySystem and AchievementsPS4 themselves and step a few frames so the trophy
 * toolkit is up before anything is awarded.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

/// <summary>Achievements through GameControl to Steam, and trophies through TrophySystem.</summary>
public class AchievementTests
{
    [Fact]
    public void EnteringTheSecondWorldUnlocksBeatWorld1OnSteam()
    {
        SteamUserStats.ResetAllStats(true);
        TestGame.StartTitle();
        // Without any setup the game picks the Steam back end.
        Assert.IsType<AchievementsSteam>(GameControl.control.achievements);
        TestGame.SceneManagerLoad("World02Level01SECTR");
        // Loading the first level of world 2 is what unlocks BeatWorld1.
        Assert.Equal(new[] { "BeatWorld1" }, SteamUserStats.Achieved);
        Assert.True(SteamManager.Initialized);

        // Unlocked once: a second entry does not store it again.
        int stores = SteamUserStats.StoreCount;
        TestGame.SceneManagerLoad("World02Level01SECTR");
        Assert.Equal(stores, SteamUserStats.StoreCount);
    }

    [Fact]
    public void FindingTheSecretUnlocksFoundSecret()
    {
        SteamUserStats.ResetAllStats(true);
        TestGame.StartTitle();
        TestLevel.Load(extra: () => TestLevel.Trigger("UFO", 2, "UFOTrigger"));
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        Assert.Equal(new[] { "FoundSecret" }, SteamUserStats.Achieved);
    }

    [Fact]
    public void BeatingTheGameSendsTheStoreNames()
    {
        SteamUserStats.ResetAllStats(true);
        TestGame.StartTitle();
        TestGame.SceneManagerLoad("TrackPlayerZoomOut");
        GameControl.control.totalScreenLocks = 170;
        TestGame.SceneManagerLoad("CreditsLudoLand");
        // BeatGame goes out as GameComplete and SidedFantasy (few enough wraps) as
        // MinTotalScreenWraps; 170 locks are one too many for FreezeFrame.
        Assert.Equal(new[] { "GameComplete", "MinTotalScreenWraps" }, SteamUserStats.Achieved);
        // Reaching the credits also resets the screen-lock counter.
        Assert.Equal(0, GameControl.control.totalScreenLocks);
    }

    [Fact]
    public void ThePS4BuildAwardsTheTrophyThroughTheTrophySystem()
    {
        Sony.NP.Main.Reset();
        TestGame.StartTitle();
        GameControl.control.gameObject.AddComponent<TrophySystem>();
        var ps4 = GameControl.control.gameObject.AddComponent<AchievementsPS4>();
        EngineHost.Step(3);
        // Three frames are enough for the trophy details, 11 of them, to be fetched.
        Assert.Equal(11, TrophySystem.Instance.GetTrophyDetails.Length);
        GameControl.control.achievements = ps4;
        TestGame.SceneManagerLoad("World03Level01SECTR");
        // The trophy id sent is the enum value of BeatWorld2, unlocked by entering world 3.
        Assert.Equal(new[] { (int)Achievement.BeatWorld2 }, Sony.NP.Trophies.Awarded.ToArray());
    }

    [Fact]
    public void NoTrophyBeforeTheToolkitIsUp()
    {
        Sony.NP.Main.Reset();
        TestGame.StartTitle();
        new GameObject("TrophySystem").AddComponent<TrophySystem>();
        // The same call fails before the first frames and succeeds after three.
        Assert.False(TrophySystem.Instance.UnlockTrophy(0));
        EngineHost.Step(3);
        Assert.True(TrophySystem.Instance.UnlockTrophy(0));
    }
}
