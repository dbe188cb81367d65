/*
 * Each physics step moves the texture offset of this object's renderer material, reading the
 * camera freeze flag from PlayerMovement, the split and depth settings from SinglePlayerWrap and
 * the step's movement from PlayerPhysics on the player object. While the camera is frozen, the
 * first frozen step zeroes the offset, and every frozen step then adds movement divided by speeds
 * picked from split mode, foreground or background, and an exact depth value. When the camera is
 * not frozen, the offset either scrolls at a fixed rate, snaps to zero, or eases from a captured
 * offset to its nearest whole value. The frozen and unfrozen paths hand over through
 * justPressedCameraLock, tempX, tempY and lerpTimePassed, which each side resets for the other.
 * Start reads the split flags once and may turn the component off before any step runs.
 */
using UnityEngine;

/// <summary>
/// Scrolls this renderer's texture offset by the player's per-step movement, divided by a speed
/// chosen from the split-screen mode and the player's depth layer. A larger speed gives slower
/// scrolling; for example, deltaX 0.5 with speed 50 adds 0.01 to the offset.
/// </summary>
public class MoveTextureWithPlayer : MonoBehaviour {


   /// <summary>
   /// Set in Start or by the retry in FixedUpdate; while it stays null, only the no-player branch
   /// at the end of FixedUpdate runs.
   /// </summary>
   public GameObject thePlayer;
   /// <summary>
   /// Copied from SinglePlayerWrap in Start; FixedUpdate chooses the split path from the player's
   /// own SPSplitScreen each step rather than from this field.
   /// </summary>
   public bool splitScreen;
   /// <summary>
   /// Copied once in Start and not read again from the player. In split-screen frozen steps, true
   /// scrolls only X and false scrolls only Y.
   /// </summary>
   public bool horizontalSplit;
   /// <summary>
   /// Only 1 and 2 receive movement in split screen; any other value leaves the offset where the
   /// first frozen step put it.
   /// </summary>
   public int screenNumber;

   /// <summary>
   /// Base divisors, used in the main case, for foreground or background depth 0, and in split
   /// screen. A moveSpeedY of zero skips vertical scrolling, because each branch tests it before
   /// dividing.
   /// </summary>
   public float moveSpeedX;
   public float moveSpeedY;

   public float moveSpeedXHorizontalSplit200;
   public float moveSpeedXHorizontalSplit135;

   /// <summary>
   /// Used when the player is in the foreground at FGZ exactly -25; the -35, -50 and -75 pairs
   /// below follow the same rule, and a zero Y speed skips vertical scrolling.
   /// </summary>
   public float moveSpeedXFGBGNegative25;
   public float moveSpeedYFGBGNegative25;

   public float moveSpeedXFGBGNegative35;
   public float moveSpeedYFGBGNegative35;

   public float moveSpeedXFGBGNegative50;
   public float moveSpeedYFGBGNegative50;

   public float moveSpeedXFGBGNegative75;
   public float moveSpeedYFGBGNegative75;

   /// <summary>
   /// Used when the player is in the background at BGZ exactly 25, 50 or 250; BGZ 0 uses the base
   /// pair instead.
   /// </summary>
   public float moveSpeedXFGBG25;
   public float moveSpeedYFGBG25;

   public float moveSpeedXFGBG50;
   public float moveSpeedYFGBG50;

   public float moveSpeedXFGBG250;
   public float moveSpeedYFGBG250;

   public float startOffsetX;
   public float startOffsetY;

   /// <summary>
   /// A rate per second, scaled by fixedDeltaTime; it applies when the camera is not frozen, or
   /// when there is no player. With 0.2 and a step of 0.02 the offset grows by 0.004 each step.
   /// </summary>
   public bool moveWithoutPlayer;
   public float xMoveWithoutPlayerSpeed;
   public float yMoveWithoutPlayerSpeed;

   /// <summary>
   /// False snaps the offset to zero on the first unfrozen step; true eases it over
   /// textureMoveToPlayerTime seconds.
   /// </summary>
   public bool lerpBackToPlayer;
   /// <summary>
   /// Zeroed by every frozen step, so each ease starts again from the captured offset.
   /// </summary>
   public float lerpTimePassed;
   public float textureMoveToPlayerTime;
   /// <summary>
   /// The eased fraction, from 0 to 1. With textureMoveToPlayerTime 0.5 and 0.25 seconds passed it
   /// is 0.5, and SmoothStep from 2.3 toward 2 then gives 2.15.
   /// </summary>
   public float lerpTimeRatio;

   /// <summary>
   /// Offsets captured on the first unfrozen step and kept as the ease's start values; frozen steps
   /// clear them to zero.
   /// </summary>
   public float tempX;
   public float tempY;

   /// <summary>
   /// May stay null when no Watermark object exists; every use in this class checks for that first.
   /// </summary>
   public GameObject theWatermark;
   public GameObject theSplitCam01;
   public GameObject theSplitCam02;

