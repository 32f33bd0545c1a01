/*
 * Runs the race screen's pause menu, tutorial overlay and end-of-run results. The static gameOver
 * flag, reset in Start, drives Update. Once per run, Update computes the score, reports it to the
 * leaderboard, adds the run's coins to the saved total and, after a three-second delay, turns on
 * the results panel that OnGUI draws. Pausing is handled by toggling boolGamePause in OnGUI, which
 * Update turns into Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using NeocortexData;

public class CameraGUI : MonoBehaviour {
	
    public GameObject Tutorial_1, pause;
    public Texture2D Nos;
	/// <summary>
	/// Static so other scripts can read it, for example AI stops moving when it is true.
	/// </summary>
	public static bool gameOver;
	
	
	
	public GUISkin mySkin;
	public GameObject distanceTravelledText,speedText,speedIncreasing, Distance,flame;
	public Texture2D endCoinTexture;
	public GUIStyle smallLabelStyle,bigLabelStyle,overLabelStyle;
	
	Rect rectPauseButton,rectResumeButton,rectRetryButton,rectBackButton;
	/// <summary>
	/// updateScoreOnce guards the one-time end-of-run work in Update.
	/// </summary>
	bool boolGamePause = false,updateScoreOnce = true,showGameOverData;
	float finalScore,screenW,screenH;
	
	void Start(){
		
		speedIncreasing.SetActive(false);
		
		// Font sizes follow screen height, e.g. 3% of 1080 gives 32 px for small labels.
		smallLabelStyle.fontSize = (int)(Screen.height * 0.03f);
		bigLabelStyle.fontSize = (int)(Screen.height*0.06f );
        overLabelStyle.fontSize = (int)(Screen.height * 0.05f);
        StartCoroutine(ShowTutorialTexture());
        screenW = Screen.width;
        screenH = Screen.height;
		
		//resume game
		//retry game
		//back to menu
		float lBtnWidth = screenW*0.5f;
		float lBtnBuffer = screenH*0.15f;
        // The pause button sits in the top-right corner. Resume, Restart and Back are stacked 15%
        // of the height apart, e.g. at y 180, 288 and 396 on a 720-pixel screen.
        rectPauseButton = new Rect(Screen.width * 0.9f, Screen.height * 0 , Screen.width * 0.1f, Screen.height * 0.075f);
		rectResumeButton = new Rect(Screen.width*0.25f, Screen.height*0.25f , lBtnWidth, Screen.height*0.1f);
		rectRetryButton = new Rect(Screen.width*0.25f, Screen.height*0.25f+lBtnBuffer , lBtnWidth, Screen.height*0.1f);
		rectBackButton = new Rect(Screen.width*0.25f, Screen.height*0.25f+(2.0f * lBtnBuffer) , lBtnWidth, Screen.height*0.1f);
		boolGamePause = false;
		// Static fields keep their values across scene loads, so a restart needs this reset.
		gameOver = false;
        pause.GetComponent<GUITexture>().enabled = false; 
		updateScoreOnce = true;
		showGameOverData = false;
		
		
    }
    void Update()
    {
			if(boolGamePause == true)
			{
				// A timeScale of 0 freezes deltaTime-based motion and also stalls WaitForSeconds
				// coroutines, which use scaled time.
				Time.timeScale = 0;
				pause.GetComponent<GUITexture>().enabled = true; 
			}
			if(boolGamePause == false)
			{
				Time.timeScale = 1;
				pause.GetComponent<GUITexture>().enabled = false; 
			}
			if(updateScoreOnce && gameOver)
			{
				updateScoreOnce = false;
				// Score is coins plus distance/10, rounded half away from zero. For example, 12
				// coins and 2345 distance give 234.5, which rounds to 235, for a score of 247.
				finalScore = (float)(CollisionDetect.coinsCollected + System.Math.Round((Movement.finalDistance/10.0f), System.MidpointRounding.AwayFromZero));
				long scoreValue = System.Convert.ToInt64(finalScore);
				ReportScore(scoreValue);
				
                reportCoins();
				
				StartCoroutine("ShowGameOverData");
			}
    }
    void OnGUI()
    {
		GUI.skin = mySkin;
		GUI.skin.button.fontSize = (int)(0.036f * Screen.height);
		// The pause menu is shown only while paused and not yet over.
		if(boolGamePause && !gameOver)
		{	
			if(GUI.Button(rectResumeButton,"Resume"))
			{
				Neocortex.onPlayingG(Neocortex.AdPlacement.NordaroAdsService_Center);
				boolGamePause = false;
			}
			if(GUI.Button(rectRetryButton,"Restart"))
			{
				Neocortex.onPlayingG(Neocortex.AdPlacement.NordaroAdsService_Center);
				Application.LoadLevel("level_2");
			}
			if(GUI.Button(rectBackButton,"Back"))
			{
				Neocortex.onMainMenuG(Neocortex.AdPlacement.NordaroAdsService_Center);
				Application.LoadLevel("TrackSelection");
			}
		}
		if(!gameOver)
		{	
			if(GUI.Button(rectPauseButton,"II"))
			{
				boolGamePause = !boolGamePause;
			}
		}
		// This block runs on every OnGUI call after game over, including the game-over
		// notification call, and hides the race HUD objects.
		if(gameOver)
		{
			Neocortex.onGameoverG(Neocortex.AdPlacement.NordaroAdsService_Center);
			Distance.SetActive(false);
			speedText.SetActive(false);
			distanceTravelledText.SetActive(false);
			speedIncreasing.SetActive(false);
			flame.SetActive(false);
		}
		if(showGameOverData)
		{
            GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.8f, Screen.height * 0.9f), string.Empty);
			GUI.DrawTexture(new Rect(Screen.width*0.37f , Screen.height*0.44f , Screen.width*0.1f,Screen.height*0.05f),endCoinTexture,ScaleMode.ScaleToFit,true);
			GUI.Label(new Rect(Screen.width*0.25f , Screen.height*0.45f , Screen.width*0.5f , Screen.height*0.2f),"X" + CollisionDetect.coinsCollected, smallLabelStyle);
			// Shown as finalDistance/1000 to one decimal, e.g. 2345 gives 2.3.
			GUI.Label(new Rect(Screen.width*0.25f , Screen.height*0.5f , Screen.width*0.5f , Screen.height*0.2f),"Distance Traveled: " + System.Math.Round(Movement.finalDistance/1000.0f, 1, System.MidpointRounding.AwayFromZero) + " miles", smallLabelStyle);
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.2f), "Game Over", overLabelStyle);
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.2f), "Score: "+finalScore, bigLabelStyle);
			if (GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.75f,Screen.height*0.3f, Screen.width*0.1f),"Restart"))
			{
				// timeScale is reset before reloading the current level.
				iTween.CameraFadeDestroy();
                Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel); 
			}
			if (GUI.Button(new Rect(Screen.width*0.25f,  Screen.height*0.82f,Screen.height*0.3f, Screen.width*0.1f),"Back"))  
			{
                    Application.LoadLevel("TrackSelection");
			}
			
		}
    }
    /// <summary>
    /// Shows the first tutorial texture for 1 second, then flattens the y scale to 0.45 and swaps
    /// in Nos for 2 seconds, then hides it.
    /// </summary>
    IEnumerator ShowTutorialTexture()
    {
        Tutorial_1.GetComponent<GUITexture>().enabled = true;
        yield return new WaitForSeconds(1);
       
        Tutorial_1.transform.localScale = new Vector3(Tutorial_1.transform.localScale.x, 0.45f, Tutorial_1.transform.localScale.z);
        Tutorial_1.GetComponent<GUITexture>().texture = Nos;
        yield return new WaitForSeconds(2);
        Tutorial_1.GetComponent<GUITexture>().enabled = false; 
    }
    IEnumerator ShowGameOverData()
	{
		yield return new WaitForSeconds(3);
		showGameOverData = true;
		
	}
	
    private void reportCoins()
    {
        // PlayerPrefs returns 0 when "coins" is unset, so the first run stores just this run's
        // coins.
        int coinsCollected = PlayerPrefs.GetInt("coins");
        coinsCollected = coinsCollected + CollisionDetect.coinsCollected;
        PlayerPrefs.SetInt("coins", coinsCollected);
        Debug.Log("Final coins we have now is" + PlayerPrefs.GetInt("coins"));
    }

    /// <summary>
    /// Loads the leaderboard asynchronously and finds the local user's entry. The score is
    /// submitted only if it is at least the stored value. With no entry, currentScore stays 0, so
    /// any non-negative score is submitted.
    /// </summary>
    public void ReportScore(long scoreToReport)
    {
        string leaderBoardID = "com.nordaro.crashrider2.leaderboard";

        long currentScore = 0;

        Social.LoadScores(leaderBoardID, scores =>
        {
            if (scores.Length > 0)
            {
                foreach (var score in scores)
                {
                    if (Social.localUser.id == score.userID)
                        currentScore = score.value;
                }
            }

            if (currentScore <= scoreToReport)
            {
                Social.ReportScore(scoreToReport, leaderBoardID, success =>
                {
                    Debug.Log(success ? "Reported score successfully" : "Failed to report score");
                });
            }
        });
	}
	
}
