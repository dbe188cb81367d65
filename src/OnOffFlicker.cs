/*
 * Makes an object appear or disappear by switching one display component on or off from
 * FixedUpdate. The target is the Renderer of a GroundVisuals child, a Camera, a UI Text, the
 * object's own Renderer or UI Image, or in idle mode a Light. Start gives ground edge caps their
 * own turn-on flicker, mutes any Audio child and caches the Renderer that later chooses between
 * Renderer and Image. Each fixed step then runs one mode: a delayed random turn-on whose odds of
 * showing rise toward 100, a delayed random turn-off once turnOffTriggered is set, or an idle
 * toggle every timeMin to timeMax seconds. Progress is kept in the public fields themselves, which
 * the modes count down or up as they run.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 618

/// <summary>
/// Three modes, in priority order: flicker on (turningOn), flicker off (turningOff and
/// turnOffTriggered), else toggle at random intervals.
/// </summary>
public class OnOffFlicker : MonoBehaviour
{

    /// <summary>
    /// Selects an idle toggle of the Light component on this object; only idle mode reads it, and
    /// it is checked before isObject and isGround.
    /// </summary>
    public bool isLight;

    /// <summary>
    /// In idle mode, toggles this object's Renderer, or its Image when Start found no Renderer;
    /// hasLightChild and hasAudioChild add more targets.
    /// </summary>
    public bool isObject;

    /// <summary>
    /// Makes every mode act on the Renderer of the child named GroundVisuals instead of this
    /// object's own, and makes Start read GroundEdgeControl for caps.
    /// </summary>
    public bool isGround;

    /// <summary>
    /// Turn-on and turn-off switch the Camera component on this object; checked after isGround, and
    /// idle mode ignores it.
    /// </summary>
    public bool isCamera;

    /// <summary>
    /// Also drives the Audio child volume for non-ground, non-camera, non-text objects during
    /// on/off flicker.
    /// </summary>
    public bool hasLightChild;

    /// <summary>
    /// Needs a child named Audio with an AudioSource; flicker steps set its volume to 0 or 0.25,
    /// idle object toggles to 0 or 1.
    /// </summary>
    public bool hasAudioChild;

    /// <summary>
    /// Targets a UI Text on this object in turn-on and turn-off; checked after isGround and
    /// isCamera.
    /// </summary>
    public bool isMenuText;

    /// <summary>
    /// Only matters with isMenuText: the Text is then enabled only when
    /// GameControl.control.beatGame equals 1, otherwise left as it was.
    /// </summary>
    public bool isNewGamePlusText;

    /// <summary>
    /// Lower bound in seconds for each idle interval drawn once the timer runs out.
    /// </summary>
    public float timeMin;

    /// <summary>
    /// Upper bound in seconds for that interval, passed with timeMin to the float Random.Range.
    /// </summary>
    public float timeMax;

    /// <summary>
    /// Seconds left until the next idle toggle; a starting value of 0 toggles on the first idle
    /// step.
    /// </summary>
    public float timer;

    /// <summary>
    /// While true, FixedUpdate stays in turn-on mode even after the flicker ends, re-enabling the
    /// target every step.
    /// </summary>
    public bool turningOn;

    /// <summary>
    /// Chance in percent that a frame shows the object while turning on; at 100 it stays on.
    /// </summary>
    public float zeroToHundred;

    /// <summary>
    /// Percent per second; 50 means fully on after 2 seconds.
    /// </summary>
    public float speedZeroToHundred;

    /// <summary>
    /// Skips the random flicker in both directions: the progress value jumps to 100 on the first
    /// step after the delay.
    /// </summary>
    public bool instantOn;

    /// <summary>
    /// Holds the last turn-on roll, an integer from 0 to 99 stored as a float.
    /// </summary>
    public float flickerChoice;

    /// <summary>
    /// Seconds the target is held hidden before flickering starts; counts down by the fixed step
    /// until it is no longer above zero.
    /// </summary>
    public float turnOnDelay;

    /// <summary>
    /// Arms turn-off mode; read only when turningOn is false, and nothing happens until
    /// turnOffTriggered is also true.
    /// </summary>
    public bool turningOff;

    /// <summary>
    /// Starts the turn-off delay and flicker once turningOff is set; before that, the step makes no
    /// changes at all.
    /// </summary>
    public bool turnOffTriggered;

    /// <summary>
    /// Chance in percent that a turn-off step hides the target; at 100 it stays hidden.
    /// </summary>
    public float offZeroToHundred;

    /// <summary>
    /// Percent per second added to offZeroToHundred; 25 means fully off after 4 seconds of flicker.
    /// </summary>
    public float offSpeedZeroToHundred;

    /// <summary>
    /// Holds the last turn-off roll, an integer from 0 to 99 stored as a float.
    /// </summary>
    public float offFlickerChoice;

    /// <summary>
    /// Seconds the target is held shown after the trigger before the off flicker begins.
    /// </summary>
    public float turnOffDelay;

    /// <summary>
    /// Cached once in Start; when null, every change to a non-ground, non-camera, non-text target
    /// goes to the Image component instead.
    /// </summary>
    Renderer render;

    /// <summary>
    /// Reassigned in FixedUpdate but never read here.
    /// </summary>
    public Image StupidIrritatingImage;

    // Use this for initialization
    void Start()

    {

        // Ground edge caps get their own turn-on flicker with the same speed and delay, so they
        // appear with the ground.
        if (isGround)

        {

            // Ground objects must carry a GroundEdgeControl; its top and right flags decide which
            // caps get a flicker.
            if (GetComponent<GroundEdgeControl>().top)

            {

                // AddComponent gives the cap a new OnOffFlicker with default fields, so its
                // zeroToHundred starts at 0 and, with no flags set, it drives the cap's own
                // Renderer or Image.
                OnOffFlicker theTopFlicker = GetComponent<GroundEdgeControl>().topCap.AddComponent<OnOffFlicker>();

                theTopFlicker.turningOn = true;

                // Runs in Start, so these copy values after any inspector setup but before this
                // object's first FixedUpdate.
                theTopFlicker.speedZeroToHundred = gameObject.GetComponent<OnOffFlicker>().speedZeroToHundred;

                theTopFlicker.turnOnDelay = gameObject.GetComponent<OnOffFlicker>().turnOnDelay;

            }

            // The right cap is set up the same way as the top cap, with the same speed and delay.
            if (GetComponent<GroundEdgeControl>().right)

            {

                OnOffFlicker theRightFlicker = GetComponent<GroundEdgeControl>().rightCap.AddComponent<OnOffFlicker>();

                theRightFlicker.turningOn = true;

                theRightFlicker.speedZeroToHundred = gameObject.GetComponent<OnOffFlicker>().speedZeroToHundred;

                theRightFlicker.turnOnDelay = gameObject.GetComponent<OnOffFlicker>().turnOnDelay;

            }

        }

        if (hasAudioChild)

        {

            // Audio starts silent so it only sounds as the object flickers on.
            transform.Find("Audio").GetComponent<AudioSource>().volume = 0f;

        }

        // If there is no Renderer, the object is assumed to have a UI Image instead.
        render = gameObject.GetComponent<Renderer>();

    }
    /// <summary>
    /// One mode branch runs per fixed step and sets visibility directly rather than tracking it, so
    /// all timings use Time.fixedDeltaTime.
    /// </summary>
    void FixedUpdate()

    {

        // turningOn takes precedence; while it is set, turningOff and the random timer are
        // ignored.
        if (turningOn)

        {

            // During the delay the object is held hidden.
            if (turnOnDelay > 0f)

            {

                // During the ground delay only GroundVisuals is hidden; the object's own Renderer
                // is left alone.
                if (isGround)

                {

                    transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;

                }

                else if (isCamera)

                {

                    // Disabling the Camera component stops that camera from rendering while the
                    // object stays active.
                    gameObject.GetComponent<Camera>().enabled = false;

                }

                else if (isMenuText)

                {

                    gameObject.GetComponent<Text>().enabled = false;

                }

                else

                {

                    // Uses the implicit bool of a Unity object, which is false for null and for a
                    // destroyed Renderer.
                    if (render)

                    {

                        render.enabled = false;

                    }

                    else

                    {

                        gameObject.GetComponent<Image>().enabled = false;

                    }

                    StupidIrritatingImage = gameObject.GetComponent<Image>();

                }

                // With a 0.5 second delay and a 0.02 second fixed step, the target stays hidden
                // for about 25 steps.
                turnOnDelay -= Time.fixedDeltaTime;

            }

            else if (zeroToHundred < 100f)

            {

                // instantOn makes this frame's roll always show the object and ends the flicker
                // next step.
                if (instantOn)

                {

                    zeroToHundred = 100f;

                }

                // An int roll of 0 to 99 beats zeroToHundred with chance (100 - zeroToHundred)%;
                // at 30, about 70% of frames stay hidden.
                flickerChoice = Random.Range(0, 100);

                // The test is strict, so a roll equal to zeroToHundred shows the target; at 0,
                // only a roll of 0 shows it, 1% of steps.
                if (flickerChoice > zeroToHundred)

                {

                    if (isGround)

                    {

                        // Hidden frames for ground only touch GroundVisuals; ground objects ignore
                        // hasAudioChild.
                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;

                    }

                    else if (isCamera)

                    {

                        // The camera is switched off for this frame's hidden roll.
                        gameObject.GetComponent<Camera>().enabled = false;

                    }

                    else if (isMenuText)

                    {

                        gameObject.GetComponent<Text>().enabled = false;

                    }

                    else

                    {

                        // Same Renderer-or-Image choice as during the delay, based on the render
                        // cached in Start.
                        if (render)

                        {

                            render.enabled = false;

                        }

                        else

                        {

                            gameObject.GetComponent<Image>().enabled = false;

                        }

                        StupidIrritatingImage = gameObject.GetComponent<Image>();

                        // Only the generic branch mutes the Audio child; ground, camera and text
                        // targets never change volume here.
                        if (hasAudioChild)

                        {

                            transform.Find("Audio").GetComponent<AudioSource>().volume = 0f;

                        }

                    }

                }

                else

                {

                    if (isGround)

                    {

                        // Shown frames enable GroundVisuals again.
                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = true;

                    }

                    else if (isCamera)

                    {

                        // The camera comes back on for a shown roll.
                        gameObject.GetComponent<Camera>().enabled = true;

                    }

                    else if (isMenuText)

                    {

                        // New Game Plus text shows only once the game is beaten; it is never
                        // hidden here, only left off.
                        if (isNewGamePlusText == false)

                        {

                            gameObject.GetComponent<Text>().enabled = true;

                        }

                        else

                        {

                            // When beatGame is not 1 the Text keeps its state from the delay or
                            // hidden rolls, so it stays off.
                            if (GameControl.control.beatGame == 1)

                            {

                                gameObject.GetComponent<Text>().enabled = true;

                            }

                        }

                    }

                    else

                    {

                        // Enables whichever of Renderer or Image the hidden branch disabled.
                        if (render)

                        {

                            render.enabled = true;

                        }

                        else

                        {

                            gameObject.GetComponent<Image>().enabled = true;

                        }

                        StupidIrritatingImage = gameObject.GetComponent<Image>();

                        if (hasAudioChild)

                        {

                            // Shown flicker frames play the audio at a quarter volume, not at the
                            // full 1 the idle toggle uses.
                            transform.Find("Audio").GetComponent<AudioSource>().volume = .25f;

                        }

                    }

                }

                // Runs after the roll, so the last flicker frame can still be hidden before the
                // final branch settles it on.
                zeroToHundred += speedZeroToHundred * Time.fixedDeltaTime;

            }

            else

            {

                // Final turn-on state, applied again every step while turningOn stays true; audio
                // is not touched, so it keeps the 0 or 0.25 left by the last flicker step.
                if (isGround)

                {

                    transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = true;

                }

                else if (isCamera)

                {

                    gameObject.GetComponent<Camera>().enabled = true;

                }

                else if (isMenuText)

                {

                    // The same New Game Plus rule as in the flicker: shown only after beatGame
                    // reaches 1.
                    if (isNewGamePlusText == false)

                    {

                        gameObject.GetComponent<Text>().enabled = true;

                    }

                    else

                    {

                        if (GameControl.control.beatGame == 1)

                        {

                            gameObject.GetComponent<Text>().enabled = true;

                        }

                    }

                }

                else

                {

                    // The settled state of the generic target, reached once zeroToHundred is 100
                    // or more.
                    if (render)

                    {

                        render.enabled = true;

                    }

                    else

                    {

                        gameObject.GetComponent<Image>().enabled = true;

                    }

                    StupidIrritatingImage = gameObject.GetComponent<Image>();

                }

            }

        }

        else if (turningOff)

        {

            // turningOff waits for turnOffTriggered, set elsewhere; until then nothing changes.
            if (turnOffTriggered)

            {

                // The inverse of turn-on: shown during the delay, then hidden more often as
                // offZeroToHundred rises.
                if (turnOffDelay > 0f)

                {

                    // Mirrors the turn-on delay: the target is held shown, and audio volume is
                    // left as it is.
                    if (isGround)

                    {

                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = true;

                    }

                    else if (isCamera)

                    {

                        // The camera is kept on while the off delay runs.
                        gameObject.GetComponent<Camera>().enabled = true;

                    }

                    else if (isMenuText)

                    {

                        // The same New Game Plus rule as turn-on, written as one expression: the
                        // Text is shown unless it is New Game Plus text before beatGame is 1.
                        gameObject.GetComponent<Text>().enabled = isNewGamePlusText == false || GameControl.control.beatGame == 1;

                    }

                    else

                    {

                        // Holds the generic target shown through the delay, through Renderer or
                        // Image as cached.
                        if (render)

                        {

                            render.enabled = true;

                        }

                        else

                        {

                            gameObject.GetComponent<Image>().enabled = true;

                        }

                    }

                    // Counts down in the same fixed-step units as turnOnDelay.
                    turnOffDelay -= Time.fixedDeltaTime;

                }

                else if (offZeroToHundred < 100f)

                {

                    // instantOn also makes turn-off immediate.
                    if (instantOn)

                    {

                        offZeroToHundred = 100f;

                    }

                    // The same 0 to 99 roll; rolls above offZeroToHundred keep the target shown,
                    // so at 40 about 59% of steps still show it.
                    offFlickerChoice = Random.Range(0, 100);

                    if (offFlickerChoice > offZeroToHundred)

                    {

                        if (isGround)

                        {

                            // A roll above the threshold keeps GroundVisuals shown.
                            transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = true;

                        }

                        else if (isCamera)

                        {

                            gameObject.GetComponent<Camera>().enabled = true;

                        }

                        else if (isMenuText)

                        {

                            // A kept-shown frame applies the same New Game Plus test as the delay.
                            gameObject.GetComponent<Text>().enabled = isNewGamePlusText == false || GameControl.control.beatGame == 1;

                        }

                        else

                        {

                            if (render)

                            {

                                render.enabled = true;

                            }

                            else

                            {

                                gameObject.GetComponent<Image>().enabled = true;

                            }

                            // Volume here is the reverse of the visibility set alongside it,
                            // unlike turn-on where sound follows visibility.
                            if (hasAudioChild)

                            {

                                transform.Find("Audio").GetComponent<AudioSource>().volume = 0f;

                            }

                        }

                    }

                    else

                    {

                        // The hiding branch of the roll, taken more often as offZeroToHundred
                        // grows.
                        if (isGround)

                        {

                            transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;

                        }

                        else if (isCamera)

                        {

                            gameObject.GetComponent<Camera>().enabled = false;

                        }

                        else if (isMenuText)

                        {

                            // Hidden Text here ignores isNewGamePlusText; hiding needs no beatGame
                            // check.
                            gameObject.GetComponent<Text>().enabled = false;

                        }

                        else

                        {

                            // Disables whichever of Renderer or Image this object uses.
                            if (render)

                            {

                                render.enabled = false;

                            }

                            else

                            {

                                gameObject.GetComponent<Image>().enabled = false;

                            }

                            if (hasAudioChild)

                            {

                                transform.Find("Audio").GetComponent<AudioSource>().volume = .25f;

                            }

                        }

                    }

                    // With offSpeedZeroToHundred at 50 and a 0.02 second step, each step adds 1,
                    // so the flicker lasts about 100 steps from 0.
                    offZeroToHundred += offSpeedZeroToHundred * Time.fixedDeltaTime;

                }

                else

                {

                    // Final off state, applied again every step while turnOffTriggered stays true;
                    // audio keeps its last flicker value.
                    if (isGround)

                    {

                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;

                    }

                    else if (isCamera)

                    {

                        // The camera stays off once the flicker ends.
                        gameObject.GetComponent<Camera>().enabled = false;

                    }

                    else if (isMenuText)

                    {

                        gameObject.GetComponent<Text>().enabled = false;

                    }

                    else

                    {

                        // Keeps the generic target hidden for good through Renderer or Image.
                        if (render)

                        {

                            render.enabled = false;

                        }

                        else

                        {

                            gameObject.GetComponent<Image>().enabled = false;

                        }

                    }

                }

            }

        }

        else

        {

            // Idle mode: each time the timer runs out the state flips and a new interval is drawn.
            timer -= Time.fixedDeltaTime;

            // The new interval replaces the timer rather than adding to it, so any overshoot below
            // zero is dropped.
            if (timer <= 0f)

            {

                // The light, object and ground branches are exclusive in that order; a component
                // with none of those flags only redraws the timer.
                if (isLight)

                {

                    // Needs a Light on this object; the toggle reads its current state and sets
                    // the opposite.
                    if (gameObject.GetComponent<Light>().enabled)

                    {

                        gameObject.GetComponent<Light>().enabled = false;

                    }

                    else

                    {

                        gameObject.GetComponent<Light>().enabled = true;

                    }

                }

                else if (isObject)

                {

                    // The visual and the Spotlight child's Light each flip their own state, so if
                    // they start out of step they stay out of step.
                    if (hasLightChild)

                    {

                        if (render)

                        {

                            if (render.enabled)

                            {

                                render.enabled = false;

                            }

                            else

                            {

                                render.enabled = true;

                            }

                        }

                        else

                        {

                            // With no Renderer cached, the Image on this object is flipped
                            // instead.
                            if (gameObject.GetComponent<Image>().enabled)

                            {

                                gameObject.GetComponent<Image>().enabled = false;

                            }

                            else

                            {

                                gameObject.GetComponent<Image>().enabled = true;

                            }

                        }

                        // Needs a child named Spotlight with a Light component.
                        if (transform.Find("Spotlight").GetComponent<Light>().enabled)

                        {

                            transform.Find("Spotlight").GetComponent<Light>().enabled = false;

                        }

                        else

                        {

                            transform.Find("Spotlight").GetComponent<Light>().enabled = true;

                        }

                    }

                    else

                    {

                        // Audio is toggled only when hasLightChild is false; the light-child path
                        // never touches volume.
                        if (hasAudioChild)

                        {

                            // Only a volume of exactly 1 counts as on; any other value, such as
                            // 0.25 left by the flicker, switches to 1.
                            if (transform.Find("Audio").GetComponent<AudioSource>().volume == 1f)

                            {

                                transform.Find("Audio").GetComponent<AudioSource>().volume = 0f;

                            }

                            else

                            {

                                transform.Find("Audio").GetComponent<AudioSource>().volume = 1f;

                            }

                        }

                        // The visual toggle runs after the audio one and flips the Renderer or
                        // Image independently of the volume.
                        if (render)

                        {

                            if (render.enabled)

                            {

                                render.enabled = false;

                            }

                            else

                            {

                                render.enabled = true;

                            }

                        }

                        else

                        {

                            if (gameObject.GetComponent<Image>().enabled)

                            {

                                gameObject.GetComponent<Image>().enabled = false;

                            }

                            else

                            {

                                gameObject.GetComponent<Image>().enabled = true;

                            }

                        }

                    }

                }

                else if (isGround)

                {

                    // Ground flips the Renderer on its GroundVisuals child, the same target the
                    // turn-on and turn-off modes use.
                    if (transform.Find("GroundVisuals").GetComponent<Renderer>().enabled)

                    {

                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;

                    }

                    else

                    {

                        // GroundVisuals is turned back on when this toggle finds it disabled.
                        transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = true;

                    }

                }

                // The float overload of Random.Range includes both ends; with timeMin equal to
                // timeMax the interval is fixed.
                timer = Random.Range(timeMin, timeMax);

            }

        }

    }

}
