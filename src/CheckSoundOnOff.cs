using UnityEngine;

public class CheckSoundOnOff : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
        // AudioListener.volume is global, so this mutes or unmutes every sound in the scene.
        if (Menu2D_.boolSound)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
