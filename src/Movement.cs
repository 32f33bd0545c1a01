/*
 * Drives the player bike each frame: it moves the bike forward by bikeSpeed, updates the distance
 * and speed HUD, keeps the camera following, and steers and leans the bike from the accelerometer.
 * While Menu2D.gameStart is true, each distance milestone shortens TrafficManager's wait times and
 * ramps the speed up by 0.02 per frame until it is 0.2 above its value at the milestone; during a
 * boost the ramp is applied to BikeManager's originalSpeed instead. The static gameStarted flag
 * triggers a single iTween camera swing and enables the traffic and coin managers. Movement and
 * steering run only while Time.timeScale is 1, and steering waits until PatchSelvetixUpdate's
 * 1.5-second delay has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class Movement : MonoBehaviour {

	/// <summary>
	/// Lean in degrees around Z, smoothed toward the tilt target and clamped to plus or minus
	/// rotationAngle.
	/// </summary>
	private float tiltAngle;
	private bool restoreLeftAngle, restoreRightAngle;

	/// <summary>
	/// Only tilt enables the steering block; the controls are set to none when the start trigger
	/// fires outside a running game.
	/// </summary>
	public enum controlType {tilt, touch, none};

	public float rotationSpeed, rotationAngle, turnSpeed, turnSpeedLimit, bikeSpeed;

	public Transform mainCamera;
	public Transform trafficManager;
	public Transform coinManager;

	/// <summary>
	/// Rewritten on every running frame as the Z position minus 22.5.
	/// </summary>
	public static float distanceTravelled = 0;

	public GameObject distanceTravelledText;
	public GameObject speedText;
	public GameObject speedIncreasingText;

	bool leftPressed, rightPressed;
	
	public controlType controls;
	public buildType build;

	Touch leftTouch, rightTouch;

	float rotateVelocity = 0.0f;
	float tiltAcceleration;

	public static bool gameStarted;


	
	Vector3 updatedCameraPos;
	Vector3 updatedCameraRot;

	Vector3 updatedCharacterPos;
	Vector3 updatedCharacterRot;
	
	public static float distanceScore;
	/// <summary>
	/// Updated after the milestone check in Update, so that check sees the previous frame's
	/// distance.
	/// </summary>
	public static float finalDistance;
	/// <summary>
	/// increaseSpeed stays true while a ramp is in progress; originalSpeed is the baseline captured
	/// at the milestone that the ramp is measured from.
	/// </summary>
	public bool increaseSpeed;
	private float originalSpeed;
	bool once;
	public bool startNitrous;
	bool onceAnimation = true;
	float nextMilestone = 1500f;
	/// <summary>
	/// False until PatchSelvetixUpdate's delay ends, and steering is skipped until then.
	/// </summary>
	bool patchSelvetix;


	// Use this for initialization
	void Start () {
		// HUD font sizes scale with screen height, for example 8% of 1080 gives 86.
		speedIncreasingText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.08f);
		distanceTravelledText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.06f);
		speedText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.045f);
        patchSelvetix = false;
        StartCoroutine("PatchSelvetixUpdate");
	}

	/// <summary>
	/// Receives each value of the -6 to 0 tween over one second and writes it to the camera's X,
	/// keeping Y and Z.
	/// </summary>
	void UpdateCameraPos(float value)
	{
		updatedCameraPos.x = value;
		updatedCameraPos.y = mainCamera.transform.position.y;
		updatedCameraPos.z = mainCamera.transform.position.z;
		mainCamera.transform.position = updatedCameraPos;
	}

    /// <summary>
    /// Extra Z pull-back for the camera move at the start of the game; it grows by 0.2 on each
    /// frame the camera is still ahead of its chase spot.
    /// </summary>
    private float val = .5f;
	/// <summary>
	/// Called when the camera-X tween finishes, and sets startNitrous.
	/// </summary>
	void completed()
	{
		startNitrous = true;
	}
	void UpdateCameraRot(float val)
	{
	}

	/// <summary>
	/// Shows the speed-up text for two seconds; if starts overlap, each one hides the text after
	/// its own two seconds.
	/// </summary>
	IEnumerator DisplayIncreasingSpeed(){
		speedIncreasingText.GetComponent<GUIText>().enabled = true;

		yield return new WaitForSeconds(2f);
		
		speedIncreasingText.GetComponent<GUIText>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
        if (Menu2D.gameStart)
        {
            // Fires once at each multiple of 1500 up to 9000, i.e. at 1500, 3000 ... 9000, on the
            // first frame the distance reaches it, however far a frame moves or long a pause lasts.
            if (finalDistance >= nextMilestone && nextMilestone <= 9000f)
            {
                nextMilestone += 1500f;
                StartCoroutine(DisplayIncreasingSpeed());
                Debug.Log("" + TrafficManager.minWaitTime + " " + TrafficManager.maxWaitTime);
                // Wait times drop by one per milestone only while minWaitTime is above 1, so it
                // bottoms out at 1, and maxWaitTime moves by the same amount, which keeps the gap
                // between them.
                if (TrafficManager.minWaitTime > 1)
                {
                    TrafficManager.minWaitTime -= 1;
                    TrafficManager.maxWaitTime -= 1;
                }
                
                // During a boost the baseline is BikeManager.originalSpeed rather than the boosted
                // bikeSpeed, so the increase is applied to that stored speed.
                if (!BikeManager.inBoost)
                {
                    originalSpeed = bikeSpeed;
                }
                else
                {
                    originalSpeed = GetComponent<BikeManager>().originalSpeed;
                }
                

                increaseSpeed = true;
            }
            if (!BikeManager.inBoost)
            {
                // From 1.0 the speed goes 1.02, 1.04 and so on, stopping at about 1.2 after ten
                // frames; float rounding can add an eleventh step. This ramp runs even when
                // timeScale is not 1.
                if (increaseSpeed && (bikeSpeed - originalSpeed) < 0.2f)
                {
                    bikeSpeed += 0.02f;
                }
                else
                {
                    increaseSpeed = false;
                }
            }
            else
            {
                // If a boost starts or ends mid-ramp, the branch switches and compares a different
                // speed against the same baseline.
                if (increaseSpeed && (GetComponent<BikeManager>().originalSpeed - originalSpeed) < 0.2f)
                {
                    GetComponent<BikeManager>().originalSpeed += 0.02f;
                }
                else
                {
                    increaseSpeed = false;
                }
            }
        }

		finalDistance = transform.position.z - distanceScore;
		// The HUD shows the distance divided by 1000 and rounded to one decimal, so 1460 shows as
		// 1.5 mi; the speed is floored at bikeSpeed × 50, so 1.2 shows as 60 MpH.
		distanceTravelledText.GetComponent<GUIText>().text = Math.Round(finalDistance/1000f,1,MidpointRounding.AwayFromZero).ToString()+" mi";
		speedText.GetComponent<GUIText>().text = Mathf.FloorToInt (bikeSpeed * 50).ToString()+" MpH";
		// Movement, steering, camera follow and lean stop whenever timeScale is anything but
		// exactly 1; they are per frame and not scaled by deltaTime.
		if (Time.timeScale == 1)
        {
			if (build == buildType.build)
            {tiltAcceleration = Input.acceleration.x;}
			else
            {tiltAcceleration = Input.acceleration.y;}		
			
				// gameStarted is a one-shot trigger cleared on the frame it is seen. Inside a
				// running game with no end screen, the first trigger swings the camera and enables
				// three traffic and three coin managers, so each transform needs at least three
				// such children or the indexing throws.
				if(gameStarted){
					gameStarted = false;
					if(Menu2D.gameStart && !IngameGUI.showEndGUI){
						if(onceAnimation){
						onceAnimation = false;
						iTween.ValueTo( gameObject, iTween.Hash("from",-6, "to", 0, "onupdate", "UpdateCameraPos", "oncomplete", "completed","time",1));
						iTween.ValueTo( gameObject, iTween.Hash("from",135, "to", 0, "onupdate", "UpdateCameraRot","time",1));
						trafficManager.GetComponentsInChildren<TrafficManager>()[0].enabled = true;
						trafficManager.GetComponentsInChildren<TrafficManager>()[1].enabled = true;
						trafficManager.GetComponentsInChildren<TrafficManager>()[2].enabled = true;
						coinManager.GetComponentsInChildren<CoinManager>()[0].enabled = true;
						coinManager.GetComponentsInChildren<CoinManager>()[1].enabled = true;
						coinManager.GetComponentsInChildren<CoinManager>()[2].enabled = true;
						}
					}else{
						controls = controlType.none;
					}	
				}
				
						
			// Moves along local Z; the lean is only around Z, so it does not change the forward
			// direction.
			transform.Translate(0, 0, bikeSpeed);
			Movement.distanceTravelled = transform.position.z - 22.5f;
			
			if(!IngameGUI.showEndGUI){
			updatedCameraPos.x = mainCamera.position.x;
			updatedCameraPos.y = mainCamera.position.y;
				// Before the game the camera sits 5.5 ahead of the bike. Once it starts, the
				// offset shrinks by 0.2 per frame from +5.0 until the camera is 6.5 behind; it
				// then locks there, sets the look-at damping to 5 and switches to tilt controls.
				if(!Menu2D.gameStart){
					updatedCameraPos.z = transform.position.z + 5.5f;
				}else{
					if(updatedCameraPos.z > transform.position.z - 6.5f){
            updatedCameraPos.z = transform.position.z + 5.5f - val;
						val+=.2f;
					}else{
					updatedCameraPos.z = transform.position.z - 6.5f;

					mainCamera.GetComponent<SmoothLookAt>().damping = 5;
					controls = Movement.controlType.tilt;
					}					
				}
				mainCamera.position = updatedCameraPos;
			}
				
				
				// A boost weakens steering: a tilt of 0.3 normally gives turnSpeed 0.2 and a lean
				// target of -15 degrees, but during a boost it gives 0.12 and -6.
				if (controls == controlType.tilt && patchSelvetix) {
                    if (!BikeManager.inBoost)
                    {
                        turnSpeed = tiltAcceleration / 1.5f;
                        tiltAngle = Mathf.SmoothDamp(tiltAngle, -tiltAcceleration * 50, ref rotateVelocity, .1f);

                        
                    }
                    else
                    {
                        turnSpeed = tiltAcceleration / 2.5f;
                        tiltAngle = Mathf.SmoothDamp(tiltAngle, -tiltAcceleration * 20, ref rotateVelocity, .1f);
                    }
					
					
					// These clamps bound the values only when turnSpeedLimit and rotationAngle are
					// non-negative.
					if (turnSpeed < -turnSpeedLimit) 
						turnSpeed = -turnSpeedLimit;
					
					if (turnSpeed > turnSpeedLimit) 
						turnSpeed = turnSpeedLimit;
					
					if (tiltAngle < - rotationAngle)
						tiltAngle = -rotationAngle;
					
					if (tiltAngle > rotationAngle)
						tiltAngle = rotationAngle;

						
					updatedCharacterPos.x = transform.position.x + turnSpeed;
					updatedCharacterPos.y = transform.position.y;
					updatedCharacterPos.z = transform.position.z;

					transform.position =  updatedCharacterPos;
					if(!IngameGUI.showEndGUI){
							// The camera follows by turnSpeed / 1.2, so a sideways step of 0.24
							// moves it 0.2.
							updatedCameraPos.x = mainCamera.position.x + turnSpeed/1.2f;
							updatedCameraPos.y = mainCamera.position.y;
							updatedCameraPos.z = mainCamera.position.z;
							mainCamera.position = updatedCameraPos;
					}	
			}
			
			// The lean is applied even when steering is skipped, holding the last tiltAngle, and X
			// and Y rotation are forced to zero.
			updatedCharacterRot.x = 0.0f;
			updatedCharacterRot.y = 0.0f;			
			updatedCharacterRot.z = tiltAngle;
			transform.eulerAngles = updatedCharacterRot;
		}
    }

    /// <summary>
    /// Started once from Start; WaitForSeconds uses scaled time, so a zero timeScale delays
    /// enabling the steering.
    /// </summary>
    IEnumerator PatchSelvetixUpdate()
    {
        yield return new WaitForSeconds(1.5f);
        patchSelvetix = true;
    }
    
}
