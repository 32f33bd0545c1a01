/*
 * Draws the main menu with immediate-mode GUI: a Start button that loads the TrackSelection scene,
 * a More button, a sound toggle, and an exit confirmation with Really Exit and Resume. Start lays
 * out the button rectangles once as percentages of the screen size, fades the camera in, and
 * schedules ShowAd for two seconds later. Update and OnGUI share the hideMain flag: Update flips
 * it on Escape and shows or hides the pause texture, and OnGUI then draws either the normal
 * buttons or the confirmation pair. The static boolSound mirrors the sound toggle so Resume can
 * restore the volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu2D_ : MonoBehaviour
{
    /// <summary>
    /// Set in step with AudioListener.volume whenever the toggle changes it; public and static, so
    /// any class can read it and it is not reset when this object is destroyed.
    /// </summary>
    public static bool boolSound = true;

    /// <summary>
    /// Rectangles in screen pixels, filled in only by Start from the screen size at that moment, so
    /// they are not recomputed if the resolution changes later.
    /// </summary>
    private UnityEngine.Rect LogoPosition;
    private UnityEngine.Rect LogoPosition2;
    private UnityEngine.Rect GameCenterPosition;
    private UnityEngine.Rect CreditPosition;
    private UnityEngine.Rect LevelSelectPosition;
    private UnityEngine.Rect OptionPosition;
    private UnityEngine.Rect QuitPosition;
    private UnityEngine.Rect TutorialPosition;
    private UnityEngine.Rect rectInAppStore;

    public UnityEngine.Texture2D GameLogo;
    public UnityEngine.GUIStyle CreditStyle;
    public UnityEngine.GUIStyle LevelSelectStyle;
    public UnityEngine.GUIStyle OptionStyle;
    public UnityEngine.GUIStyle QuitStyle;
    public UnityEngine.GUIStyle creditLabelStyle;
    public UnityEngine.Texture2D cursor;
    public UnityEngine.Texture2D CreditsImage;
    public UnityEngine.Texture2D gCenterLogo;
    public UnityEngine.GameObject logoText;
    public UnityEngine.Texture2D nosTexture;
    public bool editingEnabled = true;

    //Option Window
    private Rect optionsWindowRect;
    private Resolution[] res;
    private string[] resolutionlist;
    private string[] controlsList = new string[2];
    private bool showOptions, showCredits, showTutorial, showLevelSelect;
    private bool firstResolutionSet = true;
    public static bool gameStart;

    public GameObject distanceTravelledText;
    public GameObject speedText;
    public GameObject nearMissText;
    public GameObject tutorialTexture;
    public GameObject pauseTexture;
    public GameObject coinTexture;

    public GUISkin skin;

    private string volText = "Sound Off";

    public Texture2D soundOnTexture;
    public Texture2D soundOffTexture;
    /// <summary>
    /// Texture drawn on the sound button; Start picks it from the current volume and the toggle
    /// swaps it.
    /// </summary>
    private Texture2D volButtonImage;
    /// <summary>
    /// True while the exit confirmation is shown; Update flips it on Escape and Resume clears it.
    /// </summary>
    private bool hideMain;

    /// <summary>
    /// An empty style, so the sound button draws only its texture without the skin's button
    /// background.
    /// </summary>
    GUIStyle gstyle = new GUIStyle();

    private bool showLevelSelectWindow;

    // Use this for initialization
    void Start()
    {

        // Invoke finds the method by its string name, so renaming ShowAd without changing this
        // string stops the call without a compile error.
        Invoke("ShowAd", 2f);
        // Keeps the screen from dimming or sleeping while the menu is up.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Cursor.visible = true;
        // CameraFadeAdd creates the overlay that CameraFadeFrom then animates from fully opaque to
        // clear over one second, so the add has to come first.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1.0f, 1.0f);
        
		// Integer maths multiplies before dividing, so on a 1920-pixel-wide screen x is 120960 /
		// 100 = 1209, with the fraction dropped.
		LogoPosition = new Rect(Screen.width * 63 / 100,Screen.height * 23 / 100, Screen.width * 40 / 100, Screen.height * 40 / 100);
		LogoPosition2 = new Rect(Screen.width * 42 / 100, Screen.height * 21 / 100, Screen.width * 60 / 100, Screen.height * 40 / 100);
        LevelSelectPosition = new Rect(Screen.width * 25 / 100, Screen.height * 68 / 100, Screen.width * 50 / 100, Screen.height * 10 / 100);
        // The More button is placed one button-height below 70% of the screen height: on a
        // 1080-pixel screen y = 756 + 108 = 864.
        rectInAppStore = new Rect(Screen.width * 25 / 100, Screen.height * 70 / 100 + Screen.height * 10 / 100, Screen.width * 50 / 100, Screen.height * 10 / 100);
        // The height here comes from the screen width, so on a 1920x1080 screen this rectangle is
        // 672 by 345 pixels.
        OptionPosition = new Rect(Screen.width * 69 / 100, Screen.height * 81 / 100, Screen.width * 35 / 100, Screen.width * 18 / 100);
        QuitPosition = new Rect(Screen.width * 87 / 100, Screen.height * 24 / 100, Screen.width * 12 / 100, Screen.height * 18 / 100);
        CreditPosition = new Rect(Screen.width * 87 / 100, Screen.height * 1 / 100, Screen.width * 12 / 100, Screen.width * 18 / 100);
        GameCenterPosition = new Rect(Screen.width * 85 / 100, Screen.height * 1 / 100, Screen.width * 15 / 100, Screen.width * 15 / 100);

        // Exact comparison: any volume other than exactly 1, including partial values, starts with
        // the sound-off texture.
        if(AudioListener.volume == 1f)
        {
            volButtonImage = soundOnTexture;
        }
        else
        {
            volButtonImage = soundOffTexture;
        }
    }

    private void ShowAd()
    {
        NeocortexData.Neocortex.onMainMenuG(NeocortexData.Neocortex.AdPlacement.EXTREMEBIKE);
    }

	//Main Menu
	void OnGUI() {
        GUI.skin = skin;
        // Recomputed on every GUI pass as 3.6% of the screen height (38 on a 1080-pixel screen);
        // this changes the button style on the assigned skin object itself.
        GUI.skin.button.fontSize = (int)(0.036f * Screen.height);

        if (!hideMain)
        {
            // Notifies the playing placement, then loads TrackSelection by name, so that scene has
            // to be in the build settings.
            if (GUI.Button(LevelSelectPosition, "Start"))
            {
                NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.EXTREMEBIKE);
                Application.LoadLevel("TrackSelection");
            }
            if (GUI.Button(rectInAppStore, "More"))
            {
                NeocortexData.Neocortex.showMoreAppsG();
            }

            if (GUI.Button(OptionPosition, volButtonImage, gstyle))
            {
                // The test is for exactly zero, so any nonzero volume counts as on and gets
                // switched off; both branches keep boolSound and the texture in step with the
                // volume.
                if(AudioListener.volume == 0.0f)
                {
                    AudioListener.volume = 1.0f;
                    volButtonImage = soundOnTexture;
                    boolSound = true;
                }
                else
                {
                    AudioListener.volume = 0.0f;
                    volButtonImage = soundOffTexture;
                    boolSound = false;
                }
            }
        }
        else
        {
            if (GUI.Button(LevelSelectPosition, "Really Exit"))
            {
                // Ends the player; it does nothing when running in the editor.
                Application.Quit();
            }

            // Resume puts the sound back as the player set it, and timeScale back to 1.
            if (GUI.Button(new Rect(Screen.width * 25 / 100, Screen.height * 50 / 100, Screen.width * 50 / 100, Screen.height * 10 / 100), "Resume"))
            {
                pauseTexture.GetComponent<GUITexture>().enabled = false;
                hideMain = false;
                // Clears the static pause flag on IngameGUI so that class also sees the game as
                // running.
                IngameGUI.gamePaused = false;
                AudioListener.volume = boolSound ? 1f : 0f;
				Time.timeScale = 1;
            }
        }
	}

	void Update() {


        // Escape is handled only while gameStart is false, and each press flips between the normal
        // menu and the confirmation; the Android back button also reports as Escape.
        if (!gameStart && Input.GetKeyDown(KeyCode.Escape))
        {
            if (!hideMain)
            {
                // Entering the confirmation shows the pause overlay and calls the pause placement
                // every time; leaving with Escape only hides the overlay and, unlike Resume,
                // leaves volume and timeScale as they are.
                pauseTexture.GetComponent<GUITexture>().enabled = true;
                hideMain = true;
                NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.EXTREMEBIKE);
                Debug.Log("Ads on Pause");
            }
            else
            {
                pauseTexture.GetComponent<GUITexture>().enabled = false;
                hideMain = false;
            }
            
        }
    }

    /// <summary>
    /// Shows the tutorial overlay for three seconds, then squashes its Y scale to 0.45 and swaps in
    /// nosTexture for two more seconds before hiding it; it has to be run with StartCoroutine,
    /// because calling it directly runs none of its body.
    /// </summary>
    IEnumerator ShowTutorialTexture()
    {
        tutorialTexture.GetComponent<GUITexture>().enabled = true;

        yield return new WaitForSeconds(3f);
        tutorialTexture.transform.localScale = new Vector3(tutorialTexture.transform.localScale.x, 0.45f, tutorialTexture.transform.localScale.z);
        tutorialTexture.GetComponent<GUITexture>().texture = nosTexture;

        yield return new WaitForSeconds(2f);

        tutorialTexture.GetComponent<GUITexture>().enabled = false; 
    }



}
