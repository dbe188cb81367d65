using UnityEngine;
using Steamworks;

/// <summary>
/// Starts the Steam API once for the whole run. The first read of Initialized creates it on its own
/// persistent object; it shuts the API down when that object goes.
/// </summary>
public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;
    private bool initialized;

    public static bool Initialized
    {
        get
        {
            if (instance == null)
            {
                new GameObject("SteamManager").AddComponent<SteamManager>();
            }
            return instance.initialized;
        }
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        initialized = SteamAPI.Init();
        if (!initialized)
        {
            Debug.LogError("SteamAPI.Init failed");
        }
    }

    void Update()
    {
        if (initialized)
        {
            SteamAPI.RunCallbacks();
        }
    }

    void OnDestroy()
    {
        if (instance != this)
        {
            return;
        }
        instance = null;
        if (initialized)
        {
            SteamAPI.Shutdown();
        }
    }
}
