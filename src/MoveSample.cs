/*
 * Moves the object 2 units along x and back forever with exponential easing, after a 0.1 second
 * delay.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	
	void Start () {	
		//MovingBy
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
