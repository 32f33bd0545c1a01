using UnityEngine;

public class rotateWheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 90 degrees per frame, not per second; stops on the crash or any pause.
		if(Time.timeScale == 1 && CollisionDetect.collided== false)
		transform.Rotate  (90, 0, 0);
	
	}
}
