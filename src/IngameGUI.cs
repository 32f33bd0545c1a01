/*
 * Runs the in-race overlay: pausing by Escape or an on-screen button, the pause menu, and the
 * game-over screen. Pausing works through shared state: gamePaused, Time.timeScale and
 * AudioListener.volume are set together in every pause branch, and each resume branch restores
 * them. Once showEndGUI is raised, OnGUI hides the HUD objects, works out the score once, reports
 * it and saves coins, then draws the end panel while an iTween loop pulses the score font. Restart
 * and Back reset static fields of other classes before loading a scene, because static values
 * outlive a scene load.
 */
using UnityEngine;

public class IngameGUI : MonoBehaviour 
{
	public GUISkin shinn;
	/// <summary>
	/// Static so other classes, such as Menu2D's Resume button, can read and clear it; Start resets
	/// it because statics keep their value across scene reloads.
	/// </summary>
	public static bool gamePaused = false;
	/// <summary>
	/// While true, Escape toggles an exit prompt instead of pausing, and OnGUI draws the end
	/// screen.
	/// </summary>
	public static bool showEndGUI;
	private Rect PauseBtnPos;
	public GameObject distanceTravelledText, nearMissText, speedText, pauseTexture, flames, coinTexture;
	public GUIStyle smallLabelStyle, bigLabelStyle, overLabelStyle;
	public Texture2D endCoinTexture;
	/// <summary>
	/// Gate for the score-font pulse: OnGUI starts a tween only when this is true, and StartAnim
	/// sets it back once the shrink tween ends.
	/// </summary>
	private bool animComplete = true;
	/// <summary>
	/// Makes the score calculation, leaderboard report and coin save run once per scene load, since
	/// OnGUI runs several times per frame.
	/// </summary>
	private bool updateScoreOnce = true;

	void Start()
	{
		updateScoreOnce = true;
		//set font size depending on screen size
		smallLabelStyle.fontSize  = (int)(Screen.height * 0.03f);
		// Together with the small style above, a 1080-pixel-high screen yields sizes 32, 64 and
		// 54; the int cast drops fractions.
		bigLabelStyle.fontSize  = (int)(Screen.height * 0.06f);
		overLabelStyle.fontSize = (int)(Screen.height * 0.05f);
		flames.SetActive(false);
		// Top-right corner, anchored at the top edge: 10% of width by 7.5% of height.
		PauseBtnPos = new Rect(Screen.width * 0.9f ,Screen.height * 0f, Screen.width * 0.1f, Screen.height * 0.075f);
		gamePaused = false;
		// Clears any pause left by a previous run, since timeScale is global and survives a
		// reload.
		Time.timeScale = 1;
	}
	/// <summary>
	/// iTween onupdate target: receives each interpolated value and applies it as the score font
	/// size.
	/// </summary>
	void UpdateScoreSize(float val)
	{
		bigLabelStyle.fontSize = (int)val;
	}
	void StartAnim()
	{
		animComplete = true;
	}
	/// <summary>
	/// Called when the grow tween completes: shrinks the font from 7% back to 6% of screen height
	/// over 0.5 s, then calls StartAnim, so the two tweens form a one-second pulse that OnGUI
	/// restarts. At 1080 pixels the size swings between 64 and 75.
	/// </summary>
	void RevertScoreSize()
	{
		iTween.ValueTo(this.gameObject, iTween.Hash("from",Screen.height*0.07f,"to",Screen.height*0.06f,"onupdate","UpdateScoreSize","oncomplete","StartAnim","time",0.5f));
	}

	private bool hideEnd = false;
	void Update ()
	{
		// escape key pause game mechanism
		if(Input.GetKeyDown(KeyCode.Escape) && !showEndGUI)
		{
			// timeScale doubles as the pause state: exactly 1 means running, and any other value
			// resumes.
			if(Time.timeScale == 1)
			{
				NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.Screen);
				Debug.Log("Ads on Pause");
				pauseTexture.GetComponent<GUITexture>().enabled = true;
				gamePaused = true;
				// Silences all audio while paused; resuming sets 1 or 0 from Menu2D_.boolSound,
				// not a saved value.
				AudioListener.volume = 0;
				Time.timeScale = 0;
			}
			else
			{
				pauseTexture.GetComponent<GUITexture>().enabled = false;
				gamePaused = false;
				AudioListener.volume = Menu2D_.boolSound ? 1 : 0;
				Time.timeScale = 1;
			}
		}
		