   public GameObject theSplitCam01Copy;
   public GameObject theSplitCam02Copy;

   /// <summary>
   /// True once a frozen run has zeroed the offset. Only an unfrozen step without moveWithoutPlayer
   /// clears it, so with moveWithoutPlayer on, a second freeze keeps the drifted offset instead of
   /// zeroing it.
   /// </summary>
   public bool justPressedCameraLock;

	// Use this for initialization
	void Start () {
      // A null result skips both NewGamePlusControl checks below.
      theWatermark = GameObject.Find("Watermark");
      // The component turns itself off while this zoom-out mode is on. This lookup is skipped
      // when no Watermark object exists.
      if (theWatermark != null && theWatermark.GetComponent<NewGamePlusControl>().trailer02ZoomOutMode)
      {
         // Turning the component off stops FixedUpdate, but the rest of Start still runs.
         enabled = false;
      }
      // If the player is missing here, splitScreen and horizontalSplit keep their Inspector
      // values, and the later retry in FixedUpdate does not read them again.
      if (GameObject.Find("SPPlayer1") != null)
      {
         thePlayer = GameObject.Find("SPPlayer1");
         splitScreen = thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen;
         horizontalSplit = thePlayer.GetComponent<SinglePlayerWrap>().horizontalSplit;
      }
      // Together with tempX and tempY at zero, this makes the first unfrozen step start a fresh
      // ease.
      lerpTimePassed = 0;

      if (theWatermark != null)
      {
         // The split cameras are looked up only under New Game Plus with split screen. This reads
         // thePlayer, which is set only if SPPlayer1 was found.
         if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus
            && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus
            && thePlayer != null
            && thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen)
         {
            // Both cameras are looked up only here and stay unset outside New Game Plus split
            // screen.
            theSplitCam01 = GameObject.Find("SPSplitCamera1");
            theSplitCam02 = GameObject.Find("SPSplitCamera2");
         }
      }
	}
	
	/// <summary>
	/// Movement values are added unscaled, as amounts for one step, while the moveWithoutPlayer
	/// rate is multiplied by fixedDeltaTime.
	/// </summary>
	void FixedUpdate () {
      // The player can appear later than this object, so the lookup is retried every step until
      // found.
      if (thePlayer == null)
      {
         thePlayer = GameObject.Find("SPPlayer1");
      }
      if (thePlayer != null)
      {
         // The texture scrolls only while the camera is frozen. Otherwise it returns toward a
         // whole-number offset or jumps to zero.
         if (thePlayer.GetComponent<PlayerMovement>().cameraFrozen)
         {
            // This split flag is read from the player each step, so it follows changes made after
            // Start.
            if (!thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen)
            {
               // Clearing tempX and tempY makes the next unfrozen step capture fresh offsets to
               // ease back from.
               lerpTimePassed = 0;
               tempX = 0;
               tempY = 0;
               // Resets the offset once, on the first frozen step, so scrolling starts from zero
               // each time the camera locks.
               if (!justPressedCameraLock)
               {
                  // Overwrites whatever offset is current, including one left partway through an
                  // ease.
                  GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0);
                  justPressedCameraLock = true;
               }
               if (!thePlayer.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
               {
                  //Main non-split screen
                  if (moveSpeedY != 0)
                  {
                     // With deltaY -0.2 and moveSpeedY 20, the Y offset falls by 0.01 this step.
                     GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedY);
                  }
                  else
                  {
                     GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y);
                  }
               }
               else
               {
                  //BG or FG
                  if (thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
                  {
                     //Player is in the FG
                     if (thePlayer.GetComponent<SinglePlayerWrap>().FGZ == -25f)
                     {
                        // FGZ is compared with exact equality, so a depth matching none of -25,
                        // -35, -50, 0 or -75 changes nothing this step.
                        if (moveSpeedYFGBGNegative25 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative25, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBGNegative25);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative25, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().FGZ == -35f)
                     {
                        if (moveSpeedYFGBGNegative35 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative35, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBGNegative35);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative35, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().FGZ == -50f)
                     {
                        if (moveSpeedYFGBGNegative50 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative50, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBGNegative50);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative50, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().FGZ == 0f)
                     {
                        // Depth 0 in the foreground uses the same base speeds as the main
                        // non-split case.
                        if (moveSpeedY != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedY);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().FGZ == -75f)
                     {
                        if (moveSpeedYFGBGNegative75 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative75, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBGNegative75);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBGNegative75, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                  }
                  else
                  {
                     //Player is in the BG
                     if (thePlayer.GetComponent<SinglePlayerWrap>().BGZ == 0f)
                     {
                        // The background chain tests 0, 25, 50 and 250 exactly; any other BGZ
                        // leaves the offset unchanged.
                        if (moveSpeedY != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedY);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().BGZ == 25f)
                     {
                        if (moveSpeedYFGBG25 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG25, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBG25);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG25, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().BGZ == 50f)
                     {
                        if (moveSpeedYFGBG50 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG50, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBG50);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG50, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                     else if (thePlayer.GetComponent<SinglePlayerWrap>().BGZ == 250f)
                     {
                        if (moveSpeedYFGBG250 != 0)
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG250, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedYFGBG250);
                        }
                        else
                        {
                           GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedXFGBG250, GetComponent<Renderer>().material.mainTextureOffset.y);
                        }
                     }
                  }
               }
            }
            else
            {
               // The split-screen path resets the same shared state as the non-split one, so
               // unfreezing behaves the same after either.
               lerpTimePassed = 0;
               tempX = 0;
               tempY = 0;
               if (!justPressedCameraLock)
               {
                  GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0);
                  justPressedCameraLock = true;
               }
               //SPLIT SCREEN
               if (!horizontalSplit)
               {
                  // In a vertical split, both screens add only deltaY over moveSpeedY; X stays at
                  // the value the first frozen step set.
                  if (screenNumber == 1)
                  {
                     //normal 1
                     if (moveSpeedY != 0)
                     {
                        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedY);
                     }
                  }
                  else if (screenNumber == 2)
                  {
                     //normal 2
                     if (moveSpeedY != 0)
                     {
                        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, GetComponent<Renderer>().material.mainTextureOffset.y + thePlayer.GetComponent<PlayerPhysics>().deltaY / moveSpeedY);
                     }
                  }
               }
               else
               {
                  // In a horizontal split, only X moves, always by deltaX over moveSpeedX; the Y
                  // offset is left as it is.
                  if (screenNumber == 1)
                  {
                     GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y);
                  }
                  else if (screenNumber == 2)
                  {
                     GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + thePlayer.GetComponent<PlayerPhysics>().deltaX / moveSpeedX, GetComponent<Renderer>().material.mainTextureOffset.y);
                  }
               }
            }

         }
         else
         {
            // When the camera is not frozen, this mode scrolls at a fixed rate per second,
            // whatever the player does.
            if (moveWithoutPlayer)
            {
               // The freeze flag stays as it was here, so the next frozen step does not zero the
               // offset.
               GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + xMoveWithoutPlayerSpeed * Time.fixedDeltaTime, GetComponent<Renderer>().material.mainTextureOffset.y + yMoveWithoutPlayerSpeed * Time.fixedDeltaTime);
            }
            else
            {
               // Cleared on each unfrozen step in this mode, so the next freeze zeroes the offset
               // once more.
               justPressedCameraLock = false;
               // A value of zero means the offset has not been captured yet. An offset that is
               // exactly zero on an axis is therefore captured again every step.
               if (tempX == 0)
               {
                  // Captured only while tempX is zero, so later steps keep easing from the same
                  // start and do not restart from the moving value.
                  tempX = GetComponent<Renderer>().material.mainTextureOffset.x;
               }
               if (tempY == 0)
               {
                  tempY = GetComponent<Renderer>().material.mainTextureOffset.y;
               }
               if (!lerpBackToPlayer)
               {
                  // The captured values are ignored in this case; the texture returns to zero at
                  // once.
                  GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0);
               }
               else
               {
                  // The elapsed time is clamped to textureMoveToPlayerTime, so the ratio stops at
                  // 1 and the offset settles on the rounded value.
                  if (lerpTimePassed < textureMoveToPlayerTime)
                  {
                     // Adds one step's time until the full duration is reached.
                     lerpTimePassed += Time.fixedDeltaTime;
                  }
                  else
                  {
                     lerpTimePassed = textureMoveToPlayerTime;
                  }
                  // With lerpTimePassed held at textureMoveToPlayerTime, this stays at 1 on later
                  // steps, and SmoothStep returns the rounded target.
                  lerpTimeRatio = lerpTimePassed / textureMoveToPlayerTime;
                  // Rounding goes to the nearest whole offset, so a tiling texture looks the same
                  // as at zero. For example, tempX 2.3 eases to 2.
                  GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Mathf.SmoothStep(tempX, Mathf.Round(tempX), lerpTimeRatio), Mathf.SmoothStep(tempY, Mathf.Round(tempY), lerpTimeRatio));
               }
            }
         }
      }
      else
      {
         //move the texture anyway
         if (moveWithoutPlayer)
         {
            // Without a player, the texture drifts at the fixed rate whatever the camera state.
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x + xMoveWithoutPlayerSpeed * Time.fixedDeltaTime, GetComponent<Renderer>().material.mainTextureOffset.y + yMoveWithoutPlayerSpeed * Time.fixedDeltaTime);
         }
         else
         {
            // Otherwise the offset is held at zero on every step until a player is found.
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, 0);
         }

      }
	}
}
