/*
 * Unlocks Steam achievements through IAchievements and keeps a table of which ones were unlocked
 * since Start. Start checks that Steam is running, builds the table and listens for the overlay
 * opening and closing. UnlockTrophy looks up the entry by its enum value and skips it if it is
 * already flagged. Otherwise Achieve renames the ID through ChangeNames, sets that name in Steam
 * and stores the stats.
 */
using UnityEngine;
using Steamworks;

public class AchievementsSteam : MonoBehaviour, IAchievements
{
    private CGameID m_GameID;

    /// <summary>
    /// m_bAchieved starts false and is only set by UnlockTrophy; it is never read back from Steam.
    /// </summary>
    private struct Achievement_t
    {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;

        public Achievement_t(Achievement achievementID, string name, string desc)
        {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
        }
    }

    /// <summary>
    /// UnlockTrophy indexes this array by casting the Achievement value to int, so each entry's
    /// position in CreateAchievements has to equal its enum value.
    /// </summary>
    private Achievement_t[] m_pAchievements;

    private int m_iNumAchievements;

    private bool m_bInitialized = false;

    private Callback<UserStatsReceived_t> m_UserStatsReceived;
    private Callback<UserStatsStored_t> m_UserStatsStored;
    private Callback<UserAchievementStored_t> m_UserAchievementStored;
    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;
    
    // Use this for initialization
    void Start()
    {
        // When Steam is not running, the table stays null and UnlockTrophy only logs, so it never
        // indexes it.
        m_bInitialized = SteamManager.Initialized;

        if (m_bInitialized)
        {
            m_GameID = new CGameID(SteamUtils.GetAppID());

            CreateAchievements();

            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
        }
    }

    private void ClearAchievements()
    {
        SteamUserStats.ResetAllStats(true);
    }

    private void CreateAchievements()
    {
        m_pAchievements = new Achievement_t[]
        {
            new Achievement_t(Achievement.BeatWorld1,"Winner",""),
            new Achievement_t(Achievement.BeatWorld2,"Winner",""),
            new Achievement_t(Achievement.BeatWorld3,"Winner",""),
            new Achievement_t(Achievement.BeatWorld4,"Winner",""),
            new Achievement_t(Achievement.BeatWorld5,"Winner",""),

            new Achievement_t(Achievement.BeatGame,"Winner",""),

            new Achievement_t(Achievement.BeatNewGame,"Winner",""),

            new Achievement_t(Achievement.FoundSecret,"Winner",""),

            new Achievement_t(Achievement.Fantastic,"Winner",""),

            new Achievement_t(Achievement.SidedFantasy, "Winner", ""),

            new Achievement_t(Achievement.FreezeFrame, "Winner", ""),
        };
    }

    public void UnlockTrophy(Achievement trophy)
    {
        if (m_bInitialized)
        {
            if (!m_pAchievements[(int)trophy].m_bAchieved)
            {
                    // Achieve gets a copy of the struct, so its own writes do not reach the table;
                    // the next assignment is what flags the entry and blocks a second Steam call.
                    Achieve(m_pAchievements[(int)trophy]);

                    m_pAchievements[(int)trophy].m_bAchieved = true;
            }
            else
            {
                Debug.Log("Achievement already unlocked");
            }
        }
        else
        {
            Debug.Log("Steam not Initialized");
        }
    }

    private void Achieve(Achievement_t i_achievement)
    {
        i_achievement.m_bAchieved = true;

        // ChangeNames also edits only the copy, so the table keeps the original ID and only the
        // name sent to Steam changes.
        ChangeNames(ref i_achievement);

        SteamUserStats.SetAchievement(i_achievement.m_eAchievementID.ToString());

        SteamUserStats.StoreStats();

        Debug.Log("Achieved " + i_achievement.m_eAchievementID.ToString());
    }

    /// <summary>
    /// Replaces some IDs with another enum value whose name is then sent; for example, BeatGame is
    /// sent as "GameComplete", and BeatWorld1 falls through and is sent as "BeatWorld1".
    /// </summary>
    void ChangeNames(ref Achievement_t i_achievement) {
        switch (i_achievement.m_eAchievementID.ToString()) {
            case ("BeatGame"):
                i_achievement.m_eAchievementID = Achievement.GameComplete;
                break;
            case ("BeatNewGame"):
                i_achievement.m_eAchievementID = Achievement.GameCompletePlus;
                break;
            case ("Fantastic"):
                i_achievement.m_eAchievementID = Achievement.WrapAllEdges;
                break;
            case ("SidedFantasy"):
                i_achievement.m_eAchievementID = Achievement.MinTotalScreenWraps;
                break;
            case ("FreezeFrame"):
                i_achievement.m_eAchievementID = Achievement.MinTotalScreenLocks;
                break;
            default:
                break;
        }
    }

    void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        // m_bActive is a byte flag, and any non-zero value means the overlay opened.
        if (pCallback.m_bActive != 0)
        {
            Debug.Log("Steam Overlay has been activated");
        }
        else
        {
            Debug.Log("Steam Overlay has been closed");
        }
    }

}
