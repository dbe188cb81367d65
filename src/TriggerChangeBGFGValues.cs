/*
 * When the player enters, writes new background and foreground depths into the player's
 * SinglePlayerWrap, can flip its inForeground flag and, in the run-once mode, can swap or clear
 * the flags on listed ground tiles. It then calls ChangeLightCopyDistances and moves and rescales
 * every camera child named OnCamDetector to sit at a fixed offset from the new depth.
 * onlyTriggerOnce picks between a branch guarded by triggered and one that runs on every entry;
 * the second repeats the first except for the ground tiles. The depths are written first because
 * the detector pass reads them.
 */
using UnityEngine;

public class TriggerChangeBGFGValues : MonoBehaviour {
	/// <summary>
	/// Copied into the player's BGZ on entry; detectors with fgbgNumber 2 then sit at this depth
	/// plus an offset and are scaled by a table keyed on it.
	/// </summary>
	public float changeBGTo;
	/// <summary>
	/// Copied into FGZ; detectors with fgbgNumber 1 follow it the same way, so their scale changes
	/// only when it equals a table entry exactly.
	/// </summary>
	public float changeFGTo;
	/// <summary>
	/// Inverts inForeground on each run rather than setting it, so the outcome depends on the
	/// player's current state.
	/// </summary>
	public bool changeFGBGStatus;
	/// <summary>
	/// True selects the run-once branch, the only one that applies the ground tile changes; false
	/// reruns the player changes on every entry.
	/// </summary>
	public bool onlyTriggerOnce;
	/// <summary>
	/// Set at the end of the run-once branch and never cleared, so later entries do nothing in that
	/// mode.
	/// </summary>
	public bool triggered;
	/// <summary>
	/// Every entry must hold a GroundEdgeControl; an empty array skips the tile step.
	/// </summary>
	public GameObject[] groundTilesToChangeFGBGStatus;
	/// <summary>
	/// Checked before turnOffGroundTileFGBGStatus, so when both are true only the toggle happens.
	/// </summary>
	public bool toggleGroundTileFGBGStatus;
	public bool turnOffGroundTileFGBGStatus;
	void Start(){
	}
	/// <summary>
	/// Unity calls this when another collider enters this trigger; anything not tagged Player is
	/// ignored in both modes and does not use up the run-once trigger.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(onlyTriggerOnce) {
			if(!triggered) {
				if(other.gameObject.tag == "Player"){
					// Both depths are replaced outright, not offset, before anything reads them.
					other.gameObject.GetComponent<SinglePlayerWrap>().BGZ = changeBGTo;
					other.gameObject.GetComponent<SinglePlayerWrap>().FGZ = changeFGTo;
					if(changeFGBGStatus){
						// The flip reads and writes the same field, so two run-once triggers with
						// this flag set return the player to its starting side.
						if(other.gameObject.GetComponent<SinglePlayerWrap>().inForeground){
							other.gameObject.GetComponent<SinglePlayerWrap>().inForeground = false; 
						} else {
							other.gameObject.GetComponent<SinglePlayerWrap>().inForeground = true;
						}
					}
					if(groundTilesToChangeFGBGStatus.Length > 0){
						for(int i = 0; i < groundTilesToChangeFGBGStatus.Length; i++){
							// A foreground tile becomes background only and a background tile
							// becomes foreground only; a tile with both flags ends as background
							// only, and one with neither is left as is.
							if(toggleGroundTileFGBGStatus){
								if(groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().foregroundTile){
									groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().foregroundTile = false;
									groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().backgroundTile = true;
								} else if(groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().backgroundTile){
									groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().backgroundTile = false;
									groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().foregroundTile = true;
								}
							} else if(turnOffGroundTileFGBGStatus){
								// Clearing both flags leaves the tile as neither foreground nor
								// background.
								groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().foregroundTile = false;
								groundTilesToChangeFGBGStatus[i].GetComponent<GroundEdgeControl>().backgroundTile = false;
							}
						}
					}
					// Runs after BGZ and FGZ are replaced, so any use it makes of them gets the
					// new values.
					other.gameObject.GetComponent<SinglePlayerWrap>().ChangeLightCopyDistances();
					// Enumerating a Transform visits only its direct children, so detectors nested
					// deeper under the camera are not updated.
					foreach(Transform child in other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform){
						// Every direct child with this exact name is handled, not just the first.
						if(child.gameObject.name == "OnCamDetector"){
							// fgbgNumber 1 ties the detector to FGZ and 2 to BGZ; a detector with
							// any other number is left where it is.
							if(child.GetComponent<OnCamDetector>().fgbgNumber == 1){
								GameObject theWatermark;
								// The Watermark object is looked up by name again for each
								// matching detector and must exist for the checks below to run.
								theWatermark = GameObject.Find("Watermark");
								// The wider offset applies only when supportingSixteenTen is on
								// and either devToolSixteenTenIsOn or sixteenTenMonitor is on:
								// with FGZ at -50 the detector's local z becomes 100 in that case
								// and 85 otherwise, while x and y are kept.
								if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
									// Either flag alone is enough to select the wider offset.
									if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
										child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 150f);
									} else {
										child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 135f);
									}
								} else {
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 135f);
								}
								// Scale is looked up by exact equality on FGZ, which can match
								// because FGZ was just copied from changeFGTo; a value missing
								// from the chain leaves the previous scale in place. The z scale
								// is 2 in every table.
								if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
									if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
										// FGZ -75 gives 31.2 by 17.5 here, while the standard
										// table gives 27.7 by 15.7.
										if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
											child.transform.localScale = new Vector3(31.2f, 17.5f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
											child.transform.localScale = new Vector3(41.75f, 23.5f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
											child.transform.localScale = new Vector3(48f, 27f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -25f){
											child.transform.localScale = new Vector3(53f, 29.5f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
											// FGZ 0 gives 62.7 by 35.2 in all three tables, so
											// only nonzero depths differ between modes.
											child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
											// This table lists -25 but not 100; FGZ 25 gives 73.5
											// by 41.1 here versus 74.5 by 42 in the other two
											// tables.
											child.transform.localScale = new Vector3(73.5f, 41.1f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
											child.transform.localScale = new Vector3(83.75f, 47f, 2f);
										}
									} else {
										// Sixteen-ten support without an active sixteen-ten mode
										// uses the same table as the unsupported case below, with
										// 100 and without -25.
										if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
											child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
											child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
											child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
											child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
											child.transform.localScale = new Vector3(74.5f, 42f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
											child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
										} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 100f){
											child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
										}
									}
								} else {
									// Without sixteen-ten support the monitor flags are not
									// consulted at all.
									if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
										child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
										child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
										child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
										child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
										child.transform.localScale = new Vector3(74.5f, 42f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
										child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 100f){
										child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
									}
								}
							} else if(child.GetComponent<OnCamDetector>().fgbgNumber == 2){
								GameObject theWatermark;
								theWatermark = GameObject.Find("Watermark");
								if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
									if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
										// Same offset choice as the foreground detector, applied
										// to BGZ; BGZ -75 yields z 75 here and 60 otherwise.
										child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 150f);
									} else {
										child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 135f);
									}
								} else {
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 135f);
								}
								if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
									if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
                        				// Sixteen-ten scale table for the background detector,
                        				// identical in keys and values to the foreground one.
                        				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                        					child.transform.localScale = new Vector3(31.2f, 17.5f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                        					child.transform.localScale = new Vector3(41.75f, 23.5f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                        					child.transform.localScale = new Vector3(48f, 27f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -25f){
                        					// BGZ -25 gives 53 by 29.5 in sixteen-ten mode only.
                        					child.transform.localScale = new Vector3(53f, 29.5f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                        					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                        					child.transform.localScale = new Vector3(73.5f, 41.1f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                        					child.transform.localScale = new Vector3(83.75f, 47f, 2f);
                        				}
									} else {
                        				// Standard table again, reached when sixteen-ten is
                        				// supported but neither flag is on.
                        				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                        					child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                        					child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                        					child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                        					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                        					child.transform.localScale = new Vector3(74.5f, 42f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                        					child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
                        				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 100f){
                        					// In the standard tables, 100 is the only key above
                        					// 50.
                        					child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
                        				}
									}
								} else {
                    				// Unsupported case: the same standard table, so BGZ 100 scales
                    				// to 109.6 by 61.5.
                    				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                    					child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                    					child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                    					child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                    					// BGZ 0 gives the same 62.7 by 35.2 as every other table.
                    					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                    					child.transform.localScale = new Vector3(74.5f, 42f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                    					child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 100f){
                    					child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
                    				}
								}
							}
						}
					}
					// Set only after a Player entry finishes, so other colliders never use up the
					// single run.
					triggered = true;
				}
			}
		} else {
			// Repeating mode: each Player entry reapplies the depths and detector layout but never
			// changes ground tiles or sets triggered.
			if(other.gameObject.tag == "Player"){
				other.gameObject.GetComponent<SinglePlayerWrap>().BGZ = changeBGTo;
				other.gameObject.GetComponent<SinglePlayerWrap>().FGZ = changeFGTo;
				// Because this inverts on every entry, crossing the trigger repeatedly alternates
				// inForeground each time.
				if(changeFGBGStatus){
					if(other.gameObject.GetComponent<SinglePlayerWrap>().inForeground){
						other.gameObject.GetComponent<SinglePlayerWrap>().inForeground = false;
					} else {
						other.gameObject.GetComponent<SinglePlayerWrap>().inForeground = true;
					}
				}
				// Same order as the run-once branch: depths first, then light copies, then
				// detectors.
				other.gameObject.GetComponent<SinglePlayerWrap>().ChangeLightCopyDistances();
				// The detector pass from here on mirrors the run-once branch exactly, so any
				// change to offsets or tables has to be made in both places.
				foreach(Transform child in other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform){
					if(child.gameObject.name == "OnCamDetector"){
						if(child.GetComponent<OnCamDetector>().fgbgNumber == 1){
							GameObject theWatermark;
							theWatermark = GameObject.Find("Watermark");
							if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
								if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
									// Sixteen-ten mode gives FGZ plus 150, so FGZ 50 places the
									// detector at local z 200; otherwise it lands at 185.
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 150f);
								} else {
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 135f);
								}
							} else {
								child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().FGZ + 135f);
							}
							if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
								// FGZ -25 is matched only in this sixteen-ten table, giving 53 by
								// 29.5.
								if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
									if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
										child.transform.localScale = new Vector3(31.2f, 17.5f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
										child.transform.localScale = new Vector3(41.75f, 23.5f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
										child.transform.localScale = new Vector3(48f, 27f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -25f){
										child.transform.localScale = new Vector3(53f, 29.5f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
										child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
										child.transform.localScale = new Vector3(73.5f, 41.1f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
										child.transform.localScale = new Vector3(83.75f, 47f, 2f);
									}
								} else {
									// Here FGZ -25 matches nothing and the detector keeps its
									// previous scale.
									if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
										child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
										child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
										child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
										child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
										child.transform.localScale = new Vector3(74.5f, 42f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
										child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
									} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 100f){
										child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
									}
								}
							} else {
								// FGZ 50 scales to 86.2 by 48.5 in this table.
								if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -75f){
									child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -50f){
									child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == -35f){
									child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 0f){
									child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 25f){
									child.transform.localScale = new Vector3(74.5f, 42f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 50f){
									child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
								} else if(other.gameObject.GetComponent<SinglePlayerWrap>().FGZ == 100f){
									child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
								}
							}
						} else if(child.GetComponent<OnCamDetector>().fgbgNumber == 2){
							GameObject theWatermark;
							theWatermark = GameObject.Find("Watermark");
							if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
								if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
									// BGZ 25 puts the detector at local z 175 in sixteen-ten mode
									// and 160 otherwise.
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 150f);
								} else {
									child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 135f);
								}
							} else {
								child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y, other.gameObject.GetComponent<SinglePlayerWrap>().BGZ + 135f);
							}
							if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
								if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
                    				// This sixteen-ten table has no 100 entry, so BGZ 100 leaves
                    				// the scale unchanged in this mode.
                    				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                    					child.transform.localScale = new Vector3(31.2f, 17.5f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                    					child.transform.localScale = new Vector3(41.75f, 23.5f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                    					child.transform.localScale = new Vector3(48f, 27f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -25f){
                    					child.transform.localScale = new Vector3(53f, 29.5f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                    					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                    					child.transform.localScale = new Vector3(73.5f, 41.1f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                    					child.transform.localScale = new Vector3(83.75f, 47f, 2f);
                    				}
								} else {
                    				// Standard table with the 100 entry, giving 109.6 by 61.5.
                    				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                    					child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                    					child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                    					child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                    					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                    					child.transform.localScale = new Vector3(74.5f, 42f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                    					child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
                    				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 100f){
                    					child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
                    				}
								}
							} else {
                				// Last fallback when sixteen-ten support is off; BGZ -35 gives
                				// 46.4 by 26.25.
                				if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -75f){
                					child.transform.localScale = new Vector3(27.7f, 15.7f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -50f){
                					child.transform.localScale = new Vector3(39.4f, 22.25f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == -35f){
                					child.transform.localScale = new Vector3(46.4f, 26.25f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 0f){
                					child.transform.localScale = new Vector3(62.7f, 35.2f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 25f){
                					child.transform.localScale = new Vector3(74.5f, 42f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 50f){
                					// A value that matches no entry falls through, leaving the
                					// detector's scale as it was.
                					child.transform.localScale = new Vector3(86.2f, 48.5f, 2f);
                				} else if(other.gameObject.GetComponent<SinglePlayerWrap>().BGZ == 100f){
                					child.transform.localScale = new Vector3(109.6f, 61.5f, 2f);
                				}
							}
						}
					}
				}
			}
		}
	}
}
