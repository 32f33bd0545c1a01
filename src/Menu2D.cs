/*
 * Starts the run and switches on the in-race HUD. Start carries out the whole start sequence: it
 * resets static race state in Movement, TrafficManager, TrafficMovement, EndCrash and
 * CollisionDetect, shows the HUD and the tutorial, and sets gameStart. It then sets enabled to
 * false, so Unity stops calling Update and OnGUI while the component stays disabled. IngameGUI
 * reads the static gameStart flag to allow its pause button and pause menu. While enabled with
 * gameStart false, Escape toggles an exit prompt that OnGUI draws instead of the Start and sound
 * buttons.
 */
using UnityEngine;
using System.Collections;

public class Menu2D : MonoBehaviour
{
	private Rect LogoPosition, LogoPosition2, GameCenterPosition, CreditPosition, LevelSelectPosition, OptionPosition, QuitPosition, TutorialPosition;
	public Texture2D GameLogo;
	public GUIStyle CreditStyle, LevelSelectStyle, OptionStyle, QuitStyle, creditLabelStyle;
	public Texture2D cursor, CreditsImage, gCenterLogo;
	public GameObject logoText;

	public Texture2D nosTexture;
	private Rect optionsWindowRect;
	private Resolution[] res;
	private string[] resolutionlist;
	private bool showOptions, showCredits, showTutorial, showLevelSelect;
	public GameObject distanceTravelledText, speedText, nearMissText, tutorialTexture, pauseTexture, coinTexture;
	public GUISkin skin;
	public Texture2D soundOnTexture, soundOffTexture;
	private Texture2D volButtonImage;
	/// <summary>
	/// Shared with IngameGUI, whose Restart and Back buttons clear it before loading a scene.
	/// </summary>
	public static bool gameStart = false;
	/// <summary>
	/// True while the exit prompt replaces the Start and sound buttons.
	/// </summary>
	private bool hideMain = false;
	private bool showLevelSelectWindow= false;
	private void Start()
	{
		//set properties of screen
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Cursor.visible = true;
		
		// CameraFadeAdd creates the fade overlay that CameraFadeFrom fades out from full amount
		// over one second; IngameGUI's restart buttons remove it with CameraFadeDestroy before
		// reloading.
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(1f,1f);

		// Integer math truncates these positions; OptionPosition, CreditPosition and
		// GameCenterPosition take their height from the screen width.
		LogoPosition = new Rect(Screen.width*63/100,Screen.height*23/100,Screen.width*40/100,Screen.height*40/100);
		LogoPosition2 = new Rect(Screen.width*42/100 ,Screen.height*21/100, Screen.width*60/100, Screen.height*40/100);
		LevelSelectPosition = new Rect(Screen.width*25/100 ,Screen.height*70/100, Screen.width*50/100, Screen.height*10/100);
		OptionPosition  = new Rect(Screen.width*65/100 ,Screen.height*85/100, Screen.width*35/100, Screen.width*18/100);
	   	QuitPosition  = new Rect(Screen.width*87/100 ,Screen.height*24/100, Screen.width*12/100, Screen.height*18/100);
		CreditPosition  = new Rect(Screen.width*87/100 ,Screen.height*1/100, Screen.width*12/100, Screen.width*18/100);
		GameCenterPosition = new Rect(Screen.width*85/100 ,Screen.height*1/100, Screen.width*15/100, Screen.width*15/100);	//set locations of GUI elements
		Movement.distanceTravelled = 0;
		// Clearing the parent keeps the logo's world position but stops it following the 2D
		// camera.
		logoText.transform.parent = null;//detach the title logo from 2Dcamera
		StartCoroutine(ShowTutorialTexture());
		TrafficManager.minWaitTime = 5;
		TrafficManager.maxWaitTime = 8;
		// From here the steps match the Start button's sequence in OnGUI.
		gameStart = true;//Toggle placeholders
		Movement.gameStarted = true;
		// Disabling stops Update and OnGUI, but the tutorial coroutine started above keeps
		// running, because coroutines stop only when the GameObject is deactivated.
		enabled = false;
		EndCrash.endOnce = true;
		TrafficMovement.nearMiss = 0;//reset count of nearmiss
		CollisionDetect.collided = false;
		Movement.finalDistance = 0;
		// Baseline distance for the run, 0 here because distanceTravelled was just cleared.
		Movement.distanceScore = Movement.distanceTravelled;
		distanceTravelledText.GetComponent<GUIText>().enabled = true;
		speedText.GetComponent<GUIText>().enabled = true;
		nearMissText.GetComponent<GUIText>().enabled = true;
		coinTexture.GetComponent<GUITexture>().enabled = true;
		if(Menu2D_.boolSound)//enable/disable sound
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
	
	private string[] controlsList = new string[2];
	private bool firstResolutionSet = true;
	public bool editingEnabled = true;
	
	void Update ()
	{
		// escape key pause during menu
		if(!gameStart)
		{
			// Escape acts only before the run starts; hideMain swaps the menu for the exit prompt.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(!hideMain)
				{
					NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.Screen);
					Debug.Log("Ads on Pause");
					pauseTexture.GetComponent<GUITexture>().enabled = true;
					hideMain = true;
				}
				else
				{
					pauseTexture.GetComponent<GUITexture>().enabled = false;
					hideMain = false;
				}
			}
		}
	}
	/// <summary>
	/// Shows the tutorial image for 3 s, then squashes it to 0.45 in y and swaps in nosTexture for
	/// 2 s more before hiding it. WaitForSeconds counts scaled time, so a pause with timeScale 0
	/// holds the sequence.
	/// </summary>
	IEnumerator ShowTutorialTexture()
	{
		tutorialTexture.GetComponent<GUITexture>().enabled = true;	
		yield return new WaitForSeconds(3);
		tutorialTexture.transform.localScale = new Vector3(tutorialTexture.transform.localScale.x, 0.45f,tutorialTexture.transform.localScale.z);
		tutorialTexture.GetComponent<GUITexture>().texture = nosTexture;
		
		yield return new WaitForSeconds(2);
		tutorialTexture.GetComponent<GUITexture>().enabled = false;					
	}
	private GUIStyle gstyle = new GUIStyle();
	private string volText = "Sound Off";
	void OnGUI()
	{
		GUI.skin = skin; // set ui buttons to skin variable
		GUI.skin.button.fontSize = (int)(0.036f*Screen.height);

		if(!hideMain)
		{
			if(GUI.Button(LevelSelectPosition,"Start"))
			{
				
				logoText.transform.parent = null;//detach the title logo from 2Dcamera
				StartCoroutine(ShowTutorialTexture());
				TrafficManager.minWaitTime = 5;
				TrafficManager.maxWaitTime = 8;
				gameStart = true;//Toggle placeholders
				Movement.gameStarted = true;
				// Disabling the component takes the menu off screen after one click.
				enabled = false;
				EndCrash.endOnce = true;
				TrafficMovement.nearMiss = 0;//reset count of nearmiss
				CollisionDetect.collided = false;
				Movement.finalDistance = 0;
				// Records the distance at the moment Start is pressed as the run's baseline.
				Movement.distanceScore = Movement.distanceTravelled;
				distanceTravelledText.GetComponent<GUIText>().enabled = true;
				speedText.GetComponent<GUIText>().enabled = true;
				nearMissText.GetComponent<GUIText>().enabled = true;
				coinTexture.GetComponent<GUITexture>().enabled = true;
			}
			
			// Chooses full volume or silence from the current listener volume and swaps the icon
			// to match.
			if(GUI.Button(OptionPosition,volButtonImage ,gstyle))
			{
				if(AudioListener.volume == 0)
				{
					AudioListener.volume = 1;
					volButtonImage = soundOnTexture;
				}
				else
				{
					AudioListener.volume = 0;
					volButtonImage = soundOffTexture;
				}
			}
		}
		else
		{
			if(GUI.Button(LevelSelectPosition ,"Really Exit" ) ) 
			{
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*50/100,Screen.width*50/100,Screen.height*10/100),"Resume")) // Backtomenu and disable pause texture and unpause game
			{
				pauseTexture.GetComponent<GUITexture>().enabled = false;
				hideMain = false;
				// Also clears IngameGUI's static pause state, since both scripts share gamePaused
				// and Time.timeScale.
				IngameGUI.gamePaused = false;
				AudioListener.volume = 1;
				Time.timeScale = 1; 
			}		
		}
	}
}
