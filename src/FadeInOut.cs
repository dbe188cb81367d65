/*
 * Fades a material's alpha in or out over physics steps, for a plain renderer, a death-trigger
 * child, or a ground tile and its edge caps. Start sets the starting alpha and shader and, for
 * ground tiles, adds a new FadeInOut to the "GroundVisuals" child and to each cap that
 * GroundEdgeControl flags, copying this component's settings. FixedUpdate does nothing until
 * startFade is true, then counts down delayBeforeFade, then moves alpha by fadeSpeed times
 * fixedDeltaTime each step toward 0 or targetAlphaForFadeIn. A ground tile also sets startFade on
 * its caps' FadeInOut so they begin from its step, and backAndForth or fadeInThenOut turn the
 * direction around at the end.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour {

	public bool fadeIn;
	public bool fadeInThenOut;
	public float targetAlphaForFadeIn;
	public float fadeSpeed;
	public float delayBeforeFade;
	public bool startFade;
	public bool groundTile;
	public bool deathTrigger;
	public Shader diffuse;
	public Shader diffuseTransparent;
	public bool dontAutoFindShaders;
	public bool justUseCurrentShader;
	public bool backAndForth;
	public bool theTileTexture;
	public float currentAlpha;
	public GameObject theGroundVisuals;

	// Use this for initialization
	void Start () {
	
		// A target of 0 counts as unset, so a fade-in left at 0 climbs to full opacity (1) instead
		// of staying invisible.
		if ( targetAlphaForFadeIn == 0 )
		{
			targetAlphaForFadeIn = 1.0f;
		}

		if ( groundTile )
		{
			// Ground tiles need a direct child named "GroundVisuals"; without one, transform.Find
			// returns null and the .gameObject access throws.
			theGroundVisuals = transform.Find ( "GroundVisuals" ).gameObject;
		}

		if ( fadeIn ) {

			if ( groundTile )
			{

				// Ground tiles always take the Standard shader for both fields, whatever
				// dontAutoFindShaders or justUseCurrentShader say.
				diffuse = Shader.Find ( "Standard" );
				diffuseTransparent = Shader.Find ( "Standard" );

				// Any ForegroundTextureAlphaControl on the visuals is removed before a FadeInOut
				// is added to drive their alpha.
				if ( theGroundVisuals.GetComponent <ForegroundTextureAlphaControl>() != null )
				{
					Destroy ( theGroundVisuals.GetComponent <ForegroundTextureAlphaControl>() );
				}

			// The added component keeps groundTile and deathTrigger false, so its own Start takes
			// the plain-renderer branch and fades the visuals' renderer through its own
			// currentAlpha.
			FadeInOut theGroundFade = theGroundVisuals.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;			
			theGroundFade.diffuse = diffuse;
			theGroundFade.diffuseTransparent = diffuseTransparent;
			theGroundFade.fadeIn = fadeIn;
			theGroundFade.fadeSpeed = fadeSpeed;
			theGroundFade.delayBeforeFade = delayBeforeFade;
			theGroundFade.startFade = startFade;
			theGroundFade.currentAlpha = currentAlpha;

			// The visuals get the transparent shader and alpha 0 at once, so the tile is invisible
			// from its first frame until the fade starts.
			theGroundVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
				
			currentAlpha = 0.0f;
			Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
			color.a = currentAlpha;
			theGroundVisuals.GetComponent <Renderer>().material.color = color;

					// Needs a GroundEdgeControl on this object. Each flagged side's cap loses its
					// ForegroundTextureAlphaControl and gets a FadeInOut running 0.25 faster; with
					// fadeSpeed 1 a cap climbs 1.25 alpha per second and reaches 1 in 0.8 s
					// instead of 1 s.
					if ( GetComponent <GroundEdgeControl>().top )
					{
						Destroy ( GetComponent <GroundEdgeControl>().topCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapFade = GetComponent <GroundEdgeControl>().topCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						topCapFade.diffuse = diffuse;
						topCapFade.diffuseTransparent = diffuseTransparent;
						topCapFade.fadeIn = fadeIn;
						topCapFade.fadeSpeed = fadeSpeed + 0.25f;
						topCapFade.delayBeforeFade = delayBeforeFade;
						topCapFade.startFade = startFade;
					}

					if ( GetComponent <GroundEdgeControl>().right )
					{
						Destroy ( GetComponent <GroundEdgeControl>().rightCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut rightCapFade = GetComponent <GroundEdgeControl>().rightCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						rightCapFade.diffuse = diffuse;
						rightCapFade.diffuseTransparent = diffuseTransparent;
						rightCapFade.fadeIn = fadeIn;
						rightCapFade.fadeSpeed = fadeSpeed + 0.25f;
						rightCapFade.delayBeforeFade = delayBeforeFade;
						rightCapFade.startFade = startFade;
					}

					if ( GetComponent <GroundEdgeControl>().left )
					{
						Destroy ( GetComponent <GroundEdgeControl>().leftCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut leftCapFade = GetComponent <GroundEdgeControl>().leftCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						leftCapFade.diffuse = diffuse;
						leftCapFade.diffuseTransparent = diffuseTransparent;
						leftCapFade.fadeIn = fadeIn;
						leftCapFade.fadeSpeed = fadeSpeed + 0.25f;
						leftCapFade.delayBeforeFade = delayBeforeFade;
						leftCapFade.startFade = startFade;
					} 

					if ( GetComponent <GroundEdgeControl>().bottom )
					{
						Destroy ( GetComponent <GroundEdgeControl>().bottomCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut bottomCapFade = GetComponent <GroundEdgeControl>().bottomCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						bottomCapFade.diffuse = diffuse;
						bottomCapFade.diffuseTransparent = diffuseTransparent;
						bottomCapFade.fadeIn = fadeIn;
						bottomCapFade.fadeSpeed = fadeSpeed + 0.25f;
						bottomCapFade.delayBeforeFade = delayBeforeFade;
						bottomCapFade.startFade = startFade;
					} 

					// A corner end cap is only set up when both sides that meet at that corner are
					// flagged, here right and top.
					if ( GetComponent <GroundEdgeControl>().right && GetComponent <GroundEdgeControl>().top )
					{
						Destroy ( GetComponent <GroundEdgeControl>().topCapEndRight.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapEndRightFade = GetComponent <GroundEdgeControl>().topCapEndRight.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						topCapEndRightFade.diffuse = diffuse;
						topCapEndRightFade.diffuseTransparent = diffuseTransparent;
						topCapEndRightFade.fadeIn = fadeIn;
						topCapEndRightFade.fadeSpeed = fadeSpeed + 0.25f;
						topCapEndRightFade.delayBeforeFade = delayBeforeFade;
						topCapEndRightFade.startFade = startFade;
					}

					if ( GetComponent <GroundEdgeControl>().left && GetComponent <GroundEdgeControl>().top )
					{
						Destroy ( GetComponent <GroundEdgeControl>().topCapEndLeft.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapEndLeftFade = GetComponent <GroundEdgeControl>().topCapEndLeft.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
						topCapEndLeftFade.diffuse = diffuse;
						topCapEndLeftFade.diffuseTransparent = diffuseTransparent;
						topCapEndLeftFade.fadeIn = fadeIn;
						topCapEndLeftFade.fadeSpeed = fadeSpeed + 0.25f;
						topCapEndLeftFade.delayBeforeFade = delayBeforeFade;
						topCapEndLeftFade.startFade = startFade;
					}

			}
			else if ( deathTrigger ) {
				// The child "DeathTriggerVisuals" takes the transparent shader and this object's
				// own renderer color with alpha set to 0.
				GameObject deathVisuals = transform.Find ( "DeathTriggerVisuals" ).gameObject;
				deathVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
				Color deathColor = GetComponent <Renderer>().material.color;
				deathColor.a = 0.0f;
				deathVisuals.GetComponent <Renderer>().material.color = deathColor;

			} else {

				// Shaders are only looked up when neither flag is set; otherwise the ones assigned
				// in the inspector are used.
				if ( !dontAutoFindShaders && !justUseCurrentShader )
				{
					diffuse = Shader.Find ( "Standard" );
					diffuseTransparent = Shader.Find ( "Standard" );
				}

				// With justUseCurrentShader the material keeps whatever shader it already has, and
				// only its alpha is changed.
				if ( !justUseCurrentShader )
				{
					GetComponent <Renderer>().material.shader = diffuseTransparent;
				}

				currentAlpha = 0.0f;
				Color color = GetComponent <Renderer>().material.color;
				color.a = currentAlpha;
				GetComponent <Renderer>().material.color = color;
			}

		} else {

			// Fade-out setup: objects start fully opaque (alpha 1) and fade down once started.
			if ( !dontAutoFindShaders )
			{
				diffuse = Shader.Find ( "Standard" );
				diffuseTransparent = Shader.Find ( "Standard" );
			}

			if ( !groundTile )
			{

				if ( !justUseCurrentShader )
				{
					GetComponent <Renderer>().material.shader = diffuseTransparent;
				}

				currentAlpha = 1.0f;
				Color color = GetComponent <Renderer>().material.color;
				color.a = currentAlpha;
				GetComponent <Renderer>().material.color = color;
			}

			// Same child and cap setup as the fade-in case, except the visuals start at alpha 1
			// instead of 0.
			if ( groundTile )
			{

				diffuse = Shader.Find ( "Standard" );
				diffuseTransparent = Shader.Find ( "Standard" );

				if ( theGroundVisuals.GetComponent <ForegroundTextureAlphaControl>() != null )
				{
					Destroy ( theGroundVisuals.GetComponent <ForegroundTextureAlphaControl>() );
				}

				FadeInOut theGroundFade = theGroundVisuals.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;			
				theGroundFade.diffuse = diffuse;
				theGroundFade.diffuseTransparent = diffuseTransparent;
				theGroundFade.fadeIn = fadeIn;
				theGroundFade.fadeSpeed = fadeSpeed;
				theGroundFade.delayBeforeFade = delayBeforeFade;
				theGroundFade.startFade = startFade;
				theGroundFade.currentAlpha = currentAlpha;

				theGroundVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
				
				currentAlpha = 1.0f;
				Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
				color.a = currentAlpha;
				theGroundVisuals.GetComponent <Renderer>().material.color = color;

				// Caps are added with the same rules as in the fade-in setup, including the +0.25
				// speed and the corner caps that need two sides.
				if ( GetComponent <GroundEdgeControl>().top )
				{
					Destroy ( GetComponent <GroundEdgeControl>().topCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapFade = GetComponent <GroundEdgeControl>().topCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					topCapFade.diffuse = diffuse;
					topCapFade.diffuseTransparent = diffuseTransparent;
					topCapFade.fadeIn = fadeIn;
					topCapFade.fadeSpeed = fadeSpeed + 0.25f;
					topCapFade.delayBeforeFade = delayBeforeFade;
					topCapFade.startFade = startFade;
				}

				if ( GetComponent <GroundEdgeControl>().right )
				{
					Destroy ( GetComponent <GroundEdgeControl>().rightCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut rightCapFade = GetComponent <GroundEdgeControl>().rightCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					rightCapFade.diffuse = diffuse;
					rightCapFade.diffuseTransparent = diffuseTransparent;
					rightCapFade.fadeIn = fadeIn;
					rightCapFade.fadeSpeed = fadeSpeed + 0.25f;
					rightCapFade.delayBeforeFade = delayBeforeFade;
					rightCapFade.startFade = startFade;
				}

				if ( GetComponent <GroundEdgeControl>().left )
				{
					Destroy ( GetComponent <GroundEdgeControl>().leftCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut leftCapFade = GetComponent <GroundEdgeControl>().leftCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					leftCapFade.diffuse = diffuse;
					leftCapFade.diffuseTransparent = diffuseTransparent;
					leftCapFade.fadeIn = fadeIn;
					leftCapFade.fadeSpeed = fadeSpeed + 0.25f;
					leftCapFade.delayBeforeFade = delayBeforeFade;
					leftCapFade.startFade = startFade;
				} 

				if ( GetComponent <GroundEdgeControl>().bottom )
				{
					Destroy ( GetComponent <GroundEdgeControl>().bottomCap.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut bottomCapFade = GetComponent <GroundEdgeControl>().bottomCap.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					bottomCapFade.diffuse = diffuse;
					bottomCapFade.diffuseTransparent = diffuseTransparent;
					bottomCapFade.fadeIn = fadeIn;
					bottomCapFade.fadeSpeed = fadeSpeed + 0.25f;
					bottomCapFade.delayBeforeFade = delayBeforeFade;
					bottomCapFade.startFade = startFade;
				} 

				if ( GetComponent <GroundEdgeControl>().right && GetComponent <GroundEdgeControl>().top )
				{
					Destroy ( GetComponent <GroundEdgeControl>().topCapEndRight.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapEndRightFade = GetComponent <GroundEdgeControl>().topCapEndRight.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					topCapEndRightFade.diffuse = diffuse;
					topCapEndRightFade.diffuseTransparent = diffuseTransparent;
					topCapEndRightFade.fadeIn = fadeIn;
					topCapEndRightFade.fadeSpeed = fadeSpeed + 0.25f;
					topCapEndRightFade.delayBeforeFade = delayBeforeFade;
					topCapEndRightFade.startFade = startFade;
				}

				if ( GetComponent <GroundEdgeControl>().left && GetComponent <GroundEdgeControl>().top )
				{
					Destroy ( GetComponent <GroundEdgeControl>().topCapEndLeft.GetComponent <ForegroundTextureAlphaControl>() );
					FadeInOut topCapEndLeftFade = GetComponent <GroundEdgeControl>().topCapEndLeft.gameObject.AddComponent(typeof(FadeInOut)) as FadeInOut;
					topCapEndLeftFade.diffuse = diffuse;
					topCapEndLeftFade.diffuseTransparent = diffuseTransparent;
					topCapEndLeftFade.fadeIn = fadeIn;
					topCapEndLeftFade.fadeSpeed = fadeSpeed + 0.25f;
					topCapEndLeftFade.delayBeforeFade = delayBeforeFade;
					topCapEndLeftFade.startFade = startFade;
				}

			}

		}
	}

	/// <summary>
	/// All fading runs here, so its rate follows physics time (fixedDeltaTime) and not the frame
	/// rate.
	/// </summary>
	void FixedUpdate () {

		// Until startFade is set, a waiting fade-in ground tile forces its visuals back to the
		// transparent shader and alpha 0 on every step.
		if ( fadeIn && !startFade && groundTile )
		{
			theGroundVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
			Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
			color.a = 0.0f;
			theGroundVisuals.GetComponent <Renderer>().material.color = color;
		}
	
		if ( startFade )
		{
			// The delay is in seconds of physics time. With 0.5 and a fixedDeltaTime of 0.02 it
			// takes 25 steps, and alpha only starts changing on the step after the delay drops to
			// 0 or below.
			if ( delayBeforeFade > 0 )
			{
				delayBeforeFade -= Time.fixedDeltaTime;
			}

			else if ( !fadeIn )
			{
				if ( groundTile )
				{
					// Ground tiles read alpha from the visuals' material, not from currentAlpha.
					// Stepping stops once it is 0 or below, so the last step can leave it slightly
					// negative.
					if ( theGroundVisuals.GetComponent <Renderer>().material.color.a > 0 )
					{		
						Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
						color.a -= ( fadeSpeed * Time.fixedDeltaTime );
						theGroundVisuals.GetComponent <Renderer>().material.color = color;
					}
						
					// While fading out, only the top and bottom caps are started; the flag is set
					// again on every step, which has no further effect.
					if ( GetComponent <GroundEdgeControl>().top )
					{
						GetComponent <GroundEdgeControl>().topCap.GetComponent <FadeInOut>().startFade = true;
					}
						
					if ( GetComponent <GroundEdgeControl>().bottom )
					{
						GetComponent <GroundEdgeControl>().bottomCap.GetComponent <FadeInOut>().startFade = true;
					}

				}
				else if ( currentAlpha > 0 )
				{
				
					// For example, fadeSpeed 2 with fixedDeltaTime 0.02 takes 0.04 off each step,
					// so 1 reaches 0 in 25 steps. An overshoot below 0 is corrected by the final
					// else, which pins alpha at 0 unless backAndForth is set.
					Color color = GetComponent <Renderer>().material.color;

					currentAlpha -= ( fadeSpeed * Time.fixedDeltaTime );
					color.a = currentAlpha;
				
					GetComponent <Renderer>().material.color = color;

				}

				else if ( backAndForth )
				{
					// Only the direction changes here; on the next step the fade-in branch climbs
					// from the current alpha, so the object keeps going back and forth while
					// startFade stays true.
					fadeIn = true;
				}

				else
				{
					Color color = GetComponent <Renderer>().material.color;
					currentAlpha = 0.0f;
					color.a = currentAlpha;
					GetComponent <Renderer>().material.color = color;

				}

			}

			else 
			{
				if ( groundTile )
				{
					// The transparent shader is set again on every step. Once alpha reaches 1 it
					// is clamped there and the visuals switch to the diffuse shader.
					theGroundVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
					if ( theGroundVisuals.GetComponent <Renderer>().material.color.a < 1 )
					{		
						Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
						color.a += ( fadeSpeed * Time.fixedDeltaTime );
						theGroundVisuals.GetComponent <Renderer>().material.color = color;
					} else {
						Color color = theGroundVisuals.GetComponent <Renderer>().material.color;
						color.a = 1.0f;
						theGroundVisuals.GetComponent <Renderer>().material.color = color;
						theGroundVisuals.GetComponent <Renderer>().material.shader = diffuse;
					}

					// If startFade was false at Start, each cap only starts here, then counts down
					// its own copy of delayBeforeFade, so it begins fading that long after the
					// tile.
					if ( GetComponent <GroundEdgeControl>().top )
					{
						GetComponent <GroundEdgeControl>().topCap.GetComponent <FadeInOut>().startFade = true;
					}

					if ( GetComponent <GroundEdgeControl>().right )
					{
						GetComponent <GroundEdgeControl>().rightCap.GetComponent <FadeInOut>().startFade = true;
					}

					if ( GetComponent <GroundEdgeControl>().left )
					{
						GetComponent <GroundEdgeControl>().leftCap.GetComponent <FadeInOut>().startFade = true;
					}

					if ( GetComponent <GroundEdgeControl>().bottom )
					{
						GetComponent <GroundEdgeControl>().bottomCap.GetComponent <FadeInOut>().startFade = true;
					}

					if ( GetComponent <GroundEdgeControl>().right && GetComponent <GroundEdgeControl>().top )
					{
						GetComponent <GroundEdgeControl>().topCapEndRight.GetComponent <FadeInOut>().startFade = true;
					}

					if ( GetComponent <GroundEdgeControl>().left && GetComponent <GroundEdgeControl>().top )
					{
						GetComponent <GroundEdgeControl>().topCapEndLeft.GetComponent <FadeInOut>().startFade = true;
					}
				}
				else if ( deathTrigger ) {
					// The child is looked up by name on every step. Alpha is clamped at 1, and the
					// shader stays transparent.
					GameObject deathVisuals = transform.Find ( "DeathTriggerVisuals" ).gameObject;
					deathVisuals.GetComponent <Renderer>().material.shader = diffuseTransparent;
					if ( deathVisuals.GetComponent <Renderer>().material.color.a < 1 )
					{
						Color color = deathVisuals.GetComponent <Renderer>().material.color;
						color.a += ( fadeSpeed * Time.fixedDeltaTime );
						deathVisuals.GetComponent <Renderer>().material.color = color;
					} else {
						Color color = deathVisuals.GetComponent <Renderer>().material.color;
						color.a = 1.0f;
						deathVisuals.GetComponent <Renderer>().material.color = color;
					}
				} else if ( currentAlpha < targetAlphaForFadeIn )
				{
					// For example, a target of 0.6 with fadeSpeed 1 and fixedDeltaTime 0.02 climbs
					// 0.02 per step and gets there in about 30 steps. A small overshoot is
					// possible on the last step.
					Color color = GetComponent <Renderer>().material.color;
					currentAlpha += ( fadeSpeed * Time.fixedDeltaTime );
					color.a = currentAlpha;
					
					GetComponent <Renderer>().material.color = color;
				} else if ( backAndForth ) {
					// Only the direction flips. The fade-out branch then takes alpha back down to
					// 0, and the fade-in branch climbs again after that.
					fadeIn = false;
				} else if ( fadeInThenOut )
				{
					// After this one flip fadeIn stays false. When alpha reaches 0 without
					// backAndForth, the final fade-out branch holds it at 0, so the object fades
					// in once and then out once.
					fadeIn = false;
				} else {
					// With no flag set, alpha is pinned at the target on every later step, which
					// removes any overshoot from the last increment.
					Color color = GetComponent <Renderer>().material.color;
					currentAlpha = targetAlphaForFadeIn;
					color.a = currentAlpha;
					GetComponent <Renderer>().material.color = color;
				}
			}
		}
	}
}
