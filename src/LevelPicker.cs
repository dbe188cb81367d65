/*
 * Switches between two scenes, levelA and levelB, and hides each load behind a white-noise object
 * placed 10 units ahead of the camera named "SPCamera1". ChangeToLevelA or ChangeToLevelB spawns
 * the noise, resets both timers, records the chosen level and starts an async load. Update keeps
 * the noise in front of the camera and removes it only once whiteNoiseTimer is spent and the load
 * reports done. OnLevelWasLoaded counts scene loads until picking is allowed, then stores the
 * active scene's name for the current level. OnGUI draws the level indicators from onLevelA.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPicker : MonoBehaviour {

   public string levelA;
   public string levelB;
   /// <summary>
   /// Set true by ChangeToLevelA and false by ChangeToLevelB; it picks which name OnLevelWasLoaded
   /// overwrites and which indicator OnGUI fills.
   /// </summary>
   public bool onLevelA;
   public GameObject theCamera;

   public GameObject whiteNoiseTransition;
   /// <summary>
   /// Minimum time in seconds the noise stays up; copied into whiteNoiseTimer at Start and on each
   /// accepted change.
   /// </summary>
   public float whiteNoiseTimerBase;
   public float whiteNoiseTimer;
   /// <summary>
   /// True while a transition runs; the change methods check it, so a second change is ignored
   /// until Update clears it.
   /// </summary>
   public bool startWhiteNoiseTimer;

   public AsyncOperation theAsync;
   public GameObject whiteNoiseInstance;

   public bool allowLevelPicking;
   /// <summary>
   /// While picking is off, each scene load subtracts one; the load after it reaches zero turns
   /// picking on, e.g. 2 needs three loads.
   /// </summary>
   public int levelsBeforeAllowingPicking;
   public Texture2D UILevelEmpty;
   public Texture2D UILevelFull;
   public Texture2D channelOne;
   public Texture2D channelTwo;

   /// <summary>
   /// Seconds the channel image shows after Start or any change call.
   /// </summary>
   public float channelDisplayTimerBase;
   public float channelDisplayTimer;

   public int endOfLevelTracksEncountered;

   // Use this for initialization
   void Start () {
      theCamera = GameObject.Find("SPCamera1");
      whiteNoiseTimer = whiteNoiseTimerBase;
      channelDisplayTimer = channelDisplayTimerBase;
   }
	
	// Update is called once per frame
	void Update () {
      if (channelDisplayTimer > 0)
      {
         channelDisplayTimer -= Time.deltaTime;
      }
      if (allowLevelPicking)
      {
      }
      if (startWhiteNoiseTimer)
      {
         theCamera = GameObject.Find("SPCamera1");
         // The camera is found again each frame because a new scene may bring its own camera.
         whiteNoiseInstance.transform.position = new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, theCamera.transform.position.z + 10.0f);
         // With a base of 1.5 s and a load done in 0.5 s, the noise stays 1.5 s; with a 3 s load
         // it stays until isDone.
         if (whiteNoiseTimer > 0)
         {
            whiteNoiseTimer -= Time.deltaTime;
         }
         else
         {
            if (onLevelA)
            {
               if (theAsync.isDone)
               {
                  theCamera = GameObject.Find("SPCamera1");
                  Destroy(whiteNoiseInstance);
                  startWhiteNoiseTimer = false;
               }
            }
            else
            {
               if (theAsync.isDone)
               {
                  theCamera = GameObject.Find("SPCamera1");
                  Destroy(whiteNoiseInstance);
                  startWhiteNoiseTimer = false;
               }
            }
         }
      }
   }


   /// <summary>
   /// Unity calls this after each scene load.
   /// </summary>
   void OnLevelWasLoaded()
   {
      // The camera of the newly loaded scene, found before the noise is placed in front of it.
      theCamera = GameObject.Find("SPCamera1");
      if (!allowLevelPicking)
      {
         if (levelsBeforeAllowingPicking > 0)
         {
            levelsBeforeAllowingPicking -= 1;
         }
         else
         {
            allowLevelPicking = true;
         }
      }
      else
      {
         if (onLevelA)
         {
            // Stores the name of the scene actually active, so the stored name follows what was
            // loaded.
            levelA = SceneManager.GetActiveScene().name;
         }
         else
         {
            levelB = SceneManager.GetActiveScene().name;
         }
         whiteNoiseInstance.transform.position = new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, theCamera.transform.position.z + 10.0f);
      }
   }

   public void ChangeToLevelA()
   {
      // The LevelEndSP object, found by name, is destroyed before switching.
      if (GameObject.Find("LevelEndSP") != null)
      {
         Destroy(GameObject.Find("LevelEndSP"));
      }
      theCamera = GameObject.Find("SPCamera1");
      // The spawn, timer reset and load run only when no transition is running.
      if (!startWhiteNoiseTimer)
      {
         whiteNoiseInstance = Instantiate(whiteNoiseTransition, new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, theCamera.transform.position.z + 10.0f), Quaternion.Euler(90, 180, 0)) as GameObject;
         whiteNoiseTimer = whiteNoiseTimerBase;
         startWhiteNoiseTimer = true;
         onLevelA = true;
         theAsync = SceneManager.LoadSceneAsync(levelA);
      }
      // Reset even when the change was ignored, so the channel image shows again.
      channelDisplayTimer = channelDisplayTimerBase;
   }

   public void ChangeToLevelB()
   {
      if (GameObject.Find("LevelEndSP") != null)
      {
         Destroy(GameObject.Find("LevelEndSP"));
      }
      theCamera = GameObject.Find("SPCamera1");
      if (!startWhiteNoiseTimer)
      {
         whiteNoiseInstance = Instantiate(whiteNoiseTransition, new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, theCamera.transform.position.z + 10.0f), Quaternion.Euler(90, 180, 0)) as GameObject;
         whiteNoiseTimer = whiteNoiseTimerBase;
         startWhiteNoiseTimer = true;
         onLevelA = false;
         theAsync = SceneManager.LoadSceneAsync(levelB);
      }
      channelDisplayTimer = channelDisplayTimerBase;
   }

   void OnGUI()
   {
      // Nothing is drawn until picking has been allowed.
      if (allowLevelPicking)
      {
         if (onLevelA)
         {
            // Pixel rects: the square at x 30 stands for level A, the one at x 60 for level B; the
            // full texture marks the current level.
            GUI.DrawTexture(new Rect(30, 30, 16, 16), UILevelFull, ScaleMode.StretchToFill, true, 10);
            GUI.DrawTexture(new Rect(60, 30, 16, 16), UILevelEmpty, ScaleMode.StretchToFill, true, 10);
            if (channelDisplayTimer > 0)
            {
               GUI.DrawTexture(new Rect(30, 60, 64, 64), channelOne, ScaleMode.StretchToFill, true, 10);
            }
         }
         else
         {
            GUI.DrawTexture(new Rect(30, 30, 16, 16), UILevelEmpty, ScaleMode.StretchToFill, true, 10);
            GUI.DrawTexture(new Rect(60, 30, 16, 16), UILevelFull, ScaleMode.StretchToFill, true, 10);
            if (channelDisplayTimer > 0)
            {
               GUI.DrawTexture(new Rect(30, 60, 64, 64), channelTwo, ScaleMode.StretchToFill, true, 10);
            }
         }
      }
   }
}