		// escape key ending display mechanism
		if(Input.GetKeyDown(KeyCode.Escape) && showEndGUI)
		{
			// hideEnd toggles the exit prompt that OnGUI draws in place of the end-screen buttons.
			if(hideEnd)
			{
				hideEnd = false;
				pauseTexture.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.Screen);
				Debug.Log("Ads on Pause");
				hideEnd = true;
				pauseTexture.GetComponent<GUITexture>().enabled = true;
			}
		}
	}
	   /// <summary>
	   /// Reports the score of player to Leader Board
	   /// </summary>
	   /// <param name="scoreToReport"></param>

	public void ReportScore(long scoreToReport)
	{
		var leaderBoardID = "YOUR_LEADERBOARD_ID";//leaderboard id
		// Stays 0 when the local user has no entry, so any non-negative score is then reported.
		long currentScore = 0;

		// LoadScores is asynchronous, so the comparison and report run in this callback after
		// ReportScore has returned.
		Social.LoadScores(leaderBoardID, (scores) => 
		{	
			if (scores.Length > 0)
			{
				foreach (var score in scores)
				{
					if (Social.localUser.id == score.userID)
					{
						currentScore = score.value;
					}
				}
			}
	
			// Reports when the new score is at least the stored one, so equal scores are sent
			// again: stored 240 with new 247 reports, stored 250 does not.
			if(currentScore <= scoreToReport)
			{
				Social.ReportScore(scoreToReport, leaderBoardID, success => {
					Debug.Log(success ? "Reported score successfully" : "Failed to report score");
				});		
			}
		});	
	}

	void OnGUI()
	{
		GUI.skin = shinn;
		GUI.skin.button.fontSize = (int)(0.036f*Screen.height);

		// lastgui is set by the end-screen branch below and cleared while the exit prompt shows,
		// so the Game Over panel disappears behind that prompt.
		if(lastgui)
		{
			GUI.Box(new Rect(Screen.width*0.1f,Screen.height*0.05f,Screen.width*0.8f,Screen.height*0.9f),string.Empty);
			GUI.DrawTexture(new Rect(Screen.width*0.37f, Screen.height*0.44f, Screen.width*0.1f,Screen.height*0.05f),endCoinTexture,ScaleMode.ScaleToFit,true );		
			GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.45f,Screen.width*0.5f,Screen.height*0.2f),"X" + CollisionDetect.coinsCollected,smallLabelStyle);
			
			// Divides finalDistance by 1000 and keeps one decimal, rounding halves away from zero:
			// 2345 shows 2.3 and 2360 shows 2.4.
			GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.5f,Screen.width*0.5f,Screen.height*0.2f),"Distance Traveled: " + System.Math.Round(Movement.finalDistance/1000, 1, System.MidpointRounding.AwayFromZero) + " miles",smallLabelStyle);
			GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.15f,Screen.width*0.5f,Screen.height*0.2f),"Game Over",overLabelStyle);
			GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.25f,Screen.width*0.5f,Screen.height*0.2f),"Score: " + finalScore,bigLabelStyle);
		}

		// Shown only once the race has started and before the end screen; it repeats the Escape
		// toggle in Update.
		if(!showEndGUI && Menu2D.gameStart) // onclick pause game
		{								
			if(GUI.Button(PauseBtnPos,"II"))
			{
				if(Time.timeScale == 1)
				{
					NeocortexData.Neocortex.onPauseMenuG(NeocortexData.Neocortex.AdPlacement.Screen);
					Debug.Log("Ads on Pause");
					pauseTexture.GetComponent<GUITexture>().enabled = true;
					gamePaused = true;
					AudioListener.volume = 0;
					Time.timeScale = 0;
				}
				else
				{
					pauseTexture.GetComponent<GUITexture>().enabled = false;
					gamePaused = false;
					AudioListener.volume = Menu2D_.boolSound ? 1 : 0;
					Time.timeScale = 1;
				}
			}
		}
			
		// pause GUI
		if(gamePaused && Menu2D.gameStart)
		{
			// Screen.width and Screen.height are ints, so width*25/100 is integer math and
			// truncates: 1001 pixels gives 250.
			if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*15/100 ,Screen.width*50/100,Screen.height*10/100),"Resume"))
			{
				NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.Screen);
				pauseTexture.GetComponent<GUITexture>().enabled = false;
				gamePaused = false;
				AudioListener.volume = Menu2D_.boolSound ? 1 : 0;
				Time.timeScale = 1;
			}
			
			// Resets the static race state of other classes before reloading the current scene,
			// because static fields keep their values across LoadLevel.
			if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*32.5f/100 ,Screen.width*50/100,Screen.height*10/100),"Restart"))
			{
				NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.Screen);
				iTween.CameraFadeDestroy();
				Time.timeScale = 1; 
				Menu2D.gameStart = false;
				gamePaused = false;
				CollisionDetect.collided = false;
				EndCrash.endOnce = true;
				TrafficMovement.nearMiss = 0;
				Movement.distanceTravelled = 0;
				Movement.finalDistance = 0;
				TrafficManager.minWaitTime = 5;
				TrafficManager.maxWaitTime = 8;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			// Same reset as Restart without removing the camera fade, then loads the
			// TrackSelection scene.
			if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*50/100,Screen.width*50/100,Screen.height*10/100),"Back"))
			{
				Time.timeScale = 1; 
				Menu2D.gameStart = false;
				gamePaused = false;
				CollisionDetect.collided = false;
				EndCrash.endOnce = true;
				TrafficMovement.nearMiss = 0;
				Movement.distanceTravelled = 0;
				Movement.finalDistance = 0;
				TrafficManager.minWaitTime = 5;
				TrafficManager.maxWaitTime = 8;
				NeocortexData.Neocortex.onLevelsMenuG(NeocortexData.Neocortex.AdPlacement.Screen);
				Application.LoadLevel("TrackSelection");
			}
		}

		if(showEndGUI)
		{
			if(!hideEnd)
			{
				
				// Starts a grow tween to 7% of height only after the previous pulse has finished,
				// so repeated OnGUI calls don't stack tweens.
				if(animComplete)
				{
					animComplete = false;
					iTween.ValueTo(this.gameObject, iTween.Hash("from",Screen.height*0.06f,"to",Screen.height*0.07f,"onupdate","UpdateScoreSize","oncomplete","RevertScoreSize","time",0.5f));
				}				
				// Hides the in-race HUD objects on every call while the end screen shows.
				flames.SetActive(false);
				distanceTravelledText.GetComponent<GUIText>().enabled = false;
				nearMissText.GetComponent<GUIText>().enabled = false;
				speedText.GetComponent<GUIText>().enabled = false;
				coinTexture.GetComponent<GUITexture>().enabled = false;
				if(updateScoreOnce)
				{
					updateScoreOnce = false;
					// Score is coins plus finalDistance/10 rounded half away from zero: with 12
					// coins and a division result of 234.5, rounding gives 235, for a score of
					// 247.
					finalScore = (float)(CollisionDetect.coinsCollected + System.Math.Round(Movement.finalDistance/10,  System.MidpointRounding.AwayFromZero));
					long scoreToReport = System.Convert.ToInt64(finalScore);
					ReportScore(scoreToReport);
					reportCoins();
				}

				lastgui = true;

				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.75f, Screen.height*0.3f,Screen.width*0.1f) ,"Restart"))
				{
					iTween.CameraFadeDestroy();
					Time.timeScale = 1; 
					Menu2D.gameStart = false;
					gamePaused = false;
					showEndGUI = false;
					CollisionDetect.collided = false;
					EndCrash.endOnce = true;
					TrafficMovement.nearMiss = 0;
					Movement.distanceTravelled = 0;
					Movement.finalDistance = 0;
					TrafficManager.minWaitTime = 5;
					TrafficManager.maxWaitTime = 8;
					NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.Screen);
					Application.LoadLevel(Application.loadedLevel);
				}

				if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.82f, Screen.height*0.3f,Screen.width*0.1f) ,"Back"))
				{
					iTween.CameraFadeDestroy();
					Time.timeScale = 1; 
					gamePaused = false;
					showEndGUI = false;
					CollisionDetect.collided = false;
					EndCrash.endOnce = true;
					TrafficManager.minWaitTime = 5;
					TrafficManager.maxWaitTime = 8;
					NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.Screen);
					Application.LoadLevel("TrackSelection");
				}
			}
			else
			{
				// Exit prompt shown after Escape is pressed on the end screen.
				if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*70/100, Screen.width*50/100, Screen.height*10/100) ,"Really Exit")) 
				{
					Application.Quit();
				}
				if(GUI.Button(new Rect(Screen.width*25/100, Screen.height*50/100, Screen.width*50/100, Screen.height*10/100) ,"Resume")) 
				{
					NeocortexData.Neocortex.onPlayingG(NeocortexData.Neocortex.AdPlacement.Screen);
					pauseTexture.GetComponent<GUITexture>().enabled = false;
					hideEnd = false;
				}
				// Hides the Game Over panel drawn at the top of OnGUI while this prompt is up.
				lastgui = false;
			}
		}
	}		
	bool lastgui = false;
	/// <summary>
	/// Set once by the end-screen branch, so the Score label keeps a fixed value.
	/// </summary>
	float finalScore = 0;
	/// <summary>
	/// Adds this run's coins to the saved total; GetInt returns 0 when the key is missing, so a
	/// first run with 12 coins stores 12, and a saved 40 becomes 52.
	/// </summary>
	private void reportCoins()
	{
		int c = PlayerPrefs.GetInt("coins");
		c = c + CollisionDetect.coinsCollected;
		PlayerPrefs.SetInt("coins", c);
		Debug.Log("Final coins we have now is" + PlayerPrefs.GetInt("coins"));
	}

}
