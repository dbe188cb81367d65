// Stand-in for the Steamworks.NET wrapper of the Steam client, in-process: SteamAPI.Init succeeds,
// SteamUserStats keeps the achievements set in this run, Callback<T>.Create registers a handler that
// Dispatch hands posted results to. No Steam client is reached.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public struct AppId_t { public uint m_AppId; public AppId_t(uint id) { m_AppId = id; } }
    public struct CGameID
    {
        public ulong m_GameID;
        public CGameID(AppId_t app) { m_GameID = app.m_AppId; }
    }

    public struct GameOverlayActivated_t { public byte m_bActive; }
    public struct UserStatsReceived_t { public ulong m_nGameID; public int m_eResult; }
    public struct UserStatsStored_t { public ulong m_nGameID; public int m_eResult; }
    public struct UserAchievementStored_t { public ulong m_nGameID; public string m_rgchAchievementName; }

    public static class SteamAPI
    {
        public static bool IsRunning { get; private set; }
        public static uint AppId = 480;
        public static bool Init() { IsRunning = true; return true; }
        public static void Shutdown() { IsRunning = false; }
        public static void RunCallbacks() { }
    }

    public static class SteamUtils
    {
        public static AppId_t GetAppID() => new AppId_t(SteamAPI.AppId);
    }

    public static class SteamUserStats
    {
        /// <summary>The achievements set in this run, in the order they were set.</summary>
        public static readonly List<string> Achieved = new List<string>();
        public static int StoreCount { get; private set; }
        public static bool SetAchievement(string name)
        {
            if (!SteamAPI.IsRunning) return false;
            if (!Achieved.Contains(name)) Achieved.Add(name);
            return true;
        }
        public static bool GetAchievement(string name, out bool achieved) { achieved = Achieved.Contains(name); return SteamAPI.IsRunning; }
        public static bool StoreStats()
        {
            if (!SteamAPI.IsRunning) return false;
            StoreCount++;
            Callback<UserStatsStored_t>.Dispatch(new UserStatsStored_t { m_nGameID = SteamAPI.AppId });
            return true;
        }
        public static bool ResetAllStats(bool achievementsToo) { if (achievementsToo) Achieved.Clear(); return SteamAPI.IsRunning; }
    }

    public class Callback<T>
    {
        public delegate void DispatchDelegate(T param);
        static readonly List<Callback<T>> registered = new List<Callback<T>>();
        readonly DispatchDelegate handler;
        Callback(DispatchDelegate handler) { this.handler = handler; }
        public static Callback<T> Create(DispatchDelegate handler) { var c = new Callback<T>(handler); registered.Add(c); return c; }
        public void Unregister() => registered.Remove(this);
        /// <summary>Hands a result to every registered handler, as the client's callback pump does.</summary>
        public static void Dispatch(T param) { foreach (var c in registered.ToArray()) c.handler(param); }
    }
}
