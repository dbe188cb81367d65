/*
 * Drives the Sony NP toolkit for trophies. A singleton found in the scene starts the toolkit in
 * Start, subscribes to the log and trophy-info callbacks, and pumps the toolkit in Update each
 * frame. Game, group and trophy info arrive through those callbacks and are cached in fields that
 * read-only properties expose; each field stays empty until its callback has fired. UnlockTrophy
 * awards a trophy by id only while the toolkit reports trophies as available, and it returns true
 * only for an OK result.
 */
using UnityEngine;
using Sony.NP;

public class TrophySystem : MonoBehaviour
{

	private static TrophySystem _instance;

	private Sony.NP.Trophies.GameInfo pgameInfo;
	private Sony.NP.Trophies.GroupDetails[] pgroupDetails;
	private Sony.NP.Trophies.GroupData[] pgroupData = null;
	private Sony.NP.Trophies.TrophyDetails[] ptrophyDetails;
	private Sony.NP.Trophies.TrophyData[] ptrophyData;

	private bool bNPready = false;

    public static TrophySystem Instance
    {
        get
        {
            // The instance is found with FindObjectOfType on first access. When none exists, the
            // getter logs, returns null, and searches again on the next access.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TrophySystem)) as TrophySystem;
                if (_instance == null)
                {
                    Debug.Log("Could not find object of type TrophySystem");
                }
            }
            return _instance;
        }
    }

	public Sony.NP.Trophies.GameInfo GetGameInfo { get { return pgameInfo; } }
	public Sony.NP.Trophies.GroupDetails[] GetGroupDetails { get { return pgroupDetails; } }
	public Sony.NP.Trophies.GroupData[] GetGroupData { get { return pgroupData; } }
	public Sony.NP.Trophies.TrophyDetails[] GetTrophyDetails { get { return ptrophyDetails; } }
	public Sony.NP.Trophies.TrophyData[] GetTrophyData { get { return ptrophyData; } }

	// Use this for initialization
	void Start()
	{
		// Initialise the toolkit
		InitializeNp();
		// The trophy handlers are attached in Start, before the first Update pumps toolkit
		// messages.
		RegistertoTrophyEvents();
	}

	private void InitializeNp()
	{
		Sony.NP.Main.OnNPInitialized += new Sony.NP.Messages.EventHandler(OnNPInitialized);
		Sony.NP.Main.enableInternalLogging = true;
		Sony.NP.Main.OnLog += new Sony.NP.Messages.EventHandler(OnLog);
		Sony.NP.Main.OnLogWarning += new Sony.NP.Messages.EventHandler(OnLogWarning);
		Sony.NP.Main.OnLogError += new Sony.NP.Messages.EventHandler(OnLogError);
	Sony.NP.Main.Initialize (Sony.NP.Main.kNpToolkitCreate_CacheTrophyIcons);
	}

	private void RegistertoTrophyEvents()
	{
		// Register events
		Sony.NP.Trophies.OnGotGameInfo += new Sony.NP.Messages.EventHandler(OnGotGameInfo);
		Sony.NP.Trophies.OnGotGroupInfo += new Sony.NP.Messages.EventHandler(OnGotGroupInfo);
		Sony.NP.Trophies.OnGotTrophyInfo += new Sony.NP.Messages.EventHandler(OnGotTrophyInfo);
	}

	// NP callback handlers

	private void OnNPInitialized(Sony.NP.Messages.PluginMessage msg)
	{
		bNPready = true; //NP toolkit initialized, now safe to use
	}

	private void OnLog(Sony.NP.Messages.PluginMessage msg)
	{
	}
	
	private void OnLogWarning(Sony.NP.Messages.PluginMessage msg)
	{
	}
	
	private void OnLogError(Sony.NP.Messages.PluginMessage msg)
	{
	}
	
	private void OnGotTrophyInfo(Sony.NP.Messages.PluginMessage msg)
	{
		// Details and data are read from the toolkit cache in the same callback, so both arrays
		// come from the same fetch.
		ptrophyDetails = Sony.NP.Trophies.GetCachedTrophyDetails();
		ptrophyData = Sony.NP.Trophies.GetCachedTrophyData();
	}
	
	private void OnGotGroupInfo(Sony.NP.Messages.PluginMessage msg)
	{
		pgroupDetails = Sony.NP.Trophies.GetCachedGroupDetails();
		pgroupData = Sony.NP.Trophies.GetCachedGroupData();
	}
	
	private void OnGotGameInfo(Sony.NP.Messages.PluginMessage msg)
	{
		pgameInfo = Sony.NP.Trophies.GetCachedGameInfo();
	}

	/// <summary>
	/// Returns the code unchanged, so a call can be wrapped in a condition the way UnlockTrophy
	/// does.
	/// </summary>
	public static ErrorCode ErrorHandler(ErrorCode errorCode)
	{
		if (!errorCode.Equals(ErrorCode.SCE_OK)) 
		{
		}
		return errorCode;
	}

	public bool UnlockTrophy(int trophyNumber)
	{
		var trophiesAvailable = Sony.NP.Trophies.TrophiesAreAvailable;
		// When trophies are unavailable, no award is attempted and false is returned; any award
		// code other than OK also returns false.
		if (trophiesAvailable)
		{
			// Award a trophy if trophies available
			var awardTrophyError = Sony.NP.Trophies.AwardTrophy(trophyNumber);
			if (ErrorHandler(awardTrophyError).Equals(ErrorCode.SCE_OK))
			{
				return true;
			}
		}
		return false;

	}

	// Update is called once per frame
	void Update () {
		// Runs every frame so the toolkit can process pending work, including the callbacks
		// registered in Start.
		Sony.NP.Main.Update();
		
	}

}
