using UnityEngine;
using System.Collections;

public class _Movement : MonoBehaviour
{
    float tiltAngle;                            // Determines the rotation of the bike
    bool restoreLeftAngle;
    bool restoreRightAngle;
    public float rotationSpeed;
    public float rotationAngle;                 // Adjusts the bike's rotation amount
    public float turnSpeed;                     // Determines turn speed
    public float turnSpeedLimit;                // Sets the turn speed limit
    public float bikeSpeed;                     // Bike moving speed
    public static float distanceTravelled = 0;  // Distance the player has travelled, reference for Time Coins and Traffic, recycling
    public Transform mainCamera;                // Reference in script to mainCamera
    public Transform trafficManager;            // Used to activate traffic manager in the starting sequence at the beginning of the game
    public Transform coinManager;               // Used to activate coin manager in the starting sequence at the beginning of the game
    public GameObject distanceTravelledText;    // Keeps track of total distance so far, displayed in top corner LEFT
    public GameObject speedText;                // Displays the current speed, top corner RIGHT
    public GameObject speedIncreasingText;      // Displays when speed is about to increase
    bool leftPressed;
    bool rightPressed;
    public controlType controls;                // Determines controls to use scroll down to Enum to set.
    public buildType build;
    Touch leftTouch;
    Touch rightTouch;
    float rotateVelocity;                       // Determines bike Z rotation
    float tiltAcceleration;                     // Obtains value from one of three tilt axis
    public static bool gameStarted;             // Used to start the game in the beginning system
    Vector3 updatedCameraPos;                   // Used locally in movement(ALL), assignes position to the main camera
    Vector3 updatedCameraRot;
    Vector3 updatedCharacterPos;                // Used locally in movement, determines the bike's position
    Vector3 updatedCharacterRot;
    public static float distanceScore;          // Stores final distance traveled in total throughout the game
    public static float finalDistance;          // Displays the bike's travel distance
    public bool increaseSpeed;                  // While true, the bike's speed is raised by small increments until it is 0.2 above the original speed
    float originalSpeed;                        // Speed at the moment the increase started, so the increase is measured from it
    bool once;
    IEnumerator DisplayIncreasingSpeed()        // Displays text that says speed increasing for as long as the speed is increasing
    {
        speedIncreasingText.GetComponent<GUIText>().enabled = true;             // Turns speed increasing on
        yield return new WaitForSeconds(2f);                                    // 2 seconds of text
        speedIncreasingText.GetComponent<GUIText>().enabled = false;            // Turns off speed increasing
    }

