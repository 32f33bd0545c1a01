// Stand-in for Unity's standard SmoothLookAt camera script, written from the game's calls:
// turns toward the target, damped.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping = 6;

	void LateUpdate()
	{
		if (!target) return;
		Quaternion look = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, look, Time.deltaTime * damping);
	}
}
