// Stand-in for the PS4 NP toolkit plug-in (Sony.NP): Initialize queues the initialised event that
// Main.Update() raises, the trophy info getters answer from what was initialised, and AwardTrophy records
// the trophy and answers SCE_OK once trophies are available. No console service is reached.
using System;
using System.Collections.Generic;

namespace Sony.NP
{
    public enum ErrorCode { SCE_OK = 0, NP_ERR_NOT_INITIALIZED = -1, NP_ERR_BAD_TROPHY_ID = -2 }

    public static class Messages
    {
        public class PluginMessage { public string Text; }
        public delegate void EventHandler(PluginMessage msg);
    }

    public static class Main
    {
        public const int kNpToolkitCreate_CacheTrophyIcons = 1;
        public static bool enableInternalLogging;
        public static event Messages.EventHandler OnNPInitialized, OnLog, OnLogWarning, OnLogError;
        static readonly Queue<Action> pending = new Queue<Action>();
        public static bool initialized { get; private set; }

        public static void Initialize(int flags)
        {
            pending.Enqueue(() =>
            {
                initialized = true;
                Trophies.Register();
                OnNPInitialized?.Invoke(new Messages.PluginMessage { Text = "initialized" });
                if (enableInternalLogging) OnLog?.Invoke(new Messages.PluginMessage { Text = "NP toolkit initialized" });
                Trophies.RaiseInfo();
            });
        }
        internal static void Warn(string text) => OnLogWarning?.Invoke(new Messages.PluginMessage { Text = text });
        internal static void Error(string text) => OnLogError?.Invoke(new Messages.PluginMessage { Text = text });

        /// <summary>Delivers the queued toolkit events.</summary>
        public static void Update() { while (pending.Count > 0) pending.Dequeue()(); }
        public static void Reset() { initialized = false; pending.Clear(); Trophies.Reset(); OnNPInitialized = OnLog = OnLogWarning = OnLogError = null; }
    }

    public static class Trophies
    {
        public class GameInfo { public string title = "Game"; public int numTrophies; }
        public class GroupDetails { public int groupId; public string title; }
        public class GroupData { public int groupId; public int unlockedTrophies; }
        public class TrophyDetails { public int trophyId; public string name; }
        public class TrophyData { public int trophyId; public bool unlocked; }

        /// <summary>The number of trophies the title declares.</summary>
        public static int TrophyCount = 11;
        public static event Messages.EventHandler OnGotGameInfo, OnGotGroupInfo, OnGotTrophyInfo;
        static readonly HashSet<int> awarded = new HashSet<int>();
        public static IReadOnlyCollection<int> Awarded => awarded;
        public static bool TrophiesAreAvailable { get; private set; }

        internal static void Register() => TrophiesAreAvailable = true;
        internal static void Reset() { TrophiesAreAvailable = false; awarded.Clear(); OnGotGameInfo = OnGotGroupInfo = OnGotTrophyInfo = null; }
        internal static void RaiseInfo()
        {
            var msg = new Messages.PluginMessage();
            OnGotGameInfo?.Invoke(msg); OnGotGroupInfo?.Invoke(msg); OnGotTrophyInfo?.Invoke(msg);
        }

        /// <summary>
        /// numTrophies comes from TrophyCount, a fixed 11 in this stub, rather than from the
        /// title's own trophy data as in the toolkit.
        /// </summary>
        public static GameInfo GetCachedGameInfo() => TrophiesAreAvailable ? new GameInfo { numTrophies = TrophyCount } : null;
        public static GroupDetails[] GetCachedGroupDetails() => TrophiesAreAvailable ? new[] { new GroupDetails { groupId = 0, title = "Base" } } : null;
        public static GroupData[] GetCachedGroupData() => TrophiesAreAvailable ? new[] { new GroupData { groupId = 0, unlockedTrophies = awarded.Count } } : null;
        public static TrophyDetails[] GetCachedTrophyDetails()
        {
            if (!TrophiesAreAvailable) return null;
            var list = new TrophyDetails[TrophyCount];
            for (int i = 0; i < TrophyCount; i++) list[i] = new TrophyDetails { trophyId = i, name = "Trophy " + i };
            return list;
        }
        public static TrophyData[] GetCachedTrophyData()
        {
            if (!TrophiesAreAvailable) return null;
            var list = new TrophyData[TrophyCount];
            for (int i = 0; i < TrophyCount; i++) list[i] = new TrophyData { trophyId = i, unlocked = awarded.Contains(i) };
            return list;
        }

        public static ErrorCode AwardTrophy(int id)
        {
            if (!TrophiesAreAvailable) { Main.Error("trophies not available"); return ErrorCode.NP_ERR_NOT_INITIALIZED; }
            if (id < 0 || id >= TrophyCount) { Main.Error("bad trophy id " + id); return ErrorCode.NP_ERR_BAD_TROPHY_ID; }
            // The award lives only in this set and is cleared by Main.Reset, while a trophy
            // unlocked through the real toolkit stays unlocked for the user.
            awarded.Add(id);
            return ErrorCode.SCE_OK;
        }
    }
}
