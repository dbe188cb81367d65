/*
 * Moves a renderer's material texture offsets during each physics step. FixedUpdate runs several
 * independent effects in a fixed order: timed scrolling of "_MainTex", scrolling of a "_Mask"
 * offset that can snap the main texture back, random stutter jumps, and either an eased one-unit
 * scroll or a ramped idle scroll. Later blocks in a step act on offsets already changed by earlier
 * ones, and the eased scroll writes an absolute position that replaces that step's earlier
 * "_MainTex" changes. The public Scroll methods only arm the eased scroll, which FixedUpdate then
 * carries out over scrollTime seconds.
 */
using UnityEngine;

public class TextureScroll : MonoBehaviour {

	public float xScrollSpeed;
	public float yScrollSpeed;

	public float scrollDelay;
	public float stopScrollAfterXSeconds;

	public bool stutter;
	public float stutterTimerMin;
	public float stutterTimerMax;
	public float stutterTimer;

	public float startXOffset;
	public float stutterAmountMin;
	public float stutterAmountMax;
	public float stutterOnXAmount;
	public float startYOffset;
	public float stutterOnYAmount;

	public bool scrollCullingMask;
	public float xCullingScrollSpeed;
	public float yCullingScrollSpeed;
	public bool xResetMainTextureScrollWhenInvis;
	public bool yResetMainTextureScrollWhenInvis;

	public bool scrollStart;
	public float scrollTime;
	public float scrollTimePassed;
	public float scrollTimeRatio;
	public Vector2 scrollStartPos;
	public Vector2 scrollStopPos;
	public float idleScrollSpeedX;
	public float idleScrollSpeedY;
	/// <summary>
	/// Start at 0 and grow by rampUpToIdleScrollSpeed per second until the idle targets are
	/// reached.
	/// </summary>
	private float currentIdleScrollSpeedX;
	private float currentIdleScrollSpeedY;
	public float idleScrollDelay;
	public float rampUpToIdleScrollSpeed;

	// Use this for initialization
	void Start () {
		// gets the intial start position of the texture to use in the scrolling
		startXOffset =  gameObject.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x;
		startYOffset =  gameObject.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y;

		currentIdleScrollSpeedX = 0;
		currentIdleScrollSpeedY = 0;
	}
	
	void FixedUpdate () {
		//scrolls through the main texture with x and y as the scroll speed
		if (xScrollSpeed != 0 || yScrollSpeed != 0)
		{
			// The delay counts down first, then scrolling lasts stopScrollAfterXSeconds. Both
			// timers only run while at least one scroll speed is nonzero.
			if (scrollDelay > 0){
				scrollDelay -= Time.fixedDeltaTime;
			}
			else if (stopScrollAfterXSeconds > 0){
				gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(gameObject.GetComponent<Renderer>().material.mainTextureOffset.x + xScrollSpeed * Time.fixedDeltaTime, gameObject.GetComponent<Renderer>().material.mainTextureOffset.y + yScrollSpeed * Time.fixedDeltaTime));

				stopScrollAfterXSeconds -= Time.fixedDeltaTime;
			}

		}
		if (scrollCullingMask)
		{
			// The mask offset grows without bound unless a reset flag below wraps it. For example,
			// at 0.5 per second with a 0.02 step it gains 0.01 per step and passes 1 after about
			// 100 steps.
			gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_Mask", new Vector2(gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").x + xCullingScrollSpeed * Time.fixedDeltaTime, gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").y + yCullingScrollSpeed * Time.fixedDeltaTime));

