/*
 * Runs the startup sequence. Awake fetches the shared instance into ncObj, and Start requests
 * sign-in through Unity's Social API and starts SwitchSplashScreen. That coroutine fades micLogo
 * in and out on white, then teamLogo on black with its sound, and then polls ncObj every half
 * second until isHttpDone returns true before loading menuSceneTest. The sequence does not wait
 * for the sign-in callback.
 */
using UnityEngine;
using System.Collections;

public class SplashScreens : MonoBehaviour {

	public GameObject micLogo;
	public GameObject teamLogo;

	string str = string.Empty;

	bool isAd;
	bool gamecenter;

	NeocortexData.Neocortex ncObj;

	// Use this for initialization
	void Start () {
		gamecenter = false;
		Social.localUser.Authenticate(ProcessAuthentication);

		iTween.CameraFadeAdd();

		StartCoroutine(SwitchSplashScreen());
	}

	/// <summary>
	/// Awake runs before Start, so ncObj is set before the coroutine's final loop uses it.
	/// </summary>
	void Awake()
	{
        Debug.Log("[MY] before calling getInstance in Awake");
        ncObj = NeocortexData.Neocortex.getInstance();
		
		
	}
	/// <summary>
	/// Called when sign-in finishes; success also enables the default achievement banner, and
	/// either way gamecenter becomes true.
	/// </summary>
	void ProcessAuthentication(bool success) {
         if (success) {
              Debug.Log("Authentication successful.");
              Social.CreateAchievement();
              UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
         }
         else {
              Debug.Log("Failed to authenticate");
             }
		gamecenter = true;
	    }
	// SplashScreens
	IEnumerator SwitchSplashScreen()
	{
		// Waits one frame after Start added the fade overlay before the first fade.
		yield return 0;
		
		micLogo.transform.position = new Vector3(0.5f,0.5f,0);
		Camera.main.backgroundColor = Color.white;
		
		
		iTween.CameraFadeFrom(1.0f, 0.3f);

		yield return new WaitForSeconds(5f);

		iTween.CameraFadeTo(1.0f, 3.0f);

		yield return new WaitForSeconds(2f);

		micLogo.transform.position = new Vector3(0.5f,1.5f,0);        
		Camera.main.backgroundColor = Color.black;

        // The overlay is destroyed and added again, so the teamLogo fade starts on a fresh
        // overlay.
        iTween.CameraFadeDestroy();
		
		yield return new WaitForSeconds(1f);

		iTween.CameraFadeAdd();
		teamLogo.transform.position = new Vector3(0.5f,0.5f,0);
		iTween.CameraFadeFrom(1.0f, 1.0f);

		
		teamLogo.GetComponent<AudioSource>().PlayDelayed(1f);

		yield return new WaitForSeconds(4f);
		iTween.CameraFadeAdd();		

		iTween.CameraFadeTo(1.0f, 3.0f);
		
		GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(2f);
		
        // Has no time limit; the scene loads only once isHttpDone reports true.
        while(true)
        {
		bool isLoaded = ncObj.isHttpDone();
		
		if(isLoaded)
		{
			Application.LoadLevel ("menuSceneTest");
			
			break;
		}
		 yield return new WaitForSeconds(0.5f);
        }
	}
}
