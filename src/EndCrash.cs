using UnityEngine;

/// <summary>
/// On the bike: ends the run once, on the first frame after the crash.
/// </summary>
public class EndCrash : MonoBehaviour {

	/// <summary>
	/// Static, so the menus and restart buttons set it back to true for the next run.
	/// </summary>
	public static bool endOnce;

	// Use this for initialization
	void Start () 
	{
		// CameraGUI's restart reloads the level without clearing this.
		IngameGUI.showEndGUI = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (CollisionDetect.collided && endOnce)
		{
			endOnce = false;
			GetComponent<Movement>().enabled = false;
			IngameGUI.showEndGUI = true;
			CameraGUI.gameOver = true;
		}
	}
}