			// When the mask passes 1 on this axis, it wraps to 0 and the main texture's matching
			// axis returns to the offset captured in Start.
			if (xResetMainTextureScrollWhenInvis){
				if (gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").x > 1){
					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_Mask", new Vector2(0, gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").y));
					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(startXOffset, gameObject.GetComponent<Renderer>().material.mainTextureOffset.y));
				}
			}
			if (yResetMainTextureScrollWhenInvis){
				if (gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").y > 1){
					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_Mask", new Vector2(gameObject.GetComponent<Renderer>().material.GetTextureOffset("_Mask").x, 0));
					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(gameObject.GetComponent<Renderer>().material.mainTextureOffset.x, startYOffset));
				}
			}
		}

		if (stutter)
		{
			if(stutterTimer > 0){
				stutterTimer -= Time.fixedDeltaTime;
			}
			else{
				// Only x is compared, so the stutter alternates: a displaced texture snaps back to
				// the start offset, and one already at the start jumps by fresh random amounts.
				if(gameObject.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != startXOffset){
					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(startXOffset, startYOffset));
				}
				else{
					stutterOnXAmount = Random.Range(stutterAmountMin, stutterAmountMax);
					stutterOnYAmount = Random.Range(stutterAmountMin, stutterAmountMax);

					gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(startXOffset + stutterOnXAmount, startYOffset + stutterOnYAmount));
				}

				// Each snap or jump waits a new random interval before the next one.
				stutterTimer = Random.Range(stutterTimerMin, stutterTimerMax);
			}
		}

		if (scrollStart)
		{
			if (scrollTimePassed < scrollTime){
				scrollTimePassed += Time.fixedDeltaTime;
				
				// Each step uses the ratio computed at the end of the previous step.
				// Mathf.SmoothStep clamps that ratio to 0..1, so overshooting scrollTime cannot
				// move the texture past scrollStopPos.
				GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(Mathf.SmoothStep(scrollStartPos.x, scrollStopPos.x, scrollTimeRatio), Mathf.SmoothStep(scrollStartPos.y, scrollStopPos.y, scrollTimeRatio)));
			}
			else{
				// Clamping here makes the ratio below exactly 1 once the eased scroll has ended.
				scrollTimePassed = scrollTime;
				
				GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(Mathf.SmoothStep(scrollStartPos.x, scrollStopPos.x, scrollTimeRatio), Mathf.SmoothStep(scrollStartPos.y, scrollStopPos.y, scrollTimeRatio)));
				
				scrollStart = false;
			}
			
			scrollTimeRatio = scrollTimePassed/scrollTime;
		}
		else if (idleScrollDelay <= 0)
		{
			// Idle scrolling only runs while no eased scroll is active and idleScrollDelay has run
			// out.
			gameObject.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(gameObject.GetComponent<Renderer>().material.mainTextureOffset.x + currentIdleScrollSpeedX * Time.fixedDeltaTime, gameObject.GetComponent<Renderer>().material.mainTextureOffset.y + currentIdleScrollSpeedY * Time.fixedDeltaTime));

			// Only the x speed is checked, so y grows at the same rate until x reaches its target.
			// Then both snap to their targets. For example, a ramp of 0.5 with a 0.02 step adds
			// 0.01 per step and reaches an x target of 0.1 in about 10 steps.
			if (currentIdleScrollSpeedX < idleScrollSpeedX){
				currentIdleScrollSpeedX += rampUpToIdleScrollSpeed * Time.fixedDeltaTime;
				currentIdleScrollSpeedY += rampUpToIdleScrollSpeed * Time.fixedDeltaTime;
			}
			else{
				currentIdleScrollSpeedX = idleScrollSpeedX;
				currentIdleScrollSpeedY = idleScrollSpeedY;
			}
		}
		else
		{
			idleScrollDelay -= Time.fixedDeltaTime;
		}
	}

	/// <summary>
	/// The target is one full texture repeat to the right of the current offset. Resetting
	/// scrollTimePassed restarts the easing even if a scroll is already under way.
	/// </summary>
	public void ScrollToTheRight() {
		scrollStartPos = GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		scrollStopPos = new Vector2(GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x + 1, GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y);
		scrollTimePassed = 0;
		scrollStart = true;
	}

	public void ScrollToTheLeft() {
		scrollStartPos = GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		scrollStopPos = new Vector2(GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x - 1, GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y);
		scrollTimePassed = 0;
		scrollStart = true;
	}

	public void ScrollDown() {
		scrollStartPos = GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		scrollStopPos = new Vector2(GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y - 1);
		scrollTimePassed = 0;
		scrollStart = true;
	}

	public void ScrollUp() {
		scrollStartPos = GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		scrollStopPos = new Vector2(GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y + 1);
		scrollTimePassed = 0;
		scrollStart = true;
	}
}