    private bool onceAnimation = true;
    public bool startNitrous;
    private float val = 0.5f;
    float nextMilestone = 1500f;                // The next distance at which the speed increases
    void Start()
    {
        speedIncreasingText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.08f);
        distanceTravelledText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.06f);
        speedText.GetComponent<GUIText>().fontSize = (int)(Screen.height * 0.045f);
    }

    void UpdateCameraPos(float value)
    {
        updatedCameraPos.x = value;
        updatedCameraPos.y = mainCamera.transform.position.y;
        updatedCameraPos.z = mainCamera.transform.position.z;
        mainCamera.transform.position = updatedCameraPos;
    }
    void completed()
    {
        startNitrous = true;
    }
    void UpdateCameraRot(float val)
    {
    }
    public enum controlType
    {
        tilt,
        touch,
        none
    }

    void Update()
    {
        if (Menu2D.gameStart)
        {
            // Milestones are the multiples of 1500 up to 9000: 1500, 3000, 4500, 6000, 7500 and
            // 9000. Each fires once, on the first frame the distance reaches it, however far a
            // frame moves or long a pause lasts.
            if (finalDistance >= nextMilestone && nextMilestone <= 9000f)                  // Does 2 things, checks the next milestone is reached, and that it is not past the last
            {
                nextMilestone += 1500f;
                StartCoroutine(DisplayIncreasingSpeed());                       // Launches text
                Debug.Log(string.Empty + TrafficManager.minWaitTime + " " + TrafficManager.maxWaitTime);
                // Both wait times drop together, keeping the gap between them. The guard stops
                // decrements once minWaitTime is 1 or less.
                if (TrafficManager.minWaitTime > 1f)
                {
                    TrafficManager.minWaitTime--;
                    TrafficManager.maxWaitTime--;
                }
                // During boost the increase is measured from and applied to BikeManager's
                // originalSpeed, not bikeSpeed.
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
            // Adds 0.02 per frame until the speed is 0.2 above the baseline, about 10 frames. On
            // the speed display that is +10 MpH.
            if (!BikeManager.inBoost && increaseSpeed && bikeSpeed - originalSpeed < .2f)         // Increases the speed by a small value till its cieling is reached
            {
                bikeSpeed += .02f;
            }
            else if(BikeManager.inBoost && increaseSpeed && (GetComponent<BikeManager>().originalSpeed - originalSpeed < .2f))
            {
                GetComponent<BikeManager>().originalSpeed += .02f;
            }
            else
            {
                increaseSpeed = false;
            }
            
        }
        // distanceScore is subtracted as an offset so this is the distance for the current
        // playthrough.
        finalDistance = transform.position.z - distanceScore;                      // Converts the z score into the totat accumulated distance for the current playthrough
        // Example: 1450 units is 1.45, which rounds away from zero to "1.5 mi".
        distanceTravelledText.GetComponent<GUIText>().text = (System.Math.Round((finalDistance / 1000), 1, System.MidpointRounding.AwayFromZero)).ToString() + " mi";           // Displays it for the user to read traveled distance
        // Example: bikeSpeed 1.2 shows "60 MpH".
        speedText.GetComponent<GUIText>().text = (Mathf.FloorToInt(bikeSpeed * 50)).ToString() + " MpH";                                                                             // Displays calculated speed in MpH
        if (Time.timeScale == 1)
        {
            // Build builds read tilt from the x axis, all others from y.
            if (build == buildType.build)
            {
                tiltAcceleration = Input.acceleration.x;                                // Gets value from tilt for the x axis
            }
            else
            {
                tiltAcceleration = Input.acceleration.y;
            }
            // One-shot flag, cleared at once so the start sequence runs only on the frame it was
            // set. onceAnimation limits the tweens and manager enabling to once per instance.
            if (gameStarted)
            {
                gameStarted = false;
                if (Menu2D.gameStart && !IngameGUI.showEndGUI)                                // Closes up a lot of the cool fly-by animation and control the bike with the start of the game, traffic also starts
                {
                    if (onceAnimation)
                    {
                        onceAnimation = false;
                        // Slides the camera x from -6 to 0 over 1 s. When it finishes, completed
                        // sets startNitrous.
                        iTween.ValueTo(gameObject, iTween.Hash("from", -6, "to", 0, "onupdate", "UpdateCameraPos", "oncomplete", "completed", "time", 1));
                        iTween.ValueTo(gameObject, iTween.Hash("from", 135, "to", 0, "onupdate", "UpdateCameraRot", "time", 1));
                        // Needs at least three TrafficManager and three CoinManager components
                        // under these parents, or indexing throws.
                        trafficManager.GetComponentsInChildren<TrafficManager>()[0].enabled = true;                                                     // Turning all the traffic managers and coin trails on
                        trafficManager.GetComponentsInChildren<TrafficManager>()[1].enabled = true;
                        trafficManager.GetComponentsInChildren<TrafficManager>()[2].enabled = true;
                        coinManager.GetComponentsInChildren<CoinManager>()[0].enabled = true;
                        coinManager.GetComponentsInChildren<CoinManager>()[1].enabled = true;
                        coinManager.GetComponentsInChildren<CoinManager>()[2].enabled = true;
                    }
                }
                else                                                                                    // Game aint started yet, lock the player from moving
                {
                    // Steering stays off until the camera reaches its follow position, where tilt
                    // is switched on.
                    controls = controlType.none;
                }
            }
            // bikeSpeed is in units per frame, since Translate is not scaled by deltaTime.
            transform.Translate(0, 0, bikeSpeed);                                                               // Translates bike forward in the z axis
            // Distance is measured from z = 22.5.
            distanceTravelled = transform.position.z - 22.5f;
            if (!IngameGUI.showEndGUI)
            {
                updatedCameraPos.x = mainCamera.position.x;
                updatedCameraPos.y = mainCamera.position.y;
                if (!Menu2D.gameStart)
                {
                    // Before the game starts, the camera sits 5.5 ahead of the bike.
                    updatedCameraPos.z = transform.position.z + 5.5f;
                }
                else
                {
                    // updatedCameraPos keeps last frame's z. After start the camera slides back by
                    // val, which grows 0.2 per frame from 0.5. It reaches 6.5 behind the bike when
                    // val reaches 12, about 58 frames later. val is never reset, so this slide
                    // happens once.
                    if (updatedCameraPos.z > transform.position.z - 6.5f)
                    {
                        updatedCameraPos.z = (transform.position.z + 5.5f) - val;
                        val += .2f;
                    }
                    else
                    {
                        updatedCameraPos.z = transform.position.z - 6.5f;
                        // From here the camera holds 6.5 behind with look damping 5, and tilt
                        // steering is enabled.
                        mainCamera.GetComponent<SmoothLookAt>().damping = 5;
                        controls = controlType.tilt;
                    }
                }
                mainCamera.position = updatedCameraPos;
            }
            if (controls == controlType.tilt)
            {
                if (!BikeManager.inBoost)
                {
                    // Example: a tilt of 0.3 gives a sideways step of 0.2 per frame and a target
                    // lean of -15. During boost the same tilt gives 0.12 and -6, so steering is
                    // damped.
                    turnSpeed = tiltAcceleration / 1.5f;                                        // Uses smoothDamp to adjust controls because it much smoother in the case of tilt,  
                    tiltAngle = Mathf.SmoothDamp(tiltAngle, -tiltAcceleration * 50, ref rotateVelocity, .1f);              // Adjusts bike rotation
                }
                else
                {
                    turnSpeed = tiltAcceleration / 2.5f;                                        // Uses smoothDamp to adjust controls because it much smoother in the case of tilt,  
                    tiltAngle = Mathf.SmoothDamp(tiltAngle, -tiltAcceleration * 20, ref rotateVelocity, .1f);              // Adjusts bike rotation
                }
                // Clamps the sideways step to plus or minus turnSpeedLimit and the lean to plus or
                // minus rotationAngle.
                if (turnSpeed < -turnSpeedLimit)        // Limit left
                {
                    turnSpeed = -turnSpeedLimit;
                }
                if (turnSpeed > turnSpeedLimit)         // Limit Right
                {
                    turnSpeed = turnSpeedLimit;
                }
                if (tiltAngle < -rotationAngle)
                {
                    tiltAngle = -rotationAngle;
                }
                if (tiltAngle > rotationAngle)
                {
                    tiltAngle = rotationAngle;
                }
                updatedCharacterPos.x = transform.position.x + turnSpeed;
                updatedCharacterPos.y = transform.position.y;
                updatedCharacterPos.z = transform.position.z;
                transform.position = updatedCharacterPos;
                if (!IngameGUI.showEndGUI)
                {
                    // The camera moves 1/1.2 of the bike's sideways step, so it trails slightly
                    // behind the bike's lateral motion.
                    updatedCameraPos.x = mainCamera.position.x + (turnSpeed / 1.2f);
                    updatedCameraPos.y = mainCamera.position.y;
                    updatedCameraPos.z = mainCamera.position.z;
                    mainCamera.position = updatedCameraPos;
                }
            }
        }
    }
}
