using UnityEngine;

/// <summary>
/// Lowers music pitch to a third and volume to half over 0.8 s while paused, then restores them;
/// ambient sources are muted instead.
/// </summary>
public class PauseVolumeController : MonoBehaviour {
	
	private GameObject pauseMenu;
	PauseMenu menu;

	private AudioSource audio;
	public bool ambient;

	private float originalVolume;
	public float manualOriginalVolume;
	public bool doneChangingVolume;
	private float originalPitch;

	/// <summary>
	/// Static so that PauseMenu.SetLerpActive restarts the fade on every instance at once; they
	/// share one timer.
	/// </summary>
	private static bool lerp;
	private static float currentLerpTime;
	private float lerpTime = 0.8f;

	public static bool kill;

	//Counters for pitch not equal to 1
	public float pitchNotRightTimerBase;
	public float pitchNotRightTimer;

	//Counters for volume not equal to request volume
	public float volumeNotRightTimerBase;
	public float volumeNotRightTimer;

	// Use this for initialization
	void Start () {

		audio = GetComponent<AudioSource> ();
		// A manualOriginalVolume of 0 means use the AudioSource's own volume.
		if (manualOriginalVolume == 0)
			originalVolume = audio.volume;
		else
			originalVolume = manualOriginalVolume;
		originalPitch = audio.pitch;
		lerp = false;
		kill = false;

		pitchNotRightTimer = pitchNotRightTimerBase;
		volumeNotRightTimer = volumeNotRightTimerBase;
	}
	
	// Update is called once per frame
	void Update () {
		//Check for pausemenu
		if (!pauseMenu) {
			// Originals are captured again every frame until the menu is found, so changes made
			// before the pause menu exists are picked up.
			pauseMenu = GameObject.Find("GUI - PauseMenu");
			if (manualOriginalVolume == 0)
				originalVolume = audio.volume;
			else
				originalVolume = manualOriginalVolume;
			originalPitch = audio.pitch;
		}
		else {
			menu = pauseMenu.GetComponent<PauseMenu>();
		}

		//Do sound dimming
		if (menu) {
			if (ambient)
				AmbientToggle();
			else if (lerp)
				MusicPitchShift();
		}

		//If destruction flag is true, destroy the audio
		if (kill) {
			Destroyed();
		}
	}
	
	//Timed events
	void FixedUpdate () { 		
		//If pitch is sort of right but not quite, wait for the timer then just burn the pitch
		if (audio.pitch > 0.95f && audio.pitch < 1.0f) {
			if (pitchNotRightTimer > 0)
				pitchNotRightTimer -= Time.fixedDeltaTime;
			else
				audio.pitch = 1.0f;
		}
		else {
			pitchNotRightTimer = pitchNotRightTimerBase; 
		}

		//If volume is sort of right but not quite, wait for the timer then just burn the volume
		if (audio.volume < originalVolume && audio.volume > originalVolume * 0.95f) {

			if (!doneChangingVolume) {
				if (volumeNotRightTimer > 0)
					volumeNotRightTimer -= Time.fixedDeltaTime;
				else { 
					audio.volume = originalVolume;
					doneChangingVolume = true;
				}
			}
		}
		else {
			volumeNotRightTimer = volumeNotRightTimerBase;
		}
	}

	void AmbientToggle () {
		audio.enabled = !menu.isPaused;
	}

	void MusicPitchShift () {
		if (menu.isPaused) { 
			//Lerp to reduce volume and pitch
			PitchShiftLerp (originalPitch, originalPitch/3, originalVolume, originalVolume/2);

			doneChangingVolume = false;
		}
		else
			PitchShiftLerp (originalPitch/3, originalPitch, originalVolume/2, originalVolume);
	} 

	//Call this from pausemenu to pass this to MusicPitchShift
	public static void SetLerpActive() {
		lerp = true;
		currentLerpTime = 0;
	}
	
	void PitchShiftLerp (float StartPosP, float EndPosP, float StartPosV, float EndPosV) {
		// The shared static timer advances once per instance per frame, so with two sources the
		// 0.8 s fade ends in about 0.4 s.
		currentLerpTime += Time.unscaledDeltaTime;
		if (currentLerpTime > lerpTime) {
			currentLerpTime = lerpTime;
		}
		
		float perc = currentLerpTime / lerpTime;

		//Set pitch
		audio.pitch = Mathf.Lerp(StartPosP, EndPosP, perc);

		//Set volume, but only if set to be higher than 0...
		if (audio.volume != 0) {
				audio.volume = Mathf.Lerp(StartPosV, EndPosV, perc);
		}

		if (perc < 1) {
			perc = Mathf.Sin(perc * Mathf.PI * 0.5f);
		}
		else {
			perc = 0;
			lerp = false;
		}
	}

	public void Destroyed () {
		Destroy (gameObject);
	}
}
