/*
 * Steers an object away from objects tagged "rail" and moves it forward. Each frame it casts two
 * rays, one to the forward-left and one to the forward-right, and turns away from whichever side
 * hits a rail.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	public float rayDistance;
	public float speed;
	public float turnSpeed;
	void Start ()
	{
		rayDistance = 40;
	}
	
	void Update ()
	{	
		RaycastHit hit;
		// The local direction (-1,0,3) is about 18 degrees left of forward. The right ray is only
		// cast when the left ray hits nothing at all, so a non-rail hit on the left skips the
		// right-side check.
		if(Physics.Raycast(new Ray(transform.position, transform.TransformDirection (new Vector3(-1, 0, 3))), out hit , rayDistance))
		{
			if(hit.collider.tag == "rail")
			{
				// A positive angle about Vector3.up turns toward +x, so a rail on the left turns
				// the object right.
				transform.Rotate(Vector3.up, 500 * turnSpeed * Time.deltaTime);
			}
		}
		else if(Physics.Raycast(new Ray(transform.position, transform.TransformDirection (new Vector3(1, 0, 3))), out hit , rayDistance))
		{
			if(hit.collider.tag == "rail")
			{
				transform.Rotate(Vector3.up, -500 * turnSpeed * Time.deltaTime);
				
			}
		}
		Debug.DrawRay(transform.position, transform.TransformDirection (new Vector3(-1, 0, 3)) * rayDistance);
		Debug.DrawRay(transform.position, transform.TransformDirection (new Vector3(1, 0, 3)) * rayDistance);
		if(CameraGUI.gameOver == false)
		transform.Translate(Vector3.forward * speed * 50 * Time.deltaTime);
	}
}
