/*
 * Third-person follow camera: each frame it eases its yaw and height toward the target's, places
 * itself distance units behind the target along that eased yaw, and looks at the target. When
 * _EnableRagdoll.cam is true it switches to changgtarget, and it does nothing while target is
 * null.
 */
using UnityEngine;

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour {
	
    public Transform target;
    public Transform changgtarget;
    public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3;
	public float rotationDamping = 3.0f;

	public PlayerCamera () {

	}
	
	void  Start () {
	
	}
	
	void  Update () {
	    if (_EnableRagdoll.cam == true)
        {
            target = changgtarget;
        }
        if (target)
        {
			
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damping × deltaTime is the fraction of the gap closed per frame: with 3 at 60 fps
			// the camera closes 5% each frame, so the lag eases out.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

			
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);


			Vector3 pos = target.position;
			pos -= currentRotation * Vector3.forward * distance;


			
			
			// Set the height of the camera
			pos.y = currentHeight;

			// Always look at the target
			transform.position = pos;
			transform.LookAt (target);
		}
		
	}
}
