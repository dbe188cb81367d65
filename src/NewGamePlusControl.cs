/*
 * When New Game Plus is on, builds an extra setup for each loaded level. It creates a textured
 * plane and a camera placed far from the level, by default around x 10000, y 10000, and parents a
 * copy camera under the player's camera. The layout is single screen, side-by-side split, stacked
 * split, or a simpler one when there is no player. Start and OnLevelWasLoaded refresh the scene
 * references; both OnLevelWasLoaded and Update call NewGamePlusStartProcess, and
 * didNewGamePlusProcess limits it to one run per load. Update also eases the wrap camera's z and
 * Vignetting in or out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class NewGamePlusControl : MonoBehaviour {

    /// <summary>
    /// Master switch: neither Update nor OnLevelWasLoaded starts the build unless this is true.
    /// </summary>
    public bool isNewGamePlus;
    /// <summary>
    /// Per-level guard, reset in OnLevelWasLoaded and set after each build, so Update does not
    /// instantiate a new plane and cameras every frame.
    /// </summary>
    public bool didNewGamePlusProcess;

    /// <summary>
    /// Only the OnLevelWasLoaded path checks this; Update can still start the build on a later
    /// frame.
    /// </summary>
    public bool isMainMenu;

    public GameObject theWrapTrackPlane;
    /// <summary>
    /// When true, the plane spawns at theWrapTrackPlanePos; the player path then uses rotation
    /// (270, 0, 0) while the no-player path keeps (90, 180, 0).
    /// </summary>
    public bool customWrapTrackPlanePos;
    public Vector3 theWrapTrackPlanePos;

    public GameObject theWrapTrackPlaneSplit1;
    public GameObject theWrapTrackPlaneSplit2;

    public GameObject theWrapTrackPlaneSplit3;
    public GameObject theWrapTrackPlaneSplit4;

    public GameObject theWrapTrackCam;
    /// <summary>
    /// Assigned only in the single-screen player layout; the zoom mode in Update moves this object,
    /// so that layout must have been built first.
    /// </summary>
    public GameObject theWrapTrackCamInstance;

    /// <summary>
    /// Zero selects the default camera z of -21.1399; any other value is negated, e.g. 30 places
    /// the camera at z -30.
    /// </summary>
    public float wrapTrackCamDistance;

    public GameObject spCamCopy;

    public GameObject spCamCopySplit1;
    public GameObject spCamCopySplit2;

    public GameObject spCamCopySplit3;
    public GameObject spCamCopySplit4;

    public GameObject theSPCam;

    public GameObject theSplitCam01;
    public GameObject theSplitCam02;

    /// <summary>
    /// Scene names in which the build is skipped entirely and only theSPCam's Camera is re-enabled.
    /// </summary>
    public string[] disableForTheseLevels;
    public bool disableNewGamePlus;

    /// <summary>
    /// Scene names in which the planes are still built but their MoveTextureWithPlayer is switched
    /// off.
    /// </summary>
    public string[] tempDisableForTheseLevels;
    public bool tempDisabled;

    /// <summary>
    /// A single scene name; in that scene the split layouts are used even when the player's
    /// SinglePlayerWrap reports no split screen.
    /// </summary>
    public string markAsSplitScreen;
    public bool markedAsSplitScreen;

    public GameObject thePlayer;
    /// <summary>
    /// Skips the lookup of SPPlayer1 and selects the simpler layout that reads nothing from a
    /// player.
    /// </summary>
    public bool noPlayer;

    /// <summary>
    /// When true, the build runs only in "TrackPlayerZoomOut"; when false, it runs in every other
    /// scene. It also selects a fixed, rolled camera pose.
    /// </summary>
    public bool specialEndingVar;

    public bool trailer02ZoomOutMode;

    /// <summary>
    /// z positions of the wrap camera at ratio 0 (zoomed in) and ratio 1 (zoomed out).
    /// </summary>
    public float trailer02ZoomOutZTarget;
    public float trailer02ZoomInZTarget;

    public float trailer02ZoomOutTime;
    public float trailer02ZoomOutTimePassed;
    /// <summary>
    /// Progress of the zoom, passed divided by time; e.g. time 4 and passed 1 give 0.25.
    /// </summary>
    public float trailer02ZoomOutTimeRatio;

    /// <summary>
    /// Vignetting blur and chromatic aberration reached at ratio 1; both are 0 at ratio 0.
    /// </summary>
    public float trailer02ZoomOutVignetteBlurTarget;
    public float trailer02ZoomOutVignetteTarget;

    // Use this for initialization
    void Start () {
        // Looked up by name because the player lives in the scene, not on this object.
        if(noPlayer == false) {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        // Keeps any earlier reference when no object of that name exists in this scene.
        if(GameObject.Find("SPCamera1") != null) {
            theSPCam = GameObject.Find("SPCamera1");
        }

        
        // Re-evaluated on every load too, since the active scene name changes.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == markAsSplitScreen) {
            markedAsSplitScreen = true;
        }
        else {
            markedAsSplitScreen = false;
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(isNewGamePlus == true) {
            if(didNewGamePlusProcess == false) {
                // specialEndingVar makes the two branches mutually exclusive: one runs only in
                // "TrackPlayerZoomOut", the other everywhere but there.
                if(specialEndingVar == true) {
                    if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "TrackPlayerZoomOut") {
                        NewGamePlusStartProcess();
                        didNewGamePlusProcess = true;
                    }
                }
                else {
                    if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "TrackPlayerZoomOut") {
                        // An object named "Watermark" never builds in "MainMenuTestScene01"; since
                        // the flag is left unset there, this check repeats every frame.
                        if(gameObject.name == "Watermark") {
                            if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuTestScene01") {
                               
                            }
                            else {
                                NewGamePlusStartProcess();
                                didNewGamePlusProcess = true;
                            }
                        }
                        else {
                            NewGamePlusStartProcess();
                            didNewGamePlusProcess = true;
                        }
                    }
                }
            }
		}

        // The zoom is reversible: the ratio climbs toward 1 while the player's camera is frozen
        // and falls back toward 0 otherwise.
        if(trailer02ZoomOutMode == true) {
            if(thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true) {
                // The ratio can step slightly past 1, e.g. time 2, passed 1.9 plus a 0.2 frame
                // gives 1.05; the next frame clamps it, and SmoothStep clamps its t anyway.
                if(trailer02ZoomOutTimeRatio < 1) {
                    trailer02ZoomOutTimePassed += Time.deltaTime;
                    trailer02ZoomOutTimeRatio = trailer02ZoomOutTimePassed / trailer02ZoomOutTime;
                }
                else {
                    trailer02ZoomOutTimeRatio = 1;
                }

                // x and y come from the theWrapTrackCam template rather than the instance, so only
                // z changes during the zoom.
                theWrapTrackCamInstance.transform.position = new Vector3(theWrapTrackCam.transform.position.x, theWrapTrackCam.transform.position.y, Mathf.SmoothStep(trailer02ZoomInZTarget, trailer02ZoomOutZTarget, trailer02ZoomOutTimeRatio));
                // Vignetting is enabled only on the zoom-out side; on the way back it stays
                // enabled while its values ease back to 0.
                theWrapTrackCamInstance.GetComponent<Vignetting>().enabled = true;
                theWrapTrackCamInstance.GetComponent<Vignetting>().chromaticAberration = Mathf.SmoothStep(0f, trailer02ZoomOutVignetteTarget, trailer02ZoomOutTimeRatio);
                theWrapTrackCamInstance.GetComponent<Vignetting>().blur = Mathf.SmoothStep(0f, trailer02ZoomOutVignetteBlurTarget, trailer02ZoomOutTimeRatio);
            }
            else {
                if(trailer02ZoomOutTimeRatio > 0) {
                    trailer02ZoomOutTimePassed -= Time.deltaTime;
                    trailer02ZoomOutTimeRatio = trailer02ZoomOutTimePassed / trailer02ZoomOutTime;
                }
                else {
                    trailer02ZoomOutTimeRatio = 0;
                }

                theWrapTrackCamInstance.transform.position = new Vector3(theWrapTrackCam.transform.position.x, theWrapTrackCam.transform.position.y, Mathf.SmoothStep(trailer02ZoomInZTarget, trailer02ZoomOutZTarget, trailer02ZoomOutTimeRatio));

                theWrapTrackCamInstance.GetComponent<Vignetting>().chromaticAberration = Mathf.SmoothStep(0f, trailer02ZoomOutVignetteTarget, trailer02ZoomOutTimeRatio);
                theWrapTrackCamInstance.GetComponent<Vignetting>().blur = Mathf.SmoothStep(0f, trailer02ZoomOutVignetteBlurTarget, trailer02ZoomOutTimeRatio);
            }


        }
	}

    /// <summary>
    /// Unity calls this after a new level loads, so every scene reference is looked up again.
    /// </summary>
    void OnLevelWasLoaded() {
        if(GameObject.Find("SPCamera1") != null) {
            theSPCam = GameObject.Find("SPCamera1");
        }

        // Cleared before the check below so that the newly loaded level gets its own build.
        didNewGamePlusProcess = false;
        if(noPlayer == false) {
            thePlayer = GameObject.Find("SPPlayer1");
        }
		
		// Same scene rules as in Update, but without the "Watermark" exception.
		if(isMainMenu == false) {
			if(isNewGamePlus == true) {
				if(didNewGamePlusProcess == false) {
					if(specialEndingVar == true) {
						if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "TrackPlayerZoomOut") {
							NewGamePlusStartProcess();
							didNewGamePlusProcess = true;
						}
					}
					else {
						if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "TrackPlayerZoomOut") {
							NewGamePlusStartProcess();
							didNewGamePlusProcess = true;
						}
					}
				}
			}
		}

        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == markAsSplitScreen) {
            markedAsSplitScreen = true;
        }
        else {
            markedAsSplitScreen = false;
        }

    }

    /// <summary>
    /// Builds the New Game Plus objects for the active scene. It recomputes the disable flags, then
    /// picks a layout from noPlayer, the player's SinglePlayerWrap split settings and
    /// markedAsSplitScreen. Callers set didNewGamePlusProcess afterwards, and Update's zoom reads
    /// theWrapTrackCamInstance, which is set here.
    /// </summary>
    void NewGamePlusStartProcess() {
        if(noPlayer == false) {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        // Both flags are reset on every call so a match from the previous level does not carry
        // over.
        disableNewGamePlus = false;
        tempDisabled = false;
        // Linear scan of the names; duplicates are harmless, and an empty array leaves the flag
        // false.
        for(int dF = 0; dF < disableForTheseLevels.Length; dF++) {
            if(disableForTheseLevels[dF] == UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) {
                disableNewGamePlus = true;
            }
        }

        for(int dF = 0; dF < tempDisableForTheseLevels.Length; dF++) {
            if(tempDisableForTheseLevels[dF] == UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) {
                tempDisabled = true;
            }
        }

        if(disableNewGamePlus == true) {
            if(theSPCam != null) {
                theSPCam.GetComponent<Camera>().enabled = true;
            }
        }
        else {
            if(noPlayer == false) {
				if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == markAsSplitScreen) {
					markedAsSplitScreen = true;
				}
				else {
					markedAsSplitScreen = false;
				}
                // Single screen is used only when the player's wrap has no split and the scene is
                // not marked as split screen.
                if(thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen == false && markedAsSplitScreen == false) {
                    GameObject newPlane = null;
                    if(customWrapTrackPlanePos == false) {
                        // Default pose; the plane sits far from the level so it is seen only by
                        // the wrap camera.
                        newPlane = Instantiate(theWrapTrackPlane, new Vector3(10005.04f, 10000f, 0.075f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;
                    }
                    else {
                        newPlane = Instantiate(theWrapTrackPlane, theWrapTrackPlanePos, Quaternion.Euler(270f, 0f, 0f)) as GameObject;
                    }


                    if(tempDisabled == true) {
                        newPlane.GetComponent<MoveTextureWithPlayer>().enabled = false;
                    }

                    GameObject newCam = null;
                    // With a zero distance the default pose is used whatever specialEndingVar
                    // says.
                    if(wrapTrackCamDistance == 0) {
                        newCam = Instantiate(theWrapTrackCam, new Vector3(10000f, 10002.806f, -21.1399f), Quaternion.identity) as GameObject;
                    }
                    else {

                        if(specialEndingVar == false) {
                            newCam = Instantiate(theWrapTrackCam, new Vector3(10000.05f, 10002.82f, -wrapTrackCamDistance), Quaternion.identity) as GameObject;
                        }
                        else {
                            // A fixed position at z -20 with a roll of 354.5078 degrees;
                            // wrapTrackCamDistance is not used on this path.
                            newCam = Instantiate(theWrapTrackCam, new Vector3(9999.38f, 10002.3f, -20), Quaternion.Euler(0f, 0f, 354.5078f)) as GameObject;
                        }
                    }

                    // Kept for the zoom mode in Update, which moves this instance.
                    theWrapTrackCamInstance = newCam;

                    // Uses the theSPCam reference found in Start or OnLevelWasLoaded; the lookup
                    // below only refreshes it afterwards.
                    theSPCam.transform.Find("GUI - PauseMenu").GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane = newCam;

                    if(GameObject.Find("SPCamera1") != null) {
                        theSPCam = GameObject.Find("SPCamera1");
                    }


                    // Spawned at the SP camera's position and then parented to it, so it follows
                    // that camera from then on.
                    GameObject newSPCamCopy = Instantiate(spCamCopy, new Vector3(theSPCam.transform.position.x, theSPCam.transform.position.y, theSPCam.transform.position.z), Quaternion.identity) as GameObject;

                    // Gives the copy a fixed name whatever the spCamCopy template is called.
                    newSPCamCopy.name = "SPCameraCopy(Clone)";

                    newSPCamCopy.transform.parent = theSPCam.transform;
                    // Background, culling mask, far clip plane and depth are copied so the copy
                    // renders with the same settings as the SP camera.
                    newSPCamCopy.GetComponent<Camera>().backgroundColor = theSPCam.GetComponent<Camera>().backgroundColor;
                    newSPCamCopy.GetComponent<Camera>().cullingMask = theSPCam.GetComponent<Camera>().cullingMask;
                    newSPCamCopy.GetComponent<Camera>().farClipPlane = theSPCam.GetComponent<Camera>().farClipPlane;

                    newSPCamCopy.GetComponent<Camera>().depth = theSPCam.GetComponent<Camera>().depth;
                }
                else {
                    // When horizontalSplit is false the planes sit side by side: x 10005.037 and
                    // 10085.037 are 80 units apart, and the camera at x 10045.037 sits midway and
                    // far back at z -340.5.
                    if(thePlayer.GetComponent<SinglePlayerWrap>().horizontalSplit == false) {
                        GameObject newPlane1 = Instantiate(theWrapTrackPlaneSplit1, new Vector3(10005.037f, 10000f, 0.0f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;

                        if(tempDisabled == true) {
                            newPlane1.GetComponent<MoveTextureWithPlayer>().enabled = false;
                        }

                        GameObject newPlane2 = Instantiate(theWrapTrackPlaneSplit2, new Vector3(10085.037f, 10000f, 0.0f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;

                        if(tempDisabled == true) {
                            newPlane2.GetComponent<MoveTextureWithPlayer>().enabled = false;
                        }


                        GameObject newCam = Instantiate(theWrapTrackCam, new Vector3(10045.037f, 10000f, -340.5f), Quaternion.identity) as GameObject;
                        // Unity draws lower depths first, so the copy cameras at -4 render before
                        // this camera at -3.
                        newCam.GetComponent<Camera>().depth = -3f;


                        if(GameObject.Find("SPSplitCamera1") != null) {
                            theSplitCam01 = GameObject.Find("SPSplitCamera1");
                        }

                        // Both split cameras' pause menus are given the same wrap camera.
                        theSplitCam01.transform.Find("GUI - PauseMenu").GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane = newCam;

                        if(GameObject.Find("SPSplitCamera2") != null) {
                            theSplitCam02 = GameObject.Find("SPSplitCamera2");
                        }

                        theSplitCam02.transform.Find("GUI - PauseMenu").GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane = newCam;

                        GameObject newSPCamCopySplit1 = Instantiate(spCamCopySplit1, new Vector3(theSplitCam01.transform.position.x, theSplitCam01.transform.position.y, theSplitCam01.transform.position.z), Quaternion.identity) as GameObject;

                        newSPCamCopySplit1.transform.parent = theSplitCam01.transform;
                        newSPCamCopySplit1.GetComponent<Camera>().depth = -4f;


                        newSPCamCopySplit1.GetComponent<Camera>().farClipPlane = theSplitCam01.GetComponent<Camera>().farClipPlane;

                        GameObject newSPCamCopySplit2 = Instantiate(spCamCopySplit2, new Vector3(theSplitCam02.transform.position.x, theSplitCam02.transform.position.y, theSplitCam02.transform.position.z), Quaternion.identity) as GameObject;

                        newSPCamCopySplit2.transform.parent = theSplitCam02.transform;
                        newSPCamCopySplit2.GetComponent<Camera>().depth = -4f;


                        newSPCamCopySplit2.GetComponent<Camera>().farClipPlane = theSplitCam02.GetComponent<Camera>().farClipPlane;

                    }
                    else {
                        // Stacked layout: the planes are at y 10045 and 10000, and the camera at y
                        // 10022.5 sits halfway between them at z -341.5.
                        GameObject newPlane1 = Instantiate(theWrapTrackPlaneSplit3, new Vector3(10005.037f, 10045f, 0.0f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;

                        // Starts each plane's texture at its MoveTextureWithPlayer start offset;
                        // this layout does not check tempDisabled.
                        newPlane1.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(newPlane1.GetComponent<MoveTextureWithPlayer>().startOffsetX, newPlane1.GetComponent<MoveTextureWithPlayer>().startOffsetY);

                        GameObject newPlane2 = Instantiate(theWrapTrackPlaneSplit4, new Vector3(10005.037f, 10000f, 0.0f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;

                        newPlane2.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(newPlane2.GetComponent<MoveTextureWithPlayer>().startOffsetX, newPlane2.GetComponent<MoveTextureWithPlayer>().startOffsetY);


                        GameObject newCam = Instantiate(theWrapTrackCam, new Vector3(10005.037f, 10022.5f, -341.5f), Quaternion.identity) as GameObject;


                        if(GameObject.Find("SPSplitCamera1") != null) {
                            theSplitCam01 = GameObject.Find("SPSplitCamera1");
                        }

                        theSplitCam01.transform.Find("GUI - PauseMenu").GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane = newCam;



                        GameObject newSPCamCopySplit1 = Instantiate(spCamCopySplit3, new Vector3(theSplitCam01.transform.position.x, theSplitCam01.transform.position.y, theSplitCam01.transform.position.z), Quaternion.identity) as GameObject;

                        newSPCamCopySplit1.transform.parent = theSplitCam01.transform;


                        newSPCamCopySplit1.GetComponent<Camera>().farClipPlane = theSplitCam01.GetComponent<Camera>().farClipPlane;

                        // Unlike the side-by-side layout, the copies take their depth from their
                        // split camera instead of a fixed -4.
                        newSPCamCopySplit1.GetComponent<Camera>().depth = theSplitCam01.GetComponent<Camera>().depth;


                        if(GameObject.Find("SPSplitCamera2") != null) {
                            theSplitCam02 = GameObject.Find("SPSplitCamera2");
                        }

                        theSplitCam02.transform.Find("GUI - PauseMenu").GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane = newCam;



                        GameObject newSPCamCopySplit2 = Instantiate(spCamCopySplit4, new Vector3(theSplitCam02.transform.position.x, theSplitCam02.transform.position.y, theSplitCam02.transform.position.z), Quaternion.identity) as GameObject;

                        newSPCamCopySplit2.transform.parent = theSplitCam02.transform;


                        newSPCamCopySplit2.GetComponent<Camera>().farClipPlane = theSplitCam02.GetComponent<Camera>().farClipPlane;

                        newSPCamCopySplit2.GetComponent<Camera>().depth = theSplitCam02.GetComponent<Camera>().depth;
                    }
                }
            }
            else {
                // No-player layout: the default rotation is used even with a custom position, and
                // the camera is not stored in theWrapTrackCamInstance.
                GameObject newPlane;
                if(customWrapTrackPlanePos == false) {
                    newPlane = Instantiate(theWrapTrackPlane, new Vector3(10005.037f, 10000f, 0.0f), Quaternion.Euler(90f, 180f, 0f)) as GameObject;
                }
                else {
                    newPlane = Instantiate(theWrapTrackPlane, theWrapTrackPlanePos, Quaternion.Euler(90f, 180f, 0f)) as GameObject;
                }



                if(tempDisabled == true) {
                    newPlane.GetComponent<MoveTextureWithPlayer>().enabled = false;
                }


                if(wrapTrackCamDistance == 0) {
                    Instantiate(theWrapTrackCam, new Vector3(10000f, 10002.806f, -21.1399f), Quaternion.identity);
                }
                else {
                    // The same wrapTrackCamDistance rule as above: the camera's z is the negated
                    // distance.
                    Instantiate(theWrapTrackCam, new Vector3(10000f, 10002.806f, -wrapTrackCamDistance), Quaternion.identity);
                }
				
				if(GameObject.Find("SPCamera1") != null) {
					theSPCam = GameObject.Find("SPCamera1");
				}

                GameObject newSPCamCopy = Instantiate(spCamCopy, new Vector3(theSPCam.transform.position.x, theSPCam.transform.position.y, theSPCam.transform.position.z), Quaternion.identity) as GameObject;

                newSPCamCopy.name = "SPCameraCopy(Clone)";

                newSPCamCopy.transform.parent = theSPCam.transform;
                // Only the background colour and culling mask are copied here; far clip and depth
                // keep the template's values.
                newSPCamCopy.GetComponent<Camera>().backgroundColor = theSPCam.GetComponent<Camera>().backgroundColor;
                newSPCamCopy.GetComponent<Camera>().cullingMask = theSPCam.GetComponent<Camera>().cullingMask;


            }
        }
    }
}
